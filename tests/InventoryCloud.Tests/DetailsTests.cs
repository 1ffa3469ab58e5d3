/*
 * Drives the inventory filter screen end to end. Filter shows DetailsForm_Filter modally and hands
 * it to a test body, Enter types into a field and runs its Validating handler, and ShowInventory
 * or ShowTransactions press a button, read the screen that opens and close it again, so every
 * screen is read only while its dialog is up. Lines, TransactionLines and Page flatten list views
 * into strings for the asserts. AddWidgets and RemoveWidgets post transactions through AddForm and
 * RemoveForm first, so the transactions screen has rows to list. Message boxes are collected
 * instead of shown, and the tests assert that none appeared unless a refusal is the point.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Pelmevia.Mobile.PPC.Inventory;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Inventory details and transaction history: DetailsForm_Filter opened as the main menu opens it, its fields
    /// typed and left, its Inventory and Transactions buttons pressed, and the lists of the screens they open read,
    /// against the server stand-in with the program logged on as admin.
    /// </summary>
    public class DetailsTests
    {
        [Fact]
        public void ByItemTheInventoryListsTheQuantityPerLocationAsTheServerHoldsIt()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                // Moves the second stocked row of item 1 off its seeded quantity, so the list is
                // checked against a value the test itself set.
                program.Server.Query("UPDATE item_inventory SET total_qty = 37 WHERE item_id = 1 AND location_id = 4");
                // Builds the expected rows in the same shape Lines produces: site, location and
                // quantity joined by spaces, zero quantities dropped, sorted by site and then
                // location. A total_qty of 37 read as a double concatenates as "37".
                List<string> expected = program.Server.Query("SELECT s.site_name, l.location_code, ii.total_qty FROM item_inventory ii JOIN locations l ON l.location_id = ii.location_id "
                    + "JOIN sites s ON s.site_id = l.site_id WHERE ii.item_id = 1 AND ii.total_qty > 0 ORDER BY s.site_name, l.location_code")
                    .Select(row => row.Text("site_name") + " " + row.Text("location_code") + " " + row.Double("total_qty")).ToList();
                // These are filled inside the dialog callbacks and read only after Filter returns,
                // when both screens have closed.
                List<string> rows = null;
                string sHeading = null;

                List<string> messages = Filter(form =>
                {
                    Enter(form, "ItemEdit", "WIDGET-100");
                    ShowInventory(form, inventory =>
                    {
                        sHeading = TestSupport.Field<Label>(inventory, "FilterTextLabel").Text;
                        rows = Lines(TestSupport.Field<ListView>(inventory, "InventoryListView"));
                    });
                });

                Assert.Empty(messages);
                Assert.Equal("WIDGET-100\nWidget", sHeading);
                // Pins the query result itself, so a changed seed fails here instead of passing
                // with two equally wrong lists.
                Assert.Equal(new[] { "Main Warehouse A-01 100", "North Store N-01 37" }, expected);
                Assert.Equal(expected, rows);
            }
        }

        [Fact]
        public void BySiteAndLocationTheInventoryListsTheItemsThere()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> rows = null;
                string sHeading = null;

                List<string> messages = Filter(form =>
                {
                    // A site and location with no item switches the inventory to list every item
                    // stocked there, one row per item, sorted by item number.
                    Enter(form, "SiteEdit", "Main Warehouse");
                    Enter(form, "LocationEdit", "A-01");
                    ShowInventory(form, inventory =>
                    {
                        sHeading = TestSupport.Field<Label>(inventory, "FilterTextLabel").Text;
                        rows = Lines(TestSupport.Field<ListView>(inventory, "InventoryListView"));
                    });
                });

                Assert.Empty(messages);
                Assert.Equal("Main Warehouse, A-01", sHeading);
                Assert.Equal(new[]
                {
                    "ASSY-600 Widget assembly 5", "BOLT-700 Bolt 500", "DRILL-200 Cordless drill (serial numbers) 2",
                    "PAINT-300 Paint, 1 gallon (lots) 40", "WIDGET-100 Widget 100"
                }, rows);
            }
        }

        [Fact]
        public void TheDetailsOfASerialTrackedRowShowItsSerialNumbers()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> rows = null;
                List<string> serials = null;
                // Both start opposite to the expected values, so the asserts cannot pass if the
                // callback never ran.
                bool bDetailsBefore = true;
                bool bDetailsAfter = false;

                List<string> messages = Filter(form =>
                {
                    Enter(form, "ItemEdit", "DRILL-200");
                    ShowInventory(form, inventory =>
                    {
                        ListView list = TestSupport.Field<ListView>(inventory, "InventoryListView");
                        rows = Lines(list);
                        // The Details button stays hidden until a row is selected, which is why it
                        // is read before and after the selection.
                        bDetailsBefore = TestSupport.Field<Control>(inventory, "DetailsButton").Visible;
                        list.Items[0].Selected = true;
                        bDetailsAfter = TestSupport.Field<Control>(inventory, "DetailsButton").Visible;
                        // The callback for the track-by screen is registered before the click that
                        // opens it. It reads the serial rows, where each serial number is listed
                        // with a quantity of 1.
                        TestSupport.WhenShown<DetailsForm_Trackby>(trackby =>
                        {
                            serials = Lines(TestSupport.Field<ListView>(trackby, "TrackbyListView"));
                            TestSupport.Click(trackby, "CloseButton_Click");
                        }, () => TestSupport.Click(inventory, "DetailsButon_Click"));
                    });
                });

                Assert.Empty(messages);
                Assert.Equal(new[] { "Main Warehouse A-01 2", "Main Warehouse A-02 1" }, rows);
                Assert.False(bDetailsBefore);
                Assert.True(bDetailsAfter);
                Assert.Equal(new[] { "1 DRL-00001", "1 DRL-00002" }, serials);
            }
        }

        [Fact]
        public void AfterAnAddAndARemoveMadeThroughTheProgramBothAppearInTheItemsTransactions()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                // Adds 5 at A-02 and removes 2 from A-01. Both helpers return the message texts
                // shown, so an empty combined list means both postings were accepted.
                List<string> done = AddWidgets(5);
                done.AddRange(RemoveWidgets(2));
                Assert.Empty(done);
                List<string> rows = null;
                // Both start true, so the false asserts pass only if the paging buttons were
                // actually read as hidden.
                bool bNext = true;
                bool bBack = true;

                List<string> messages = Filter(form =>
                {
                    Enter(form, "ItemEdit", "WIDGET-100");
                    ShowTransactions(form, transactions =>
                    {
                        rows = TransactionLines(transactions);
                        bNext = TestSupport.Field<Control>(transactions, "NextButton").Visible;
                        bBack = TestSupport.Field<Control>(transactions, "PreviousButton").Visible;
                    });
                });

                Assert.Empty(messages);
                // The newest transaction is listed first: the remove made last comes before the
                // add.
                Assert.Equal(new[] { "Remove 2 Main Warehouse A-01", "Add 5 Main Warehouse A-02" }, rows);
                Assert.False(bNext);
                Assert.False(bBack);
            }
        }

        [Fact]
        public void TheTransactionsArePagedWithNextAndBack()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                // Pages of two rows: set on the server, then the cache refreshed as Tools > Refresh Cache does.
                program.Server.Query("UPDATE parms SET max_query_size = 2");
                WtSyncRules.GetConsumeDelta(true, true);
                // Three separate adds of 1, 2 and 3 give three transactions. With two rows per
                // page, page one shows the newest two (Add 3, Add 2) with Next, and page two shows
                // Add 1 with Back.
                List<string> done = AddWidgets(1, 2, 3);
                Assert.Empty(done);
                List<string> pages = new List<string>();

                List<string> messages = Filter(form =>
                {
                    Enter(form, "ItemEdit", "WIDGET-100");
                    ShowTransactions(form, transactions =>
                    {
                        // The page is captured after each step, so the list records the rows and
                        // the visible paging buttons at that moment.
                        pages.Add(Page(transactions));
                        TestSupport.Click(transactions, "NextButton_Click");
                        pages.Add(Page(transactions));
                        TestSupport.Click(transactions, "PreviousButton_Click");
                        pages.Add(Page(transactions));
                    });
                });

                Assert.Empty(messages);
                Assert.Equal(new[]
                {
                    "Add 3 | Add 2 | Next",
                    "Add 1 | Back",
                    "Add 3 | Add 2 | Next"
                }, pages);
            }
        }

        [Fact]
        public void AnEmptyFilterAndTransactionsWithoutAnItemAreRefusedWithTheirMessages()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = Filter(form =>
                {
                    // Inventory with no filter set gives the first message. Site and location then
                    // satisfy the inventory filter, but Transactions still needs an item, which
                    // gives the second. The messages come back in click order.
                    TestSupport.Click(form, "InventoryButton_Click");
                    Enter(form, "SiteEdit", "Main Warehouse");
                    Enter(form, "LocationEdit", "A-01");
                    TestSupport.Click(form, "TransactionsButton_Click");
                });

                Assert.Equal(new[]
                {
                    "You must set either an item number, site and location, or container filter",
                    "You must set an item number filter to view transactions."
                }, messages);
            }
        }

        /// <summary>
        /// Opens DetailsForm_Filter as the main menu does, runs act on it while shown, closes it; returns the texts
        /// of the message boxes shown meanwhile.
        /// </summary>
        static List<string> Filter(System.Action<DetailsForm_Filter> act)
        {
            // Assigned inside the shown callback, which runs while filter.ShowDialog is still
            // open.
            List<string> messages = null;
            DetailsForm_Filter filter = new DetailsForm_Filter();
            TestSupport.WhenShown<DetailsForm_Filter>(form =>
            {
                // Only act runs inside CloseMessageBoxes, so anything shown while the form closes
                // is not collected.
                messages = TestSupport.CloseMessageBoxes(() => act(form));
                // Closing through the form's own handler ends ShowDialog, so the test can go on.
                TestSupport.Click(form, "CloseButton_Click");
            }, () => filter.ShowDialog());
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            filter.Dispose();
            return messages;
        }

        /// <summary>Presses Inventory and runs read on the inventory screen it opens, then closes that screen.</summary>
        static void ShowInventory(DetailsForm_Filter form, System.Action<DetailsForm_Inventory> read)
        {
            // The inventory screen opens from inside the filter's callback, and closing it returns
            // control to the still-open filter screen.
            TestSupport.WhenShown<DetailsForm_Inventory>(inventory =>
            {
                read(inventory);
                TestSupport.Click(inventory, "CloseButton_Click");
            }, () => TestSupport.Click(form, "InventoryButton_Click"));
        }

        /// <summary>Presses Transactions and runs read on the transactions screen it opens, then closes that screen.</summary>
        static void ShowTransactions(DetailsForm_Filter form, System.Action<DetailsForm_Transactions> read)
        {
            // The same nesting as ShowInventory: the transactions screen is opened and closed
            // while the filter screen stays shown.
            TestSupport.WhenShown<DetailsForm_Transactions>(transactions =>
            {
                read(transactions);
                TestSupport.Click(transactions, "CloseButton_Click");
            }, () => TestSupport.Click(form, "TransactionsButton_Click"));
        }

        /// <summary>Types text into one of the screen's fields and leaves it, as a user does (its Validating handler).</summary>
        static void Enter(Form form, string sField, string sText)
        {
            TextBox field = TestSupport.Field<TextBox>(form, sField);
            field.Text = sText;
            // The private Validating handler is called by name with the text box as sender and a
            // fresh CancelEventArgs. Cancel is never read, so a refused value shows up only as a
            // message.
            TestSupport.Call(form, sField + "_Validating", field, new CancelEventArgs());
        }

        /// <summary>Each row of a list view: its text and sub-item texts joined by spaces.</summary>
        static List<string> Lines(ListView list)
        {
            // SubItems includes the item's own text as sub-item 0, so the first column appears
            // exactly once in each line.
            return list.Items.Cast<ListViewItem>()
                .Select(item => string.Join(" ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text).ToArray())).ToList();
        }

        /// <summary>The transactions listed: type, quantity, site and location (the date left out).</summary>
        static List<string> TransactionLines(DetailsForm_Transactions form)
        {
            // Takes sub-items 0, 1, 3 and 4 and skips 2. For example, an add of 5 at A-02 reads
            // "Add 5 Main Warehouse A-02".
            return TestSupport.Field<ListView>(form, "TransactionListView").Items.Cast<ListViewItem>()
                .Select(item => item.SubItems[0].Text + " " + item.SubItems[1].Text + " " + item.SubItems[3].Text + " " + item.SubItems[4].Text).ToList();
        }

        /// <summary>A page of the transactions screen: type and quantity of each row, then the paging buttons shown.</summary>
        static string Page(DetailsForm_Transactions form)
        {
            List<string> parts = TestSupport.Field<ListView>(form, "TransactionListView").Items.Cast<ListViewItem>()
                .Select(item => item.SubItems[0].Text + " " + item.SubItems[1].Text).ToList();
            // Next is appended before Back, so a middle page would read "... | Next | Back".
            if (TestSupport.Field<Control>(form, "NextButton").Visible)
            {
                parts.Add("Next");
            }
            if (TestSupport.Field<Control>(form, "PreviousButton").Visible)
            {
                parts.Add("Back");
            }
            // Two rows with only Next showing join to "Add 3 | Add 2 | Next".
            return string.Join(" | ", parts.ToArray());
        }

        /// <summary>Adds WIDGET-100 at Main Warehouse / A-02 through AddForm, once per quantity; the messages shown.</summary>
        static List<string> AddWidgets(params int[] quantities)
        {
            List<string> messages = null;
            AddForm add = new AddForm();
            TestSupport.WhenShown<AddForm>(form =>
            {
                messages = TestSupport.CloseMessageBoxes(() =>
                {
                    // Each quantity is its own OK, so AddWidgets(1, 2, 3) posts three
                    // transactions. Every field is entered again on each pass instead of being
                    // assumed kept from the previous one.
                    foreach (int nQuantity in quantities)
                    {
                        Enter(form, "ItemEdit", "WIDGET-100");
                        Enter(form, "LocationEdit", "A-02");
                        Enter(form, "QuantityEdit", nQuantity.ToString());
                        TestSupport.Click(form, "OKButton_Click");
                    }
                });
                // The form is closed only after the whole loop, so all the adds happen in one
                // dialog session.
                TestSupport.Click(form, "CloseButton_Click");
            }, () => add.ShowDialog());
            add.Dispose();
            return messages;
        }

        /// <summary>Removes WIDGET-100 at its primary location, Main Warehouse / A-01, through RemoveForm; the messages shown.</summary>
        static List<string> RemoveWidgets(int nQuantity)
        {
            List<string> messages = null;
            RemoveForm remove = new RemoveForm();
            TestSupport.WhenShown<RemoveForm>(form =>
            {
                messages = TestSupport.CloseMessageBoxes(() =>
                {
                    // No location is entered here, unlike AddWidgets.
                    Enter(form, "ItemEdit", "WIDGET-100");
                    Enter(form, "QuantityEdit", nQuantity.ToString());
                    TestSupport.Click(form, "OKButton_Click");
                });
                TestSupport.Click(form, "CloseButton_Click");
            }, () => remove.ShowDialog());
            // Disposed for the same reason as in Filter: closing a dialog shown with ShowDialog
            // does not dispose it.
            remove.Dispose();
            return messages;
        }
    }
}
