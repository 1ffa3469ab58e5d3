using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelmevia.Mobile.PPC.Inventory;
using Pelmevia.Mobile.Resources;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Remove inventory (RemoveForm, the Remove entry of the main menu), filled in as a user does against the server
    /// stand-in, the program logged on as admin. Seeded stock at A-01 (location 1): 100 WIDGET-100 (item 1), 500
    /// BOLT-700 (item 7); KIT-500 (item 5) is 2 x WIDGET-100 + 1 x BOLT-700.
    /// </summary>
    public class RemoveTests
    {
        [Fact]
        public void RemovingTwoWidgetsLowersTheServersQuantityAndWritesARemoveRow()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                // The form is created inside the open action, so what the test needs from it is
                // captured into these locals and asserted after ShowDialog returns.
                List<string> messages = null;
                string sItemAfter = null;
                TestSupport.WhenShown<RemoveForm>(form =>
                {
                    messages = TestSupport.CloseMessageBoxes(() =>
                    {
                        Enter(form, "ItemEdit", "WIDGET-100");
                        // The item's primary location is filled in.
                        Assert.Equal("Main Warehouse", TestSupport.Field<TextBox>(form, "SiteEdit").Text);
                        Assert.Equal("A-01", TestSupport.Field<TextBox>(form, "LocationEdit").Text);
                        Enter(form, "QuantityEdit", "2");
                        TestSupport.Click(form, "OKButton_Click");
                    });
                    // This is read after OK: a successful remove leaves the item field empty,
                    // which the test checks below.
                    sItemAfter = TestSupport.Field<TextBox>(form, "ItemEdit").Text;
                    // Closing the form ends ShowDialog, so WhenShown's open action can return.
                    TestSupport.Click(form, "CloseButton_Click");
                }, () => new RemoveForm().ShowDialog());

                Assert.Empty(messages);
                Assert.Equal("", sItemAfter);
                // The 100 seeded at A-01 less the 2 removed gives 98. The single trans row is item
                // 1, location 1, type 160, quantity 2, written for the logged-on user.
                Assert.Equal(98, program.OnHand(1, 1));
                Assert.Equal(new[] { "1 1 160 2 " + MobileApi.ApiClient.LoggedInUserId }, Transactions(program));
            }
        }

        /// <summary>
        /// No location is typed, so the item's primary location A-01 is used, as the first test
        /// shows. 101 is one more than the 100 seeded there, so stock stays at 100 and no trans row
        /// is written.
        /// </summary>
        [Fact]
        public void RemovingMoreThanIsOnHandIsRefusedWithAMessage()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = null;
                TestSupport.WhenShown<RemoveForm>(form =>
                {
                    messages = TestSupport.CloseMessageBoxes(() =>
                    {
                        Enter(form, "ItemEdit", "WIDGET-100");
                        Enter(form, "QuantityEdit", "101");
                        TestSupport.Click(form, "OKButton_Click");
                    });
                    TestSupport.Click(form, "CloseButton_Click");
                }, () => new RemoveForm().ShowDialog());

                Assert.Equal(new[] { "Not enough quantity on hand at this location." }, messages);
                Assert.Equal(100, program.OnHand(1, 1));
                Assert.Empty(Transactions(program));
            }
        }

        /// <summary>
        /// One KIT-500 calls for 2 WIDGET-100 and 1 BOLT-700. Entering 3 widgets shows the overflow
        /// message with 2, 0, 2 and 3, then a question that is closed without keeping the 3, so 2
        /// is entered instead. Stock is still 100 before the bolt. Afterwards the server holds 98
        /// widgets and 499 bolts, a kit row at location 0 with type 165 and one row for each
        /// component.
        /// </summary>
        [Fact]
        public void AKitGoesToTheServerInOneCallOnceEachComponentIsCountedAgainstItsBillOfMaterials()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                StringWriter log = new StringWriter();
                program.Server.Log = log;
                List<string> messages = null;
                string sTitle = null;
                double dWidgetsBeforeTheBolt = 0;
                TestSupport.WhenShown<RemoveForm>(form =>
                {
                    messages = TestSupport.CloseMessageBoxes(() =>
                    {
                        Enter(form, "ItemEdit", "KIT-500");
                        Enter(form, "QuantityEdit", "1");
                        TestSupport.Click(form, "OKButton_Click");
                        // The title is read once the kit is accepted and asserted below to be the
                        // kit-removal title.
                        sTitle = form.Text;

                        // Three widgets are more than the kit holds: asked, and not counted unless kept.
                        Enter(form, "ItemEdit", "WIDGET-100");
                        Enter(form, "QuantityEdit", "3");
                        TestSupport.Click(form, "OKButton_Click");
                        Enter(form, "QuantityEdit", "2");
                        TestSupport.Click(form, "OKButton_Click");
                        dWidgetsBeforeTheBolt = program.OnHand(1, 1);

                        Enter(form, "ItemEdit", "BOLT-700");
                        Enter(form, "QuantityEdit", "1");
                        TestSupport.Click(form, "OKButton_Click");
                    });
                    TestSupport.Click(form, "CloseButton_Click");
                }, () => new RemoveForm().ShowDialog());

                Assert.Equal(WtLanguageStrings.MOBILEINVENTORY_PPC_REMOVEKIT_TITLE, sTitle);
                Assert.Equal(new[]
                {
                    string.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_MSG_KIT_OVERFLOW_TOT_PROC_AVAIL_REQ, 2, 0, 2, 3),
                    WtLanguageStrings.MOBILEINVENTORY_PPC_MSG_DO_YOU_WANT_TO_STILLGOING
                }, messages);
                Assert.Equal(100, dWidgetsBeforeTheBolt);
                Assert.Equal(98, program.OnHand(1, 1));
                Assert.Equal(499, program.OnHand(7, 1));
                string sUser = MobileApi.ApiClient.LoggedInUserId;
                Assert.Equal(new[] { "5 0 165 1 " + sUser, "1 1 160 2 " + sUser, "7 1 160 1 " + sUser }, Transactions(program));
                Assert.Single(log.ToString().Split('\n'), line => line.Contains("perform-transaction-remove-multiple"));
            }
        }

        /// <summary>
        /// DRILL-200 is not a component of KIT-500, so leaving the item field shows the refusal and
        /// no trans row is written.
        /// </summary>
        [Fact]
        public void AnItemNotPartOfTheKitIsRefused()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = null;
                TestSupport.WhenShown<RemoveForm>(form =>
                {
                    messages = TestSupport.CloseMessageBoxes(() =>
                    {
                        Enter(form, "ItemEdit", "KIT-500");
                        Enter(form, "QuantityEdit", "1");
                        TestSupport.Click(form, "OKButton_Click");
                        Enter(form, "ItemEdit", "DRILL-200");
                    });
                    // Esc: leaving the item field checks it again on the way out.
                    TestSupport.CloseMessageBoxes(() => TestSupport.Call(form, "ClickCancelButton"));
                }, () => new RemoveForm().ShowDialog());

                Assert.Equal(new[] { "Item not part of this kit." }, messages);
                Assert.Empty(Transactions(program));
            }
        }

        /// <summary>Types sText into one of the form's fields and leaves it, as a user does.</summary>
        static void Enter(Form form, string sField, string sText)
        {
            TextBox field = TestSupport.Field<TextBox>(form, sField);
            field.Text = sText;
            // The handler's Cancel flag is not read here; the tests judge each step by the
            // messages shown and by server state.
            TestSupport.Call(form, sField + "_Validating", field, new CancelEventArgs());
        }

        /// <summary>The server's transaction rows: item, location, type, quantity and user, in order.</summary>
        static List<string> Transactions(LoggedOnProgram program)
        {
            // Rows are ordered by id, so they come in the order written. Quantity is read as a
            // double, so 2 prints as "2".
            return program.Server.Query("SELECT item_id, location_id, trans_type, trans_qty, user_id FROM trans ORDER BY id")
                .Select(row => row.Int("item_id") + " " + row.Int("location_id") + " " + row.Int("trans_type") + " " + row.Double("trans_qty") + " " + row.Text("user_id"))
                .ToList();
        }
    }
}
