using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Pelmevia.Mobile.PPC.Inventory;
using Pelmevia.Mobile.Resources;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Add inventory, driven through AddForm against the server stand-in, the program logged on as admin. The site
    /// field starts with the default site, Main Warehouse.
    /// </summary>
    public class AddTests
    {
        [Fact]
        public void AddingAPlainItemRaisesTheServersQuantityAtTheLocationAndWritesAnAddRow()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = null;
                string sItemAfter = null;
                RunAddForm(form =>
                {
                    messages = TestSupport.CloseMessageBoxes(() =>
                    {
                        Enter(form, "ItemEdit", "WIDGET-100");
                        Enter(form, "LocationEdit", "A-02");
                        Enter(form, "QuantityEdit", "5");
                        TestSupport.Click(form, "OKButton_Click");
                    });
                    sItemAfter = TestSupport.Field<TextBox>(form, "ItemEdit").Text;
                });

                Assert.Empty(messages);
                // After an accepted add, the item field is expected back at empty.
                Assert.Equal("", sItemAfter);
                // Item 1 is WIDGET-100 and location 2 is A-02 in the data these tests rely on.
                Assert.Equal(5, program.OnHand(1, 2));
                // The 100 at location 1 is untouched, so the add raised stock at A-02 without
                // moving any from elsewhere.
                Assert.Equal(100, program.OnHand(1, 1));
                var rows = program.Server.Query("SELECT trans_type, trans_qty, trans_cost FROM trans WHERE item_id = 1 AND location_id = 2");
                Assert.Single(rows);
                // Type 100 is the Add transaction row.
                Assert.Equal(100, rows[0].Int("trans_type"));
                Assert.Equal(5, rows[0].Double("trans_qty"));
                // No cost is typed on the screen, so 2.5 comes from the item's data on the server.
                Assert.Equal(2.5, rows[0].Double("trans_cost"));
            }
        }

        [Fact]
        public void ASerialNumberIsAddedOnceAndAddingItAgainIsRefusedWithTheServersMessage()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> first = null;
                List<string> second = null;
                RunAddForm(form =>
                {
                    // The same serial is added twice in one showing of the form, so the second
                    // attempt meets the serial the first one created.
                    first = AddSerialNumber(form, "DRL-00009");
                    second = AddSerialNumber(form, "DRL-00009");
                });

                Assert.Empty(first);
                Assert.Equal(new[] { "Serial number already exists." }, second);
                // Item 2 (DRILL-200) at location 3 (RECEIVING) holds only the first add.
                Assert.Equal(1, program.OnHand(2, 3));
                // Exactly one Add row carries this serial: the refused attempt wrote no
                // transaction.
                Assert.Equal(1, program.Server.Query("SELECT COUNT(*) AS n FROM trans tr JOIN trackbys t ON t.trackby_id = tr.trackby_id WHERE t.trackby_value = 'DRL-00009' AND tr.trans_type = 100")[0].Int("n"));
            }
        }

        [Fact]
        public void ALotTrackedItemWithoutALotIsRefusedWithTheScreensMessage()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = null;
                RunAddForm(form =>
                {
                    messages = TestSupport.CloseMessageBoxes(() =>
                    {
                        Enter(form, "ItemEdit", "PAINT-300");
                        Enter(form, "LocationEdit", "A-02");
                        Enter(form, "QuantityEdit", "5");
                        TestSupport.Click(form, "OKButton_Click");
                    });
                });

                // This refusal is the screen's own language string, not a server message.
                Assert.Equal(new[] { WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_NOTVALID }, messages);
                Assert.Equal(0, program.OnHand(3, 2));
            }
        }

        [Fact]
        public void ANewSupplierTypedInTheSupplierFieldIsCreatedOnTheServerAndUsed()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = null;
                RunAddForm(form =>
                {
                    messages = TestSupport.CloseMessageBoxes(() =>
                    {
                        Enter(form, "ItemEdit", "WIDGET-100");
                        Enter(form, "LocationEdit", "A-02");
                        // Set without Enter, so SupplierEdit's Validating handler is never run in
                        // this test.
                        TestSupport.Field<TextBox>(form, "SupplierEdit").Text = "SUP-900";
                        Enter(form, "QuantityEdit", "5");
                        TestSupport.Click(form, "OKButton_Click");
                    });
                });

                // The screen asks first; closing the question as its first button (Yes) creates the supplier.
                Assert.Single(messages);
                // The question names the supplier number typed.
                Assert.Contains("SUP-900", messages[0]);
                var suppliers = program.Server.Query("SELECT supplier_id FROM suppliers WHERE supplier_number = 'SUP-900'");
                Assert.Single(suppliers);
                // The Add row written for WIDGET-100 at A-02 points at the supplier just created.
                Assert.Equal(suppliers[0].Int("supplier_id"), program.Server.Query("SELECT supplier_id FROM trans WHERE item_id = 1 AND location_id = 2")[0].Int("supplier_id"));
                Assert.Equal(5, program.OnHand(1, 2));
            }
        }

        /// <summary>Opens AddForm as MainForm does, runs whileShown on it, then closes it.</summary>
        static void RunAddForm(System.Action<AddForm> whileShown)
        {
            AddForm add = new AddForm();
            // add.ShowDialog is passed as the action that shows the form; the callback works on
            // the form while the modal dialog is up, and then presses Close.
            TestSupport.WhenShown<AddForm>(form =>
            {
                whileShown(form);
                TestSupport.Click(form, "CloseButton_Click");
            }, () => add.ShowDialog());
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            add.Dispose();
        }

        /// <summary>Adds DRILL-200 with a serial number at RECEIVING (its quantity is 1 already); the messages shown.</summary>
        static List<string> AddSerialNumber(AddForm form, string sSerialNumber)
        {
            return TestSupport.CloseMessageBoxes(() =>
            {
                Enter(form, "ItemEdit", "DRILL-200");
                Enter(form, "LocationEdit", "RECEIVING");
                Enter(form, "SerialNumberEdit", sSerialNumber);
                TestSupport.Click(form, "OKButton_Click");
            });
        }

        /// <summary>Types text into one of the screen's fields and leaves it, as a user does (its Validating handler).</summary>
        static void Enter(AddForm form, string sField, string sText)
        {
            TextBox field = TestSupport.Field<TextBox>(form, sField);
            field.Text = sText;
            // The field itself is passed as the sender. Whether the handler sets Cancel is never
            // checked, so the test's next step runs either way.
            TestSupport.Call(form, sField + "_Validating", field, new CancelEventArgs());
        }
    }
}
