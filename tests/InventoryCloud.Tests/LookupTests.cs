/*
 * Xunit tests that drive the program's look-up and record screens inside a LoggedOnProgram: search
 * screens, the new-customer screen, working sites and the refresh menu. Records are often made on
 * the server first through the public API clients, so a test can tell what reached the device
 * database and what did not. TestSupport.WhenShown arms a handler for a form and then runs the
 * action that opens it. The handler fills fields, calls event handlers by name and closes the
 * form, so that the action returns. Search and Listed wrap this pattern to read the rows a search
 * screen lists.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Inventory;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Look-ups, new records, working sites and refresh, driven through the program's screens against the server
    /// stand-in, the program logged on as admin.
    /// </summary>
    public class LookupTests
    {
        [Fact]
        public void ItemSearchListsTheItemsMatchingATypedPrefixAndReturnsTheChosenOne()
        {
            using (new LoggedOnProgram())
            {
                // Added on the server after log-on: the device database does not have it.
                new PublicItemsApi(MobileApi.ApiClient).PublicItemsCreateItem(new ItemModel { AssetTag = "WIDGET-900", AssetDescription = "Large widget" });

                // As a transaction screen's item info button opens it.
                SearchForm search = new SearchForm("", WtObjectType.Item, WtFormType.Move);
                List<string> listed = null;
                // The handler's OK click, with WIDGET-900 selected, is what makes ShowDialog
                // return OK.
                TestSupport.WhenShown<SearchForm>(form =>
                {
                    TestSupport.Field<ComboBox>(form, "comboBoxSearchItem").SelectedIndex = 2;   // search by: All
                    TestSupport.Field<TextBox>(form, "FindEdit").Text = "WID";
                    TestSupport.Click(form, "FindButton_Click");
                    ListView list = TestSupport.Field<ListView>(form, "SearchListView");
                    // The index found in the listed texts is used as the ListView item index, so
                    // Rows must list them in the view's order.
                    listed = TestSupport.Rows(list);
                    list.Items[listed.IndexOf("WIDGET-900")].Selected = true;
                    TestSupport.Click(form, "OKButton_Click");
                }, () => Assert.Equal(DialogResult.OK, search.ShowDialog()));

                // Kits are left out of a Move's item search.
                Assert.Equal(new[] { "ASSY-600", "WIDGET-100", "WIDGET-900" }, listed);
                Assert.Equal("WIDGET-900", search.SelectedValue);

                // What the screen does with the choice: store it, then look the item up.
                WtItemRules.InsertTempItemInfo((ItemMobileSearchModel)search.SelectedTag);
                Assert.NotNull(WtItemRules.ItemExist("WIDGET-900"));
                bool bMultiple;
                WtTrackby serialNumber, lpn;
                LocationQtyModel location;
                // The item is looked up by the chosen tag, and its description must be the one
                // given on the server.
                WtItem item = new WtItemRules().SearchForItemSimple(search.SelectedValue, true, true, out bMultiple, out serialNumber, out lpn, out location);
                Assert.Equal("Large widget", item.ItemDescription);
            }
        }

        [Fact]
        public void NewOnACustomerSearchCreatesTheCustomerOnTheServerAndItIsFoundLocally()
        {
            using (new LoggedOnProgram())
            {
                SearchForm search = new SearchForm("", WtObjectType.Customer);
                List<string> listed = null;
                TestSupport.WhenShown<SearchForm>(form =>
                {
                    TestSupport.WhenShown<NewCustomer>(newCustomer =>
                    {
                        TestSupport.Field<TextBox>(newCustomer, "IDEdit").Text = "CUST-900";
                        // Setting Text moves no focus, so the lost-focus handler is called by name
                        // after it.
                        TestSupport.Click(newCustomer, "IDEdit_LostFocus");
                        TestSupport.Field<TextBox>(newCustomer, "NameEdit").Text = "Ada";
                        TestSupport.Field<TextBox>(newCustomer, "LastNameEdit").Text = "Lovelace";
                        TestSupport.Click(newCustomer, "OKButton_Click");
                    }, () => TestSupport.Click(form, "NewButton_Click"));
                    // The rows are read before cancelling: after New, the list holds just the
                    // customer that was created.
                    listed = TestSupport.Rows(TestSupport.Field<ListView>(form, "SearchListView"));
                    TestSupport.Click(form, "CancelButton_Click");
                }, () => search.ShowDialog());

                Assert.Equal(new[] { "CUST-900" }, listed);
                Assert.Equal("CUST-900", WtCustomerRules.CustomerExists("CUST-900").CustomerNumber);
                // Looking up the same number on the server must give the id the device stored, so
                // the local copy matches the server record.
                PelmeviaResultOfListOfCustomerSearchModel onServer = new PublicCustomerApi(MobileApi.ApiClient).PublicCustomerGetCustomerExact("CUST-900");
                Assert.Equal(WtCustomerRules.CustomerExists("CUST-900").CustomerId, onServer.Data[0].CustomerId);
            }
        }

        [Fact]
        public void ALookUpClosedOnAScreenIsNotLaidOutByTheFinalizerAndTheScreenCarriesOn()
        {
            using (new LoggedOnProgram())
            {
                AddForm add = new AddForm();
                List<string> messages = null;
                List<int> layoutThreads = new List<int>();
                string sCustomer = null;
                TestSupport.WhenShown<AddForm>(form =>
                {
                    // The look-up's New screen owns the message box it shows; nothing holds either once closed.
                    TestSupport.WhenShown<SearchForm>(search =>
                    {
                        TestSupport.WhenShown<NewCustomer>(newCustomer =>
                        {
                            // OK on an empty New screen must show one message; CloseMessageBoxes
                            // collects the messages shown while the click runs.
                            messages = TestSupport.CloseMessageBoxes(() => TestSupport.Click(newCustomer, "OKButton_Click"));
                            TestSupport.Click(newCustomer, "CloseButton_Click");
                            // The Layout handler is attached only after the screen is closed, so
                            // any later layout of it, such as one run during finalization, records
                            // a thread id.
                            newCustomer.Layout += delegate { layoutThreads.Add(System.Threading.Thread.CurrentThread.ManagedThreadId); };
                        }, () => TestSupport.Click(search, "NewButton_Click"));
                        TestSupport.Click(search, "CancelButton_Click");
                    }, () => TestSupport.Click(form, "CustomerInfoLabel_Click"));
                    // Forcing a collection and waiting for finalizers runs the closed screen's
                    // finalizer now, while the test can still see whether it lays the screen out.
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();

                    // The calling screen must still accept a customer after the look-up was closed
                    // and collected.
                    CheckOutTests.Enter(form, "CustomerEdit", "CUST-001");
                    sCustomer = TestSupport.Field<TextBox>(form, "CustomerEdit").Text;
                    TestSupport.Click(form, "CloseButton_Click");
                }, () => add.ShowDialog());
                add.Dispose();

                Assert.Equal(new[] { "Customer Number cannot be blank." }, messages);
                // No recorded thread id means the closed screen was never laid out again, on the
                // finalizer thread or any other.
                Assert.Empty(layoutThreads);
                Assert.Equal("CUST-001", sCustomer);
            }
        }

        [Fact]
        public void ABlankCustomerNumberIsRefused()
        {
            using (new LoggedOnProgram())
            {
                // The screen is shown on its own, without a search screen; closing it after the
                // refused OK makes ShowDialog return Cancel.
                NewCustomer newCustomer = new NewCustomer(WtObjectType.Customer);
                List<string> messages = null;
                TestSupport.WhenShown<NewCustomer>(form =>
                {
                    messages = TestSupport.CloseMessageBoxes(() => TestSupport.Click(form, "OKButton_Click"));
                    TestSupport.Click(form, "CloseButton_Click");
                }, () => Assert.Equal(DialogResult.Cancel, newCustomer.ShowDialog()));

                Assert.Equal(new[] { "Customer Number cannot be blank." }, messages);
            }
        }

        [Fact]
        public void WorkingSitesAreSavedAndLaterSearchesListOnlyThose()
        {
            using (new LoggedOnProgram())
            {
                MainForm main = new MainForm();
                // MainForm is never shown; its Tools menu items are clicked directly, and item 0
                // opens the working sites screen.
                MenuItem tools = TestSupport.Field<MenuItem>(main, "ToolsMenuItem");
                TestSupport.WhenShown<WorkingSitesForm>(form =>
                {
                    ListView sites = TestSupport.Field<ListView>(form, "lvSites");
                    sites.Items[TestSupport.Rows(sites).IndexOf("North Store")].Checked = true;
                    TestSupport.Click(form, "btnOK_Click");
                }, () => tools.MenuItems[0].PerformClick());

                // "2" is the id list kept both on the logged-on user and in the config store;
                // North Store alone is site 2.
                Assert.Equal("2", WtPpcUtility.UserLoggedOn.WorkingSites);
                Assert.Equal("2", WtConfigData.GetUserWorkingSites(WtPpcUtility.UserLoggedOn.UserID));
                Assert.Equal(new[] { "North Store" }, Search(new SearchForm("", WtObjectType.Site)));
                // With site 2 as the only working site, the site search lists North Store only,
                // and a location search on site 2 lists its two locations.
                Assert.Equal(new[] { "N-01", "N-02" }, Search(new SearchForm(2, "", WtObjectType.Location)));
            }
        }

        [Fact]
        public void RefreshCacheBringsARecordAddedOnTheServerIntoTheDeviceDatabase()
        {
            using (new LoggedOnProgram())
            {
                new PublicSupplierApi(MobileApi.ApiClient).PublicSupplierPost(new SupplierModel { SupplierNumber = "SUP-900", SupplierName = "Fabrikam" });
                // The supplier was posted on the server only, so it is not yet in the device
                // database that the search reads.
                Assert.DoesNotContain("SUP-900", Search(new SearchForm("SUP", WtObjectType.Supplier)));

                MainForm main = new MainForm();
                // Tools menu item 1 is the refresh that brings the server's new supplier into the
                // device database.
                TestSupport.Field<MenuItem>(main, "ToolsMenuItem").MenuItems[1].PerformClick();

                // After the refresh, the new supplier is listed with the two already there, in
                // this order.
                Assert.Equal(new[] { "SUP-001", "SUP-002", "SUP-900" }, Search(new SearchForm("SUP", WtObjectType.Supplier)));
            }
        }

        [Fact]
        public void AnUnknownSiteIsRefused()
        {
            using (new LoggedOnProgram())
            {
                // ProcessSite refuses an unknown name by throwing, and the message must be the
                // language string for a missing site.
                Assert.Equal(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTEXISTS,
                    Assert.ThrowsAny<System.Exception>(() => WtSiteRules.ProcessSite("Nowhere")).Message);
            }
        }

        [Fact]
        public void AnUnknownLocationIsNotFound()
        {
            using (new LoggedOnProgram())
            {
                WtTrackby lpn = null;
                // An unknown code gives null rather than throwing; lpn is passed by ref as the
                // call requires.
                Assert.Null(WtLocationRules.LocationExists(1, "Z-99", ref lpn));
            }
        }

        [Fact]
        public void ALocationOfAnotherSiteIsNotFound()
        {
            using (new LoggedOnProgram())
            {
                WtTrackby lpn = null;
                Assert.Equal(1, WtLocationRules.LocationExists(1, "A-01", ref lpn).SiteId);
                // A-01 belongs to site 1, so looking it up on site 2 gives null: codes are matched
                // within the given site.
                Assert.Null(WtLocationRules.LocationExists(2, "A-01", ref lpn));
            }
        }

        /// <summary>The rows a search screen lists once opened (it searches on opening), then cancelled.</summary>
        static List<string> Search(SearchForm search)
        {
            // ShowDialog is the open action; the handler cancels, so the dialog returns once the
            // rows are read.
            return Listed(() => search.ShowDialog());
        }

        /// <summary>The rows the search screen that open shows lists once opened, then cancelled.</summary>
        internal static List<string> Listed(System.Action open)
        {
            List<string> listed = null;
            // listed stays null if open never shows a SearchForm.
            TestSupport.WhenShown<SearchForm>(form =>
            {
                listed = TestSupport.Rows(TestSupport.Field<ListView>(form, "SearchListView"));
                TestSupport.Click(form, "CancelButton_Click");
            }, open);
            return listed;
        }
    }
}
