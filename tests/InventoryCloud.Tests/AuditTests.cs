using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Pelmevia.Mobile.PPC.Inventory;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Audit counts through AuditForm against the server stand-in, the program logged on as admin, within the seeded
    /// audit window YEAR END (open on both sites).
    /// </summary>
    public class AuditTests
    {
        [Fact]
        public void CountingAnItemAtALocationSetsItsQuantityAndWritesAnAuditCountRow()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                // Read inside the callback while the form is still shown, because after OK the
                // item field is expected to be empty again for the next count.
                string sItemAfterOK = null;
                List<string> messages = Audit(form =>
                {
                    Enter(form, "AuditWindowEdit", "YEAR END");
                    Enter(form, "SiteEdit", "Main Warehouse");
                    Enter(form, "LocationEdit", "A-02");
                    Enter(form, "ItemEdit", "BOLT-700");
                    Enter(form, "QuantityEdit", "7");
                    TestSupport.Click(form, "OKButton_Click");
                    sItemAfterOK = TestSupport.Field<TextBox>(form, "ItemEdit").Text;
                });

                Assert.Empty(messages);
                Assert.Equal("", sItemAfterOK);
                // Counting 7 at A-02 (location 2) sets that location to exactly 7. The 500 still
                // at A-01 shows the count changed no other location of item 7.
                Assert.Equal(7, program.OnHand(7, 2));
                Assert.Equal(500, program.OnHand(7, 1));
                // Only trans_type 570 rows for item 7 are read. There must be exactly one, at
                // location 2, carrying the counted quantity 7.
                var counts = program.Server.Query("SELECT location_id, trans_qty FROM trans WHERE trans_type = 570 AND item_id = 7");
                Assert.Single(counts);
                Assert.Equal(2, counts[0].Int("location_id"));
                Assert.Equal(7, counts[0].Double("trans_qty"));
            }
        }

        [Fact]
        public void CountingAContainerWholeRecordsTheCountForTheContainer()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                // Pallet LPN-0001 (a container item) at A-01, put on the server after log-on.
                program.Server.Query("INSERT INTO item (item_id, item_type_id, item_number, item_alter_number, item_description, category_id, manufacturer_id, item_checkout_length, item_cost, container_type, has_picture, auto_serial_number, serial_number_format, guid, sync_status, base_uom_id) "
                    + "VALUES (9, 2147483640, 'PALLET-900', 'P900', 'Pallet', 1, 0, 0, 0, 1, 'F', 'F', '', 'itm-9', 0, 1)");
                // The trackby row gives item 9 the value LPN-0001 under id 100, which the count
                // row is later checked to carry. The item_inventory row puts quantity 1 of that
                // trackby at location 1.
                program.Server.Query("INSERT INTO trackbys (trackby_id, item_id, trackby_type_id, trackby_value, guid, sync_status) VALUES (100, 9, -1, 'LPN-0001', 'trk-100', 0)");
                program.Server.Query("INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (9, 1, 100, 0, 1, 0)");

                bool bWhole = false;
                List<string> messages = Audit(form =>
                {
                    Enter(form, "AuditWindowEdit", "YEAR END");
                    Enter(form, "SiteEdit", "Main Warehouse");
                    Enter(form, "LocationEdit", "A-01");
                    // The item field is given the LPN value, not the item number PALLET-900.
                    Enter(form, "ItemEdit", "LPN-0001");
                    CheckBox whole = TestSupport.Field<CheckBox>(form, "cbTransactAsWhole");
                    // Read right after the item is left: the whole-container box must be both
                    // visible and ticked.
                    bWhole = whole.Visible && whole.Checked;
                    // A count of 0 counted whole leaves nothing of item 9 at location 1. The
                    // single count row carries trackby 100 and quantity 0.
                    Enter(form, "QuantityEdit", "0");
                    TestSupport.Click(form, "OKButton_Click");
                });

                Assert.Empty(messages);
                Assert.True(bWhole);
                Assert.Equal(0, program.OnHand(9, 1));
                var counts = program.Server.Query("SELECT trackby_id, trans_qty FROM trans WHERE trans_type = 570 AND item_id = 9 AND location_id = 1");
                Assert.Single(counts);
                Assert.Equal(100, counts[0].Int("trackby_id"));
                Assert.Equal(0, counts[0].Double("trans_qty"));
            }
        }

        [Fact]
        public void AnAuditWindowThatDoesNotExistIsRefused()
        {
            using (new LoggedOnProgram())
            {
                List<string> messages = Audit(form =>
                {
                    // SPRING is not a seeded audit window, so leaving the field gives the one
                    // message asserted below.
                    Enter(form, "AuditWindowEdit", "SPRING");
                    TestSupport.Field<TextBox>(form, "AuditWindowEdit").Text = "";   // else the screen refuses to close
                });

                Assert.Equal(new[] { "Audit Window is not valid." }, messages);
            }
        }

        /// <summary>
        /// Opens AuditForm as the main menu does, acts on it, closes it; returns the texts of the message boxes shown
        /// while acting (closing validates the fields again).
        /// </summary>
        static List<string> Audit(Action<AuditForm> act)
        {
            List<string> messages = null;
            TestSupport.WhenShown<AuditForm>(form =>
            {
                // Only the boxes raised while act runs are returned. Closing validates the fields
                // again, so its boxes are closed by a second CloseMessageBoxes and dropped.
                messages = TestSupport.CloseMessageBoxes(() => act(form));
                TestSupport.CloseMessageBoxes(() => TestSupport.Click(form, "CloseButton_Click"));
            }, () => new AuditForm().ShowDialog());
            return messages;
        }

        /// <summary>Types a value into one of the screen's fields and leaves it (its Validating handler).</summary>
        static void Enter(AuditForm form, string sField, string sValue)
        {
            TextBox field = TestSupport.Field<TextBox>(form, sField);
            field.Text = sValue;
            // A new CancelEventArgs is passed each time and its Cancel is never read, so a refused
            // field shows only through the collected message texts.
            TestSupport.Call(form, sField + "_Validating", field, new CancelEventArgs());
        }
    }
}
