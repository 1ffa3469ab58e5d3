/*
 * Builds the seeded assembly through BuildForm inside a LoggedOnProgram. It then checks the
 * server's on-hand figures, trans rows and the bill of materials marks. Each test shows the form
 * through TestSupport.WhenShown, fills it through FillIn and Enter, and presses OK and Close
 * through their click handlers. Enter calls each field's _Validating handler by name. The
 * constants hold the ids that OnHand and the SQL queries take for the items and locations named in
 * the field texts.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Pelmevia.Mobile.PPC.Inventory;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Build: BuildForm building the seeded assembly ASSY-600 (4 x WIDGET-100 + 2 x BOLT-700) against the server
    /// stand-in, the program logged on as admin.
    /// </summary>
    public class BuildTests
    {
        /// <summary>
        /// Item ids used by OnHand and the queries: 1 is WIDGET-100, 6 is ASSY-600 and 7 is
        /// BOLT-700. The location ids are 1 for A-01 and 2 for A-02.
        /// </summary>
        const int Widget = 1;
        const int Assembly = 6;
        const int Bolt = 7;
        const int A01 = 1;
        const int A02 = 2;

        [Fact]
        public void BuildingTwoAssembliesTakesTheirComponentsAtTheLocationAndAddsThemThere()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = null;
                string sItemAfter = null;
                int nLocationTop = 0, nLocationTopAfter = 0;
                TestSupport.WhenShown<BuildForm>(form =>
                {
                    // The location field's top is taken before building, so the layout after OK
                    // can be compared with it.
                    nLocationTop = TestSupport.Field<TextBox>(form, "LocationEdit").Top;
                    FillIn(form, "ASSY-600", "A-01", "2");
                    messages = TestSupport.CloseMessageBoxes(() => TestSupport.Click(form, "OKButton_Click"));
                    sItemAfter = TestSupport.Field<TextBox>(form, "ItemEdit").Text;
                    nLocationTopAfter = TestSupport.Field<TextBox>(form, "LocationEdit").Top;
                    TestSupport.Click(form, "CloseButton_Click");
                }, () => new BuildForm().ShowDialog());

                Assert.Empty(messages);
                Assert.Equal("", sItemAfter);
                Assert.Equal(nLocationTop, nLocationTopAfter);   // the fields are laid out again from the location on, in place
                // Two assemblies need 4 x 2 = 8 widgets and 2 x 2 = 4 bolts. That leaves 92
                // widgets and 496 bolts at A-01, and the 5 seeded assemblies become 7.
                Assert.Equal(100 - 4 * 2, program.OnHand(Widget, A01));
                Assert.Equal(500 - 2 * 2, program.OnHand(Bolt, A01));
                Assert.Equal(5 + 2, program.OnHand(Assembly, A01));
                // Rows are ordered by type, then item. First comes one 700 row adding the 2
                // assemblies (item 6), then 750 rows taking 8 widgets (item 1) and 4 bolts (item
                // 7).
                Assert.Equal(new[] { "700 6 2", "750 1 8", "750 7 4" }, program.Server.Query("SELECT trans_type, item_id, trans_qty FROM trans WHERE location_id = @p0 ORDER BY trans_type, item_id", A01)
                    .Select(row => row.Int("trans_type") + " " + row.Int("item_id") + " " + row.Double("trans_qty")));
            }
        }

        [Fact]
        public void WithAComponentShortTheBuildIsRefusedAndTheBillOfMaterialsMarksItWithTheServersMessage()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = null;
                List<string> marks = null;
                List<object> notes = null;
                TestSupport.WhenShown<BuildForm>(form =>
                {
                    // A-02 holds 200 bolts and no widgets.
                    FillIn(form, "ASSY-600", "A-02", "2");
                    // OK fails because 8 widgets are needed at A-02 and none are there. The single
                    // box shown points the user to the bill of materials.
                    messages = TestSupport.CloseMessageBoxes(() => TestSupport.Click(form, "OKButton_Click"));
                    TestSupport.WhenShown<BillOfMaterials>(bom =>
                    {
                        ListView list = TestSupport.Field<ListView>(bom, "BOMListView");
                        // Each row is its first-column mark, "!" for the short component and empty
                        // for the other, followed by the item number from the second column.
                        marks = list.Items.Cast<ListViewItem>().Select(item => item.Text + " " + item.SubItems[1].Text).ToList();
                        // Each row's Tag carries the server's message for that component, and is
                        // null where the component had enough.
                        notes = list.Items.Cast<ListViewItem>().Select(item => item.Tag).ToList();
                        TestSupport.Click(bom, "CloseButton_Click");
                    }, () => TestSupport.Click(form, "BoMInfo_Click"));
                    TestSupport.Click(form, "CloseButton_Click");
                }, () => new BuildForm().ShowDialog());

                Assert.Equal(new[] { "There were errors during auto-build. Please check the BOM list for details" }, messages);
                Assert.Equal(new[] { "! WIDGET-100", " BOLT-700" }, marks);
                Assert.Equal(new object[] { "Not enough WIDGET-100 at this location: 8 needed, 0 on hand.", null }, notes);
                // Nothing is written when any component is short: the 200 bolts stay, no assembly
                // appears, and trans has no rows at all.
                Assert.Equal(200, program.OnHand(Bolt, A02));
                Assert.Equal(0, program.OnHand(Assembly, A02));
                Assert.Empty(program.Server.Query("SELECT id FROM trans"));
            }
        }

        [Fact]
        public void AnItemThatIsNotAnAssemblyIsNotAllowed()
        {
            using (new LoggedOnProgram())
            {
                List<string> messages = null;
                TestSupport.WhenShown<BuildForm>(form =>
                {
                    // WIDGET-100 is not an assembly, so leaving the item field is refused with the
                    // message asserted below.
                    messages = TestSupport.CloseMessageBoxes(() => Enter(form, "ItemEdit", "WIDGET-100"));
                    // Closing validates the fields again, the item with them.
                    TestSupport.CloseMessageBoxes(() => TestSupport.Click(form, "CloseButton_Click"));
                }, () => new BuildForm().ShowDialog());

                Assert.Equal(new[] { "Inventory item is not allowed. Please enter a valid item and try again." }, messages);
            }
        }

        /// <summary>Types the item, the location on the default site (Main Warehouse) and the quantity, as a user does.</summary>
        static void FillIn(BuildForm form, string sItem, string sLocation, string sQuantity)
        {
            Enter(form, "ItemEdit", sItem);
            Enter(form, "LocationEdit", sLocation);
            Enter(form, "QuantityEdit", sQuantity);
        }

        /// <summary>Types a value into one of the form's fields and leaves it (its Validating handler).</summary>
        static void Enter(BuildForm form, string sEdit, string sText)
        {
            TextBox edit = TestSupport.Field<TextBox>(form, sEdit);
            edit.Text = sText;
            // Cancel is not read; a refused field shows only through the message boxes the caller
            // collects.
            TestSupport.Call(form, sEdit + "_Validating", edit, new CancelEventArgs());
        }
    }
}
