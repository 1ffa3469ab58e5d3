using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Pelmevia.Mobile.PPC.Inventory;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Adjust inventory: AdjustForm driven through its fields and its OK handler against the server stand-in, the
    /// program logged on as admin. WIDGET-100 (item 1) has 100 at A-01 (location 1) in the seed.
    /// </summary>
    public class AdjustTests
    {
        /// <summary>
        /// Worked numbers: 100 is set by count to 10, adjusted down 2 to 8, then up 2 to 10.
        /// </summary>
        [Fact]
        public void SetToDownAndUpChangeTheServersQuantityEachWithItsReasonOnTheTransactionRow()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = new List<string>();
                List<double> onHand = new List<double>();
                Show(form =>
                {
                    messages.AddRange(Adjust(form, 0, "CYCLE COUNT", "10"));
                    onHand.Add(program.OnHand(1, 1));
                    messages.AddRange(Adjust(form, 1, "DAMAGED", "2"));
                    onHand.Add(program.OnHand(1, 1));
                    messages.AddRange(Adjust(form, 2, "FOUND", "2"));
                    onHand.Add(program.OnHand(1, 1));
                    // OK empties the item field. Each Adjust types every field again, so the next
                    // step does not rely on what is left.
                    Assert.Equal("", TestSupport.Field<TextBox>(form, "ItemEdit").Text);
                });

                Assert.Empty(messages);
                Assert.Equal(new[] { 10d, 8d, 10d }, onHand);
                // The set-by-count row stores the counted 10, not the change of -90. ORDER BY id
                // keeps the rows in the order the adjustments were made.
                Assert.Equal(new[] { "455 10 CYCLE COUNT", "450 2 DAMAGED", "400 2 FOUND" }, program.Server.Query(
                    "SELECT tr.trans_type, tr.trans_qty, r.adjust_code FROM trans tr JOIN reason_adjust r ON r.reason_id = tr.reason_id WHERE tr.item_id = 1 AND tr.location_id = 1 ORDER BY tr.id")
                    .Select(row => row.Int("trans_type") + " " + row.Double("trans_qty") + " " + row.Text("adjust_code")));
            }
        }

        [Fact]
        public void AReasonNotOfTheChosenMethodOrNoReasonIsNotValid()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = null;
                bool bKeptInField = false;
                Show(form =>
                {
                    // FOUND is a reason to adjust up, not to set by count: leaving the field is refused.
                    messages = TestSupport.CloseMessageBoxes(() => bKeptInField = Type(form, "ReasonEdit", "FOUND").Cancel);
                    // An empty reason with set by count is refused at OK with the same message,
                    // and the on-hand stays 100.
                    messages.AddRange(Adjust(form, 0, "", "10"));
                });

                Assert.True(bKeptInField);
                Assert.Equal(new[] { "The adjust reason is not valid.", "The adjust reason is not valid." }, messages);
                Assert.Equal(100, program.OnHand(1, 1));
            }
        }

        /// <summary>
        /// 101 down from 100 would leave -1 on hand.
        /// </summary>
        [Fact]
        public void AdjustingDownBelowZeroIsRefused()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = null;
                Show(form => messages = Adjust(form, 1, "DAMAGED", "101"));

                Assert.Equal(new[] { "Not enough quantity on hand at this location." }, messages);
                Assert.Equal(100, program.OnHand(1, 1));
                // No transaction row exists for item 1 at any location, so the refusal wrote
                // nothing.
                Assert.Empty(program.Server.Query("SELECT id FROM trans WHERE item_id = 1"));
            }
        }

        /// <summary>Opens AdjustForm as the main menu does, runs whileShown on it, then closes it.</summary>
        static void Show(System.Action<AdjustForm> whileShown)
        {
            AdjustForm adjust = new AdjustForm();
            TestSupport.WhenShown<AdjustForm>(form =>
            {
                whileShown(form);
                TestSupport.Click(form, "CloseButton_Click");
            }, () => adjust.ShowDialog());
        }

        /// <summary>
        /// Adjusts WIDGET-100 at Main Warehouse / A-01 as a user does: each field typed and left, the computation
        /// method (0 by count, 1 adjust down, 2 adjust up) chosen beside the reason, then OK. Returns the texts of
        /// the message boxes shown.
        /// </summary>
        static List<string> Adjust(AdjustForm form, int nComputation, string sReason, string sQuantity)
        {
            return TestSupport.CloseMessageBoxes(() =>
            {
                Type(form, "ItemEdit", "WIDGET-100");
                Type(form, "SiteEdit", "Main Warehouse");
                Type(form, "LocationEdit", "A-01");
                // The method is chosen before the reason is typed, because whether a reason is
                // valid depends on the chosen method.
                TestSupport.Field<ComboBox>(form, "ComputationInfoLabel").SelectedIndex = nComputation;
                Type(form, "ReasonEdit", sReason);
                Type(form, "QuantityEdit", sQuantity);
                TestSupport.Click(form, "OKButton_Click");
            });
        }

        /// <summary>Types a value into a field and leaves it (its Validating handler); Cancel: the field keeps the focus.</summary>
        static CancelEventArgs Type(AdjustForm form, string sField, string sText)
        {
            // The handler is called directly because setting Text does not raise Validating. The
            // args are returned so the caller can read Cancel.
            TextBox edit = TestSupport.Field<TextBox>(form, sField);
            edit.Text = sText;
            CancelEventArgs e = new CancelEventArgs();
            TestSupport.Call(form, sField + "_Validating", edit, e);
            return e;
        }
    }
}
