using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Pelmevia.Mobile.PPC.Inventory;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Receiving against the seeded purchase order PO-1001 (line 1: 50 WIDGET-100) through ReceiveForm, against the
    /// server stand-in, the program logged on as admin.
    /// </summary>
    public class ReceiveTests
    {
        /// <summary>
        /// Opens the screen as MainForm does (shown, so that its Load runs; modeless, so that the test goes on once
        /// Load is done): Load opens the PO search, which the user closes, and then says the PO is needed.
        /// </summary>
        static ReceiveForm Open()
        {
            ReceiveForm form = new ReceiveForm();
            // Show, not ShowDialog, returns once Load is done. The PO search Load opens is
            // cancelled as it appears, and the message that follows is closed and returned.
            List<string> messages = TestSupport.CloseMessageBoxes(() =>
                TestSupport.WhenShown<SearchForm>(search => TestSupport.Click(search, "CancelButton_Click"), () => form.Show()));
            Assert.Equal(new[] { "PO field required." }, messages);
            return form;
        }

        /// <summary>Types a value into a field and leaves it (its Validating handler); returns the messages shown.</summary>
        static List<string> Enter(ReceiveForm form, string sField, string sValue)
        {
            TextBox edit = TestSupport.Field<TextBox>(form, sField);
            edit.Text = sValue;
            return TestSupport.CloseMessageBoxes(() => TestSupport.Call(form, sField + "_Validating", edit, new CancelEventArgs()));
        }

        /// <summary>
        /// Types PO-1001, picks WIDGET-100 from the PO's lines with the item's info button, leaves the site the screen
        /// fills in and types the location and quantity; returns the lines the item search listed.
        /// </summary>
        static List<string> FillIn(ReceiveForm form, string sLocation, string sQuantity)
        {
            // The PO comes first: the item search then lists that PO's lines.
            Assert.Empty(Enter(form, "POEdit", "PO-1001"));
            List<string> lines = null;
            TestSupport.WhenShown<SearchForm>(search =>
            {
                ListView list = TestSupport.Field<ListView>(search, "SearchListView");
                lines = TestSupport.Rows(list);
                list.Items[lines.IndexOf("WIDGET-100")].Selected = true;
                TestSupport.Click(search, "OKButton_Click");
            }, () => TestSupport.Click(form, "ItemInfoLabel_Click"));
            // The screen fills in the site. Entering it again runs that field's validation, as
            // leaving it would.
            Assert.Equal("Main Warehouse", TestSupport.Field<TextBox>(form, "SiteEdit").Text);
            Assert.Empty(Enter(form, "SiteEdit", "Main Warehouse"));
            Assert.Empty(Enter(form, "LocationEdit", sLocation));
            Assert.Empty(Enter(form, "QuantityEdit", sQuantity));
            return lines;
        }

        /// <summary>
        /// Closes the screen (its Close button); the item left in the item field is looked up once more as the
        /// screen closes, after Close has deleted the stored orders, which shows "Item is not on PO.".
        /// </summary>
        static void Close(ReceiveForm form)
        {
            TestSupport.CloseMessageBoxes(() => TestSupport.Click(form, "CloseButton_Click"));
        }

        [Fact]
        public void ReceivingFourOfALineAddsThemAtTheLocationRaisesTheLineAndPutsTheOrderInProgress()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                ReceiveForm form = Open();
                Assert.Equal(new[] { "DRILL-200", "PAINT-300", "WIDGET-100" }, FillIn(form, "A-02", "4"));
                // Nothing has been received yet: 0 of the 50 ordered.
                Assert.Equal("* Completed 0 * of 50", TestSupport.Field<Label>(form, "CompletedQtyLabel").Text);

                Assert.Empty(TestSupport.CloseMessageBoxes(() => TestSupport.Click(form, "OKButton_Click")));

                Assert.Equal(4, program.OnHand(1, 2));
                Assert.Equal(100, program.OnHand(1, 1));
                // The line's completed quantity rises from 0 to 4.
                Assert.Equal(4, program.Server.Query("SELECT quantity_complete FROM server_order_lines WHERE order_line_id = 1")[0].Double("quantity_complete"));
                Assert.Equal(3, program.Server.Query("SELECT order_status_id FROM server_orders WHERE order_id = 1")[0].Int("order_status_id"));
                // Exactly one type 110 row for 4 at A-02 (location 2) on order 1.
                Assert.Equal(1, program.Server.Query("SELECT COUNT(*) AS n FROM trans WHERE trans_type = 110 AND item_id = 1 AND location_id = 2 AND trans_qty = 4 AND order_id = 1")[0].Int("n"));
                Assert.Equal("", TestSupport.Field<TextBox>(form, "ItemEdit").Text);
                // Open leaves the modeless screen open, so every test closes it itself.
                Close(form);
            }
        }

        [Fact]
        public void ReceivingPastTheQuantityOrderedIsRefused()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                ReceiveForm form = Open();
                // 51 is one past the 50 ordered.
                FillIn(form, "A-02", "51");

                Assert.Equal(new[] { "Error: This transaction is about to receive more than the quantity on order and you are not allowed to over receive." },
                    TestSupport.CloseMessageBoxes(() => TestSupport.Click(form, "OKButton_Click")));

                // The refusal adds nothing at A-02 and leaves the line's completed quantity at 0.
                Assert.Equal(0, program.OnHand(1, 2));
                Assert.Equal(0, program.Server.Query("SELECT quantity_complete FROM server_order_lines WHERE order_line_id = 1")[0].Double("quantity_complete"));
                Close(form);
            }
        }

        [Fact]
        public void AnEmptyPoNumberIsRefused()
        {
            using (new LoggedOnProgram())
            {
                ReceiveForm form = Open();

                // The PO field is still empty after Open, because its search was cancelled.
                Assert.Equal(new[] { "Please enter PO number." }, TestSupport.CloseMessageBoxes(() => TestSupport.Click(form, "OKButton_Click")));
                Close(form);
            }
        }
    }
}
