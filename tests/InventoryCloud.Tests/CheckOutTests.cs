using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelmevia.Mobile.ImageCapture;
using Pelmevia.Mobile.PPC.Inventory;
using Pelmevia.Mobile.PPC.Utility;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Check-out (CheckOutForm, quick and batch), driven through the screen against the server stand-in, the
    /// program logged on as admin.
    /// </summary>
    public class CheckOutTests
    {
        [Fact]
        public void AQuickCheckOutWithTheDefaultDueDateMovesTheItemToTheCustomer()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                DateTime dtDue = DateTime.Now.AddMinutes(14);   // DRILL-200's checkout length
                List<string> messages = Run(new CheckOutForm { Quick = true }, form =>
                {
                    Enter(form, "AssigneeEdit", "CUST-001");
                    Enter(form, "ItemEdit", "DRILL-200");
                    // A-01 holds both DRILL-200 serials, so the serial field chooses which one
                    // leaves.
                    Enter(form, "LocationEdit", "A-01");
                    Enter(form, "SerialNumberEdit", "DRL-00001");   // the quantity is 1 and pinned: Enter commits
                });

                Assert.Empty(messages);
                Assert.Equal(1, program.OnHand(2, 1));   // DRL-00002 stays at A-01
                var checkout = program.Server.Query("SELECT customer_id, location_id, quantity, due_date FROM checkouts WHERE item_id = 2")[0];
                Assert.Equal(1, checkout.Int("customer_id"));
                Assert.Equal(1, checkout.Int("location_id"));
                Assert.Equal(1, checkout.Double("quantity"));
                // The due date must fall within a minute either side of the test's own now plus 14
                // minutes, leaving room for the time the check-out takes.
                Assert.InRange(checkout.Date("due_date").Value, dtDue.AddMinutes(-1), dtDue.AddMinutes(1));
                // The check-out is also recorded as checkout_qty 1 on the location's inventory row
                // and as exactly one 351 trans row for item 2 and customer 1.
                Assert.Equal(1, program.Server.Query("SELECT checkout_qty FROM item_inventory WHERE item_id = 2 AND location_id = 1 AND checkout_qty > 0")[0].Double("checkout_qty"));
                Assert.Equal(1, program.Server.Query("SELECT COUNT(*) AS n FROM trans WHERE trans_type = 351 AND item_id = 2 AND customer_id = 1")[0].Int("n"));
            }
        }

        [Fact]
        public void ACustomDueDateIsStoredAsChosen()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = Run(new CheckOutForm { Quick = true }, form =>
                {
                    Enter(form, "AssigneeEdit", "CUST-002");
                    Enter(form, "ItemEdit", "WIDGET-100");
                    Enter(form, "LocationEdit", "A-01");
                    TestSupport.Field<ComboBox>(form, "DueDateTypeCombo").SelectedIndex = 2;   // Custom
                    // The stored due date joins the date from DueDatePicker with the time of day
                    // from dtpDueTime: 15 March 2027 at 16:30.
                    TestSupport.Field<DateTimePicker>(form, "DueDatePicker").Value = new DateTime(2027, 3, 15);
                    TestSupport.Field<DateTimePicker>(form, "dtpDueTime").Value = new DateTime(2027, 3, 15, 16, 30, 0);
                    Enter(form, "QuantityEdit", "2");   // moves on to the due time
                    // Press raises the button's own OnClick, so the handler wired to CommitButton
                    // runs and commits the quick check-out.
                    Press(form, "CommitButton");
                });

                Assert.Empty(messages);
                // Only 2 of the 100 widgets leave A-01.
                Assert.Equal(98, program.OnHand(1, 1));
                Assert.Equal(new DateTime(2027, 3, 15, 16, 30, 0), program.Server.Query("SELECT due_date FROM checkouts WHERE item_id = 1 AND customer_id = 2")[0].Date("due_date"));
            }
        }

        [Fact]
        public void ABatchOfTwoRowsWithADrawnSignatureGoesInOneCall()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                RequireSignature();
                StringWriter log = new StringWriter();
                program.Server.Log = log;
                List<string> messages = Run(new CheckOutForm(), form =>
                {
                    Enter(form, "AssigneeEdit", "CUST-001");
                    Enter(form, "ItemEdit", "WIDGET-100");
                    Enter(form, "LocationEdit", "A-01");
                    Enter(form, "QuantityEdit", "3");
                    Enter(form, "ItemEdit", "BOLT-700");
                    // The second item starts a new row after the first is added, and the five
                    // fields must still lie one below the other.
                    AssertOneRowEach(form, "AssigneeEdit", "ItemEdit", "SiteEdit", "LocationEdit", "QuantityEdit");
                    Enter(form, "LocationEdit", "A-02");
                    Enter(form, "QuantityEdit", "5");
                    // This list keeps rows in entry order: 3 widgets, then 5 bolts.
                    Assert.Equal(new[] { "3", "5" }, Quantities(form));
                    TestSupport.WhenShown<SignatureCapture>(Sign, () => TestSupport.Click(form, "CommitButton_Click"));
                    Assert.Empty(TestSupport.Field<ListView>(form, "ItemListView").Items);
                });

                Assert.Empty(messages);
                Assert.Equal(97, program.OnHand(1, 1));
                // Widgets at A-01 are 100 - 3 = 97; bolts at A-02 are 200 - 5 = 195.
                Assert.Equal(195, program.OnHand(7, 2));
                // A single log line with the check-out call shows both rows went in one request.
                // Both 351 rows then share one stored signature.
                Assert.Single(log.ToString().Split('\n'), line => line.Contains("check-out-add-transaction"));
                var rows = program.Server.Query("SELECT item_id, signature_id FROM trans WHERE trans_type = 351 ORDER BY item_id");
                Assert.Equal(2, rows.Count);
                Assert.True(rows[0].Int("signature_id") > 0);
                Assert.Equal(rows[0].Int("signature_id"), rows[1].Int("signature_id"));
                Assert.NotEmpty((byte[])program.Server.Query("SELECT signature FROM signature WHERE signature_id = @p0", rows[0].Int("signature_id"))[0]["signature"]);
            }
        }

        [Fact]
        public void AnUnknownCustomerIsRefused()
        {
            using (new LoggedOnProgram())
            {
                List<string> messages = Run(new CheckOutForm { Quick = true }, form => Enter(form, "AssigneeEdit", "CUST-999"));

                Assert.Equal(new[] { "Customer is not valid." }, messages.Distinct());   // shown again each time the field is left
            }
        }

        [Fact]
        public void CheckingOutMoreThanIsOnHandIsRefused()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = Run(new CheckOutForm { Quick = true }, form =>
                {
                    Enter(form, "AssigneeEdit", "CUST-001");
                    Enter(form, "ItemEdit", "WIDGET-100");
                    Enter(form, "LocationEdit", "A-01");
                    // 101 is one more than the 100 at A-01. It is refused with a single message,
                    // and no checkouts row is written.
                    Enter(form, "QuantityEdit", "101");
                });

                Assert.Equal(new[] { "Not enough quantity on hand at this location." }, messages);
                Assert.Equal(100, program.OnHand(1, 1));
                Assert.Empty(program.Server.Query("SELECT * FROM checkouts"));
            }
        }

        [Fact]
        public void ASitePickedFromTheLookUpAfterAnUnknownItemIsTakenAndTheScreenCarriesOn()
        {
            using (new LoggedOnProgram())
            {
                string sSite = null;
                List<string> messages = Run(new CheckOutForm { Quick = true }, form =>
                {
                    // An unknown item number gives the first message, Item not found.
                    Enter(form, "ItemEdit", "NOPE-1");
                    TestSupport.WhenShown<SearchForm>(search =>
                    {
                        ListView list = TestSupport.Field<ListView>(search, "SearchListView");
                        // The site row is chosen by its text, not by its position in the list.
                        list.Items[TestSupport.Rows(list).IndexOf("Main Warehouse")].Selected = true;
                        TestSupport.Click(search, "OKButton_Click");
                    }, () => TestSupport.Click(form, "SiteInfoLabel_Click"));
                    // Read before the next Enter, to show the site chosen in the look-up is
                    // already in the field.
                    sSite = TestSupport.Field<TextBox>(form, "SiteEdit").Text;
                    Enter(form, "ItemEdit", "WIDGET-100");   // closing validates the site again, with the item
                });

                Assert.Equal("Main Warehouse", sSite);
                Assert.Equal("Item not found.", messages[0]);
            }
        }

        /// <summary>
        /// Opens the screen as the main menu does, runs act on it while it is shown, then closes it; returns the
        /// texts of the message boxes shown meanwhile.
        /// </summary>
        internal static List<string> Run<T>(T screen, Action<T> act) where T : Form
        {
            // CloseMessageBoxes wraps the whole showing, so the list includes boxes raised on
            // closing as well as those raised by act. Callers use Distinct where the same box is
            // shown again on close.
            return TestSupport.CloseMessageBoxes(() => TestSupport.WhenShown<T>(form =>
            {
                act(form);
                TestSupport.Click(form, "CloseButton_Click");
            }, () => screen.ShowDialog()));
        }

        /// <summary>Types a value into a field and presses Enter, as a scan does.</summary>
        internal static void Enter(Form form, string sField, string sValue)
        {
            TextBox box = TestSupport.Field<TextBox>(form, sField);
            // The field is focused before the key is sent, as it would be while a scan arrives.
            box.Focus();
            box.Text = sValue;
            // The field is passed as sender, so ProcessKeyPress handles the Enter for that field.
            // In these tests that moves on, adds a row or commits, depending on the field and
            // mode.
            TestSupport.Call(form, "ProcessKeyPress", box, new KeyPressEventArgs('\r'));
        }

        /// <summary>Asserts that the fields lie each on its own row, one below the other in the order given.</summary>
        internal static void AssertOneRowEach(Form form, params string[] fields)
        {
            List<int> tops = fields.Select(sField => TestSupport.Field<Control>(form, sField).Top).ToList();
            // The tops are compared with their own distinct values sorted, which fails if two
            // fields share a top or are out of order. For example, tops 10, 40, 70 pass, while 10,
            // 10, 40 or 40, 10, 70 fail.
            Assert.Equal(tops.Distinct().OrderBy(nTop => nTop), tops);
        }

        /// <summary>The quantities of the pending rows in the screen's list (its last column).</summary>
        internal static List<string> Quantities(Form form)
        {
            // The last column is parsed as a decimal with the current culture and written back
            // with at most two decimals, so 3.00 becomes 3 and 2.50 becomes 2.5.
            return TestSupport.Field<ListView>(form, "ItemListView").Items.Cast<ListViewItem>().Select(row => decimal.Parse(row.SubItems[row.SubItems.Count - 1].Text).ToString("0.##")).ToList();
        }

        /// <summary>Taps a button of the screen.</summary>
        internal static void Press(Form form, string sButton)
        {
            // The control's own OnClick is called rather than a named handler, so whatever handler
            // is attached to Click runs.
            TestSupport.Call(TestSupport.Field<Control>(form, sButton), "OnClick", EventArgs.Empty);
        }

        /// <summary>The tenant asks for the signer's signature on every batch (parms.require_signature).</summary>
        internal static void RequireSignature()
        {
            // Writes through the program's local connection WtPpcUtility.cn and sets
            // require_signature on every parms row. The tests call it before opening the screen.
            using (var command = WtPpcUtility.cn.CreateCommand())
            {
                command.CommandText = "UPDATE parms SET require_signature = 'yes'";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Draws a stroke on the signature pad with the mouse, then presses OK.</summary>
        internal static void Sign(SignatureCapture capture)
        {
            Control pad = capture.Controls["SignaturePanel"];
            // Left button down at (20, 40), moved to (120, 90) and released at (200, 60), making
            // one stroke on the pad for the stored signature.
            TestSupport.Call(pad, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 40, 0));
            TestSupport.Call(pad, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 120, 90, 0));
            TestSupport.Call(pad, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 200, 60, 0));
            // OK closes the capture with the drawing, after which the commit's assertions find the
            // signature stored on the server.
            TestSupport.Click(capture, "OKButton_Click");
        }
    }
}
