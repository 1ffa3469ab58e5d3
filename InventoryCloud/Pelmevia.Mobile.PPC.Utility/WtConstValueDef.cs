/*
 * Shared enums and small value structs for the mobile inventory code. Every enum member has an
 * explicit number, so the numbers, not the names, are what get compared and stored. Changing a
 * value changes its meaning wherever it is persisted.
 */
using System;

namespace Pelmevia.Mobile.PPC.Utility
{
    /// <summary>
    /// The numbering here is separate from WtObjectType's. The two share names such as Site (4
    /// here, 2 there), so their values cannot be cast between the two enums.
    /// </summary>
    public enum WtTableType
    {
        Asset = 1,
        Parms = 2,
        Label = 3,
        Site = 4,
        Location = 5,
        Customer = 6,
        Employee = 7,
        Manufacturer = 8,
        Item = 9,
        User = 10,
        Dispose = 11,
        Supplier = 12,
        Trackby = 13,
        ReasonAdjust = 14,
        ItemPl = 15,
        ItemSupp = 16,
        Ordetail = 17,
        POdetail = 18,
        Units = 19,
        Kit = 20,
        UserSite = 21
    }

    /// <summary>
    /// These values count down from Int32.MaxValue. Inventory is 2147483647 − 12 = 2147483635 and
    /// FieldReturn is 2147483647 − 2 = 2147483645. MaxValue − 1 and MaxValue itself are not used by
    /// any member.
    /// </summary>
    public enum WtItemType : int
    {
        Inventory = Int32.MaxValue - 12,
        NonInventory = Int32.MaxValue - 11,
        Kit = Int32.MaxValue - 10,
        Assembly = Int32.MaxValue - 9,
        Service = Int32.MaxValue - 8,
        Container = Int32.MaxValue - 7,
        KitComponent = Int32.MaxValue - 6,
        RawMaterial = Int32.MaxValue - 5,
        Rir = Int32.MaxValue - 4,
        Rma = Int32.MaxValue - 3,
        FieldReturn = Int32.MaxValue - 2
    }

    /// <summary>
    /// Clean is 0, so an uninitialized WtSyncStatus field or default(WtSyncStatus) reads as Clean.
    /// </summary>
    public enum WtSyncStatus
    {
        Clean = 0,
        Insert = 1,
        Update = 2,
        Delete = 3
    }

    public enum WtSyncDirection
    {
        PcToMobile = 1,
        MobileToPc = 2
    }

    /// <summary>
    /// The values are spaced apart (100, 200, 220, 240) rather than consecutive.
    /// </summary>
    public enum WtPrivilgeTypeId
    {
        Allow = 100,
        Create = 200,
        Edit = 220,
        Delete = 240
    }

    /// <summary>
    /// As a struct, WtItemObj is copied on assignment, so changing a copy does not affect the
    /// original.
    /// </summary>
    public struct WtItemObj
    {
        public Int32 ItemNo;
        public string ItemDescription;
        public string AltItemNo;
    }

    public struct FileDetails
    {
        public string FileName;
        /// <summary>
        /// FileSize is an Int32, so it can hold sizes up to 2147483647.
        /// </summary>
        public Int32 FileSize;
    }

    /// <summary>
    /// The codes fall into ranges: 1001–1003, Custom1–10 at 100001–100010, the 2000xx group, and
    /// TransCustom1–10 at 300001–300010. LicensePlateNumber (−1) sits outside all of them.
    /// </summary>
    public enum WtTrackbyTypeId
    {
        LicensePlateNumber = -1,
        SerialNumber = 1001,
        Lot = 1002,
        DateCode = 1003,
        Custom1 = 100001,
        Custom2 = 100002,
        Custom3 = 100003,
        Custom4 = 100004,
        Custom5 = 100005,
        Custom6 = 100006,
        Custom7 = 100007,
        Custom8 = 100008,
        Custom9 = 100009,
        Custom10 = 100010,
        SerialNumberOnInvoice = 200001,
        RefNumber = 200002,
        Supplier = 200003,
        Customer = 200004,
        TransCustom1 = 300001,
        TransCustom2 = 300002,
        TransCustom3 = 300003,
        TransCustom4 = 300004,
        TransCustom5 = 300005,
        TransCustom6 = 300006,
        TransCustom7 = 300007,
        TransCustom8 = 300008,
        TransCustom9 = 300009,
        TransCustom10 = 300010
    }

    /// <summary>
    /// Codes 10200–10216 are consecutive, and Add, Remove and Build occupy 10251–10253.
    /// QuickCheckIn and QuickCheckOut are CheckIn and CheckOut plus 1000.
    /// </summary>
    public enum WtFormType
    {
        Main = 10200,
        NewItem = 10201,
        EditItem = 10202,
        Audit = 10203,
        CheckIn = 10204,
        CheckOut = 10205,
        Stage = 10206,
        Move = 10207,
        SendMobileData = 10208,
        TransferPallet = 10209,
        ReceivePallet = 10210,
        ShipPallet = 10211,
        TransferReceivable = 10212,
        Receive = 10213,
        Ship = 10214,
        Details = 10215,
        Adjust = 10216,
        Add = 10251,
        Remove = 10252,
        Build = 10253,
        QuickCheckIn = 11204,
        QuickCheckOut = 11205
    }

    public enum WtObjectType
    {
        Asset = 1,
        Site = 2,
        Location = 3,
        Customer = 4,
        Employee = 5,
        Manufacturer = 6,
        Item = 7,
        ItemAll = 8,
        Class = 9,
        Category = 10,
        Transaction = 11,
        Supplier = 12,
        Adjust_Reason = 13,
        Adjust_Type = 14,
        PO_Number = 15,
        Order_Number = 16,
        LineItem = 17,
        OrderItem = 18,
        KitInfo = 19,
        CustomValue = 20,
        Recipient = 21,
        Package = 22,
        DCF = 23,
        Trackby = 24,
        BillOfMaterials = 25,
        SiteInventory = 26,
        LocationInventory = 27,
        SiteCheckOut = 28,
        LocationCheckOut = 29,
        Uom = 30,
        AuditWindow = 31
    }

    public enum DCFType
    {
        Global = 1,
        AssetTypeDependent = 2
    }

    /// <summary>
    /// The numbers run from 1 to 11 with no gaps. Zero is not a named member, so a default DataType
    /// value matches none of them.
    /// </summary>
    public enum DataType
    {
        Text = 1,
        Number = 2,
        Money = 3,
        Bool = 4,
        DateTime = 5,
        Date = 6,
        Time = 7,
        PickList = 8,
        GL = 9,
        Operator = 10,
        ExtendedText = 11
    }


    public enum WtAssignee
    {
        Customer = 1,
        Vendor = 2
    }

    public enum WtOrderType
    {
        Purchase = 1,
        PickPackShip = 8
    }

    public enum WtPOLineItemType
    {
        INVENTORY = 73,
        NON_INVENTORY = 78,
        MANUAL = 77,
        KIT = 75,
        ASSEMBLY = 65,
        SERVICE = 83
    }
}
