using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Pelmevia.Mobile.PPC.Inventory;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Move inventory: MoveForm driven through its fields and its OK handler against the server stand-in, the program
    /// logged on as admin. WIDGET-100 (item 1) starts with 100 at A-01 (location 1) and 25 at N-01 (location 4).
    /// </summary>
    public class MoveTests
    {
        [Fact]
        public void MovingThreeWidgetsLowersTheSourceAndRaisesTheTargetOnTheSameSiteAndOnAnother()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                // Messages from both moves are collected together; an empty list means neither
                // move was refused.
                List<string> messages = Move(form =>
                {
                    Fill(form, "WIDGET-100", "Main Warehouse", "A-01", "Main Warehouse", "A-02", "3");
                    TestSupport.Click(form, "OKButton_Click");
                    // A successful OK clears the item field, so the second Fill starts from an
                    // empty screen.
                    Assert.Equal("", TestSupport.Field<TextBox>(form, "ItemEdit").Text);
                    Fill(form, "WIDGET-100", "Main Warehouse", "A-01", "North Store", "N-01", "3");
                    TestSupport.Click(form, "OKButton_Click");
                });

                Assert.Empty(messages);
                // A-01: 100 - 3 - 3 = 94. A-02 gets 3. N-01: 25 + 3 = 28.
                Assert.Equal(94, program.OnHand(1, 1));
                Assert.Equal(3, program.OnHand(1, 2));
                Assert.Equal(28, program.OnHand(1, 4));
                // Two moves of 3 account for 4 rows of type 200 or 250, two per move.
                Assert.Equal(4, program.Server.Query("SELECT COUNT(*) AS n FROM trans WHERE item_id = 1 AND trans_type IN (200, 250) AND trans_qty = 3")[0].Int("n"));
            }
        }

        [Fact]
        public void TheSameFromAndToLocationIsRefused()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = Move(form =>
                {
                    Fill(form, "WIDGET-100", "Main Warehouse", "A-01", "Main Warehouse", "A-01", "3");
                    TestSupport.Click(form, "OKButton_Click");
                });

                Assert.Equal(new[] { "The From and To locations cannot be the same." }, messages);
                // The refusal leaves A-01 at its seeded 100.
                Assert.Equal(100, program.OnHand(1, 1));
            }
        }

        [Fact]
        public void MovingMoreThanIsOnHandIsRefused()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = Move(form =>
                {
                    // 26 is one more than the 25 at N-01.
                    Fill(form, "WIDGET-100", "North Store", "N-01", "Main Warehouse", "A-02", "26");
                    TestSupport.Click(form, "OKButton_Click");
                });

                Assert.Equal(new[] { "Not enough quantity on hand at this location." }, messages);
                Assert.Equal(25, program.OnHand(1, 4));
                // The target stays at 0: a refused move changes neither side.
                Assert.Equal(0, program.OnHand(1, 2));
            }
        }

        /// <summary>
        /// Opens MoveForm as the main menu does, runs act on it while shown, closes it; returns the texts of the
        /// message boxes act brought up.
        /// </summary>
        static List<string> Move(System.Action<MoveForm> act)
        {
            List<string> messages = null;
            MoveForm move = new MoveForm();
            TestSupport.WhenShown<MoveForm>(form =>
            {
                // Boxes are closed as they appear; otherwise a modal message would stop act from
                // going on.
                messages = TestSupport.CloseMessageBoxes(() => act(form));
                TestSupport.Click(form, "CloseButton_Click");
            }, () => move.ShowDialog());
            // Closing a modal form does not dispose it.
            move.Dispose();
            return messages;
        }

        /// <summary>Types each field's value and leaves the field, as a user does, in the order of the screen.</summary>
        static void Fill(MoveForm form, string sItem, string sFromSite, string sFromLocation, string sToSite, string sToLocation, string sQuantity)
        {
            // The fields go in screen order, site before location, because a location is looked up
            // within a site.
            Type(form, "ItemEdit", sItem);
            Type(form, "FromSiteEdit", sFromSite);
            Type(form, "FromLocationEdit", sFromLocation);
            Type(form, "ToSiteEdit", sToSite);
            Type(form, "ToLocationEdit", sToLocation);
            // The quantity is only set, not validated; the OK handler reads it as typed.
            TestSupport.Field<TextBox>(form, "QuantityEdit").Text = sQuantity;
        }

        static void Type(MoveForm form, string sField, string sValue)
        {
            TextBox edit = TestSupport.Field<TextBox>(form, sField);
            edit.Text = sValue;
            // Validating is called directly because setting Text changes no focus. Cancel on the
            // new args is never checked afterwards.
            TestSupport.Call(form, sField + "_Validating", edit, new CancelEventArgs());
        }
    }
}
