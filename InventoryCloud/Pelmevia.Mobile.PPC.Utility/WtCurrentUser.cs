/*
 * Holds two plain data containers: the signed-in user's identity, role and per-action permission
 * flags, and the state of a sync run with its direction, file details and errors. Neither class
 * has logic beyond SyncStatus creating its two lists.
 */
namespace Pelmevia.Mobile.PPC.Utility
{
    // This is a global class that holds current user info after login so that access
    // can be easily obtained.
    public class WtCurrentUser
    {
        public string UserID;
        public int RoleId;
        public string UserName;
        public string WorkingSites;
        public bool CanNewItem;
        public bool CanNewCustomer;
        public bool CanNewManufacturer;
        public bool CanNewLocation;
        public bool CanNewSupplier;
        public bool CanNewDepartment;
        public bool CanEditItem;
        public bool CanAddInventory;
        public bool CanAdjust;
        public bool CanAudit;
        public bool CanDetails;
        public bool CanMove;
        public bool CanRemove;
        public bool CanStage;
        public bool CanReceive;
        public bool CanShip;
        public bool CanShowCost;
        public bool CanAccessAllSite;
        public bool CanCheckIn;
        public bool CanCheckOut;
        public bool CanBuild;
        public bool ShowReceiveCost;
        public bool ShowPickPrice;
        public bool ShowAddCost;
    }

    public class SyncStatus
    {
        #region Member Variables

        public WtSyncDirection SyncDirection;
        public System.Collections.ArrayList SyncFileDetails;
        public System.Collections.ArrayList SyncErrors;

        #endregion

        #region Constructor

        public SyncStatus()
        {
            // Both lists are created here so callers can add entries right away. SyncDirection
            // keeps its enum default until it is set, and the ArrayLists accept any element type.
            SyncFileDetails = new System.Collections.ArrayList();
            SyncErrors = new System.Collections.ArrayList();
        }

        #endregion
    }
}
