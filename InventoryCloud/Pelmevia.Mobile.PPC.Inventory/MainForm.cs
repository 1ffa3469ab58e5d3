/*
 * Shows the main menu and opens every other screen from it. On load it builds an expandable menu
 * filtered by the logged-on user's permissions, and each entry stores a factory delegate in its
 * Tag. Tapping an entry calls that factory and shows the form it returns as a modal dialog,
 * disposing it afterwards. After load, after each screen and after each re-log-on,
 * WtPpcUtility.UpgradeDownloaded is checked. If it is set, the form closes with Result set to
 * UpgradeApp, so the caller can tell an upgrade exit from a normal one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;

namespace Pelmevia.Mobile.PPC.Inventory
{
    /// <summary>
    /// The main menu: every screen the logged-on user's role allows, grouped under Item, Transactions and Audit,
    /// with Tools, Log Out and About on the menu bar.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// What the program does once the main menu closes.
        /// </summary>
        public enum MainFormResult
        {
            CloseApp,
            UpgradeApp
        }

        private ExpandableMenu MainMenuList;
        private MainMenu MainMenuBar;
        private MenuItem ToolsMenuItem;
        private MenuItem LogOutMenuItem;
        private MenuItem AboutMenuItem;

        public MainForm()
        {
            InitializeComponent();
            // This default is the result of every close that is not an upgrade, such as log-out
            // without logging back on or closing the form.
            Result = MainFormResult.CloseApp;
        }

        /// <summary>
        /// Gets what the program does once the main menu closes.
        /// </summary>
        public MainFormResult Result { get; private set; }

        private void InitializeComponent()
        {
            this.MainMenuList = new ExpandableMenu();
            this.MainMenuBar = new MainMenu();
            this.ToolsMenuItem = new MenuItem();
            this.LogOutMenuItem = new MenuItem();
            this.AboutMenuItem = new MenuItem();
            this.SuspendLayout();
            // 
            // MainMenuList
            // 
            this.MainMenuList.BackColor = WtColorScheme.MainBackGroundBlue;
            this.MainMenuList.Dock = DockStyle.Fill;
            this.MainMenuList.Name = "MainMenuList";
            this.MainMenuList.SelectedIndexChanged += new EventHandler(this.MainMenuList_SelectedIndexChanged);
            // 
            // MainMenuBar
            // 
            this.MainMenuBar.MenuItems.Add(this.ToolsMenuItem);
            this.MainMenuBar.MenuItems.Add(this.LogOutMenuItem);
            this.MainMenuBar.MenuItems.Add(this.AboutMenuItem);
            this.ToolsMenuItem.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_MENU_TOOL;
            this.ToolsMenuItem.MenuItems.Add(new MenuItem(WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_MENU_WORKINGSITES, delegate { ShowScreen(new WorkingSitesForm()); }));
            this.ToolsMenuItem.MenuItems.Add(new MenuItem(WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_MENU_REFRESHCACHE, delegate { Rules.WtSyncRules.GetConsumeDelta(true, true); }));
            this.ToolsMenuItem.MenuItems.Add(new MenuItem(WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_MENU_DEVICE_INFO, delegate { ShowScreen(new DeviceInfo()); }));
            this.LogOutMenuItem.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_MENU_LOGOUT;
            this.LogOutMenuItem.Click += new EventHandler(this.LogOutMenuItem_Click);
            this.AboutMenuItem.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_MENU_ABOUT;
            this.AboutMenuItem.Click += new EventHandler(this.AboutMenuItem_Click);
            // 
            // MainForm
            // 
            this.ClientSize = new Size(240, 294);
            this.Controls.Add(this.MainMenuList);
            this.Menu = this.MainMenuBar;
            this.Name = "MainForm";
            this.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_TITLE;
            this.Load += new EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            WtMobileUtility.InitializeForm(this);
            BuildMenu();
            // This runs after the menu is built, so an update already downloaded during log-on
            // closes the form before the user can pick anything.
            CloseIfUpgradeDownloaded();
        }

        /// <summary>
        /// Ends the program with the upgrade result once an app update was downloaded (after a log-on or from a screen).
        /// </summary>
        private void CloseIfUpgradeDownloaded()
        {
            if (WtPpcUtility.UpgradeDownloaded)
            {
                Result = MainFormResult.UpgradeApp;
                Close();
            }
        }

        /// <summary>
        /// Fills the menu with the entries the logged-on user may open.
        /// </summary>
        private void BuildMenu()
        {
            // The user is read on every build, so a rebuild after re-log-on shows the new user's
            // permissions. It must be non-null here, which Load and the log-out path both ensure.
            WtCurrentUser user = WtPpcUtility.UserLoggedOn;
            ExpandableMenuItem items = new ExpandableMenuItem(WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_ITEMS_TITLE);
            ExpandableMenuItem transactions = new ExpandableMenuItem(WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_TRANSACTIONS_TITLE);
            ExpandableMenuItem audit = new ExpandableMenuItem(WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_AUDIT_TITLE);
            AddEntry(items, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_NEW_ITEM_INVENTORY, WtImage.NewItem, user.CanNewItem, delegate { return new ItemForm((int)WtFormType.NewItem, 0); });
            // Cancelling the search returns null, so nothing opens, and a null AssetId becomes 0.
            // The search dialog is disposed before the ItemForm is handed back.
            AddEntry(items, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_EDIT_ITEM_INVENTORY, WtImage.EditAsset, user.CanEditItem, delegate { using (SearchForm sf = new SearchForm("", WtObjectType.Item, WtFormType.EditItem)) { return sf.ShowDialog() == DialogResult.OK ? new ItemForm((int)WtFormType.EditItem, ((IO.Swagger.Model.ItemMobileSearchModel)sf.SelectedTag).AssetId ?? 0) : null; } });
            AddEntry(items, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_DETAILS_INVENTORY, WtImage.Details, user.CanDetails, delegate { return new DetailsForm_Filter(); });
            // Print Label needs the Details permission and also requires
            // WtPrinterCommand.AllowMobilePrinting.
            AddEntry(items, WtLanguageStrings.MOBILEINVENTORY_PPC_PRINT_LABEL_BTN_CAPTION, WtImage.Printer, user.CanDetails && WtPrinterCommand.AllowMobilePrinting, delegate { return new OLD_DetailsForm(); });
            AddEntry(transactions, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_ADD_INVENTORY, WtImage.AddQuantity, user.CanAddInventory, delegate { return new AddForm(); });
            AddEntry(transactions, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_REMOVE_INVENTORY, WtImage.Dispose, user.CanRemove, delegate { return new RemoveForm(); });
            AddEntry(transactions, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_BUILD_INVENTORY, WtImage.Assemble, user.CanBuild, delegate { return new BuildForm(); });
            AddEntry(transactions, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_MOVE_INVENTORY, WtImage.Move, user.CanMove, delegate { return new MoveForm(); });
            AddEntry(transactions, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_ADJUST_INVENTORY, WtImage.Adjust, user.CanAdjust, delegate { return new AdjustForm(); });
            AddEntry(transactions, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_RECEIVE_INVENTORY, WtImage.Receive, user.CanReceive, delegate { return new ReceiveForm(); });
            AddEntry(transactions, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_SHIP_INVENTORY, WtImage.Ship, user.CanShip, delegate { return new ShipForm(); });
            AddEntry(transactions, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_CHECKIN_INVENTORY, WtImage.CheckIn, user.CanCheckIn, delegate { return new CheckInForm(); });
            AddEntry(transactions, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_QUICK_CHECKIN_INVENTORY, WtImage.QuickCheckIn, user.CanCheckIn, delegate { return new CheckInForm { Quick = true }; });
            AddEntry(transactions, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_CHECKOUT_INVENTORY, WtImage.CheckOut, user.CanCheckOut, delegate { return new CheckOutForm(); });
            AddEntry(transactions, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_QUICK_CHECKOUT_INVENTORY, WtImage.QuickCheckOut, user.CanCheckOut, delegate { return new CheckOutForm { Quick = true }; });
            AddEntry(transactions, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_STAGE, null, user.CanStage, delegate { return new StageForm(); });
            AddEntry(audit, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_AUDIT_INVENTORY, WtImage.Audit, user.CanAudit, delegate { return new AuditForm(); });

            // BuildMenu runs again after each log-out and re-log-on, so clearing first keeps
            // entries from piling up.
            MainMenuList.ClearItems();
            foreach (ExpandableMenuItem group in new ExpandableMenuItem[] { items, transactions, audit })
            {
                // A group with no permitted entries is left out entirely. A shown group is opened
                // so its entries are visible at once.
                if (group.SubItems.Count > 0)
                {
                    group.IsOpen = true;
                    MainMenuList.AddItem(group);
                }
            }
            MainMenuList.RefreshListForVisibleItems();
        }

        /// <summary>
        /// Adds an entry that opens a screen, when the user may open it.
        /// </summary>
        private static void AddEntry(ExpandableMenuItem group, string sText, Bitmap icon, bool bAllowed, Func<Form> openScreen)
        {
            // A disallowed entry is never created, and the tap handler does not check permissions
            // again, so this test is what hides a screen.
            if (bAllowed)
            {
                ExpandableMenuSubItem entry = new ExpandableMenuSubItem(sText, icon);
                // Only the factory is stored, so a screen is created when its entry is tapped, not
                // when the menu is built.
                entry.Tag = openScreen;
                group.SubItems.Add(entry);
            }
        }

        /// <summary>
        /// Opens the screen of the entry tapped.
        /// </summary>
        private void MainMenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ExpandableMenuBaseItem entry = MainMenuList.GetSelectedItem();
            // Any selection whose Tag is not a Func<Form> gives null and opens nothing.
            Func<Form> openScreen = entry == null ? null : entry.Tag as Func<Form>;
            // A factory may itself return null, for example when the edit search is cancelled.
            // That case is handled like a tap on a non-entry.
            Form screen = openScreen == null ? null : openScreen();
            if (screen != null)
            {
                ShowScreen(screen);
                // A screen may have downloaded an update while it was open, so the check runs as
                // soon as it closes.
                CloseIfUpgradeDownloaded();
            }
        }

        /// <summary>
        /// An exception from the screen is reported instead of ending the program. The form is
        /// disposed in every case, because ShowDialog does not dispose a modal form.
        /// </summary>
        private static void ShowScreen(Form screen)
        {
            try
            {
                screen.ShowDialog();
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
            finally
            {
                screen.Dispose();
            }
        }

        /// <summary>
        /// Logs the user off and shows the log-on screen again; the program ends unless someone logs on.
        /// </summary>
        private void LogOutMenuItem_Click(object sender, EventArgs e)
        {
            // The user is cleared first so that the check below finds a user only if Logon set
            // one.
            WtPpcUtility.UserLoggedOn = null;
            using (Logon logon = new Logon())
            {
                // Both an OK result and a logged-on user are required. Otherwise the menu closes
                // with Result left as it was.
                if (logon.ShowDialog(this) != DialogResult.OK || WtPpcUtility.UserLoggedOn == null)
                {
                    Close();
                    return;
                }
            }
            // The menu is rebuilt for the new user's permissions, then the upgrade check runs
            // because the log-on may have downloaded an update.
            BuildMenu();
            CloseIfUpgradeDownloaded();
        }

        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            ShowScreen(new HelpAbout());
        }
    }
}
