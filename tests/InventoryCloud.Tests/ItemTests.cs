using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Pelmevia.Generated;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Inventory;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// New item and edit item: ItemForm opened from the main menu's Item entries and driven through its fields and
    /// its OK handler against the server stand-in, the program logged on as admin. The seed has two custom fields
    /// on items, Color (a pick list) and Shelf (a required text); WIDGET-100 (item 1) is Red on shelf S-12.
    /// </summary>
    public class ItemTests
    {
        [Fact]
        public void NewItemCreatesTheItemOnTheServerWhereTheItemSearchFindsItAndTheFormClears()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = null;
                string sItemAfterOK = null;
                Open(WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_NEW_ITEM_INVENTORY, form =>
                {
                    // Checking lot tracking is what stores trackby type 1002 on the server,
                    // asserted below.
                    TestSupport.Field<CheckBox>(form, "ItemLot").Checked = true;
                    messages = NewItem(form, "SCREW-900", "0.25", "Box", "S-7");
                    // This is read after OK. An empty item number shows that a new item leaves the
                    // form open and cleared for the next one.
                    sItemAfterOK = TestSupport.Field<TextBox>(form, "ItemEdit").Text;
                });

                Assert.Empty(messages);
                Assert.Equal("", sItemAfterOK);
                var item = program.Server.Query("SELECT * FROM item WHERE item_number = 'SCREW-900'").Single();
                Assert.Equal("Screw, 3 mm", item.Text("item_description"));
                Assert.Equal(0.25, item.Double("item_cost"));
                // Typing "Box" as the stocking unit resolves to unit of measure 2 in the seed.
                Assert.Equal(2, item.Int("base_uom_id"));
                Assert.Equal(new[] { 1002 }, program.Server.Query("SELECT trackby_type_id FROM item_trackby_type WHERE item_id = @p0", item.Int("item_id")).Select(row => row.Int("trackby_type_id")));
                // Shelf is custom field 2 in the seed. Its value is stored against the new item's
                // id.
                Assert.Equal("S-7", program.Server.Query("SELECT DCF_text_value FROM DCF_value WHERE DCF_id = 2 AND DCF_value_association_id = @p0", item.Int("item_id")).Single().Text("DCF_text_value"));

                // A separate search form must find the new item by part of its number, not just
                // the item form that made it.
                SearchForm search = new SearchForm("", WtObjectType.Item, WtFormType.Move);
                List<string> found = null;
                TestSupport.WhenShown<SearchForm>(form => found = FindItem(form, "SCREW"), () => search.ShowDialog());
                Assert.Equal(new[] { "SCREW-900" }, found);
            }
        }

        [Fact]
        public void EditItemLoadsTheChosenItemSavesAChangedDescriptionAndCloses()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> loaded = null;
                List<string> messages = null;
                // This starts as true so the assertion fails if the form was never shown.
                bool bOpenAfterOK = true;
                Open(WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_EDIT_ITEM_INVENTORY, form =>
                {
                    // These are read before anything is typed, so they hold what was loaded for
                    // item 1.
                    loaded = new[] { "ItemEdit", "ItemDesc", "StockingUnit" }.Select(sField => TestSupport.Field<TextBox>(form, sField).Text).ToList();
                    loaded.Add(CustomField(form, "Shelf").Text);
                    messages = TestSupport.CloseMessageBoxes(() =>
                    {
                        Type(form, "ItemDesc", "Widget, blue");
                        TestSupport.Click(form, "OKButton_Click");
                    });
                    // A successful edit closes the form itself, so Open does not need to close it.
                    bOpenAfterOK = form.Visible;
                }, "WIDGET-100");

                Assert.Equal(new[] { "WIDGET-100", "Widget", "Each", "S-12" }, loaded);
                Assert.Empty(messages);
                Assert.False(bOpenAfterOK);
                var item = program.Server.Query("SELECT * FROM item WHERE item_id = 1").Single();
                Assert.Equal("Widget, blue", item.Text("item_description"));
                // The cost stays 2.5, and both custom values are kept, so saving a changed
                // description must leave the other fields as they were.
                Assert.Equal(2.5, item.Double("item_cost"));
                // Ordered by DCF_id, so Color comes first, then Shelf.
                Assert.Equal(new[] { "Red", "S-12" }, program.Server.Query("SELECT DCF_text_value FROM DCF_value WHERE DCF_value_association_id = 1 ORDER BY DCF_id").Select(row => row.Text("DCF_text_value")));
            }
        }

        [Fact]
        public void EditItemSwitchedToAnotherItemNumberRefusesAnUnknownOneThenLoadsAndSavesTheOneTyped()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> unknown = null;
                List<string> loaded = null;
                List<string> messages = null;
                Open(WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_EDIT_ITEM_INVENTORY, form =>
                {
                    // Leaving ItemEdit with an unknown number must show exactly one message, and
                    // the form keeps working on the next number typed.
                    unknown = TestSupport.CloseMessageBoxes(() => Type(form, "ItemEdit", "NOPE-1"));
                    messages = TestSupport.CloseMessageBoxes(() =>
                    {
                        Type(form, "ItemEdit", "PAINT-300");
                        loaded = new[] { "ItemEdit", "ItemDesc", "StockingUnit" }.Select(sField => TestSupport.Field<TextBox>(form, sField).Text).ToList();
                        loaded.Add(CustomField(form, "Shelf").Text);
                        Type(form, "ItemDesc", "Paint, 5 gallons");
                        TestSupport.Click(form, "OKButton_Click");
                    });
                }, "WIDGET-100");

                Assert.Equal(new[] { "Invalid item number." }, unknown.Select(sMessage => sMessage.Trim()));
                Assert.Equal(new[] { "PAINT-300", "Paint, 1 gallon (lots)", "Each", "S-30" }, loaded);
                Assert.Empty(messages);
                // Item 1 keeps its description, so the save went to item 3, the item switched to,
                // and not to the one first chosen.
                Assert.Equal(new[] { "Widget", "Paint, 5 gallons" }, program.Server.Query("SELECT item_description FROM item WHERE item_id IN (1, 3) ORDER BY item_id").Select(row => row.Text("item_description")));
            }
        }

        [Fact]
        public void ARequiredCustomFieldLeftEmptyIsRefused()
        {
            // The empty fourth argument is Shelf, the required custom field.
            Assert.Equal(new[] { "A required custom field does not have a value." }, RefusedNewItem("SCREW-900", "0.25", "Each", ""));
        }

        [Fact]
        public void AnItemNumberOnTheDeviceOrOnlyOnTheServerIsRefused()
        {
            // WIDGET-100 is in the data downloaded at log-on, so the device refuses it with its
            // own message.
            Assert.Equal(new[] { "An item with the same item number already exists! Please enter a different item number and try again" }, RefusedNewItem("WIDGET-100", "0.25", "Each", "S-7"));
            // WIDGET-900 is created only after log-on, so the device does not know it and the
            // refusal comes from the server's message.
            Assert.Equal(new[] { "Item number already exists." }, RefusedNewItem("WIDGET-900", "0.25", "Each", "S-7", "WIDGET-900"));
        }

        [Fact]
        public void ACostThatIsNotANumberIsRefused()
        {
            Assert.Equal(new[] { "* Cost Invalid. Valid value can only be a number" }, RefusedNewItem("SCREW-900", "a quarter", "Each", "S-7"));
        }

        [Fact]
        public void AMissingStockingUnitIsRefused()
        {
            Assert.Equal(new[] { "UOM is required." }, RefusedNewItem("SCREW-900", "0.25", "", "S-7"));
        }

        /// <summary>
        /// Fills in a new item as a user does (sOnServerOnly is first created on the server, after log-on) and
        /// presses OK; returns the messages shown (trimmed) once it is certain no item was created.
        /// </summary>
        static List<string> RefusedNewItem(string sItem, string sCost, string sStockingUnit, string sShelf, string sOnServerOnly = null)
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                if (sOnServerOnly != null)
                {
                    // The item number is sent as AssetTag. It is created after log-on so the
                    // device's copy of the data never has it.
                    new PublicItemsApi(MobileApi.ApiClient).PublicItemsCreateItem(new ItemModel { AssetTag = sOnServerOnly });
                }
                List<string> messages = null;
                Open(WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_NEW_ITEM_INVENTORY, form => messages = NewItem(form, sItem, sCost, sStockingUnit, sShelf));

                // The query goes by description, so it catches a created item whatever number was
                // tried.
                Assert.Empty(program.Server.Query("SELECT item_id FROM item WHERE item_description = 'Screw, 3 mm'"));
                // Messages are trimmed so the callers compare only the words.
                return messages.Select(sMessage => sMessage.Trim()).ToList();
            }
        }

        /// <summary>
        /// Opens an Item entry of the main menu as a tap does, choosing sChosenItem on the item search that Edit Item
        /// shows first; runs whileShown on the ItemForm, then closes it unless it closed itself.
        /// </summary>
        static void Open(string sEntry, Action<ItemForm> whileShown, string sChosenItem = null)
        {
            MainForm main = new MainForm();
            TestSupport.Call(main, "BuildMenu");
            ExpandableMenu menu = TestSupport.Field<ExpandableMenu>(main, "MainMenuList");
            // The index is counted among the visible entries, the same way SelectedIndex counts
            // them.
            int nEntry = TestSupport.Field<List<ExpandableMenuBaseItem>>(menu, "m_listVisibleItems").FindIndex(entry => entry.Text == sEntry);
            // Setting SelectedIndex is what a tap does, and it opens the entry's form.
            Action tap = () => menu.SelectedIndex = nEntry;
            TestSupport.WhenShown<ItemForm>(form =>
            {
                whileShown(form);
                if (form.Visible)
                {
                    TestSupport.Click(form, "CloseButton_Click");
                }
            }, sChosenItem == null ? tap : () => TestSupport.WhenShown<SearchForm>(form => FindItem(form, sChosenItem), tap));
        }

        /// <summary>Searches the item search screen for sText (search by: All), chooses the first row and returns the rows.</summary>
        static List<string> FindItem(SearchForm form, string sText)
        {
            // Index 2 is the search-by choice All.
            TestSupport.Field<ComboBox>(form, "comboBoxSearchItem").SelectedIndex = 2;
            TestSupport.Field<TextBox>(form, "FindEdit").Text = sText;
            TestSupport.Click(form, "FindButton_Click");
            ListView list = TestSupport.Field<ListView>(form, "SearchListView");
            // OK takes the selected row, so the first row must be selected before OK is clicked.
            list.Items[0].Selected = true;
            TestSupport.Click(form, "OKButton_Click");
            return TestSupport.Rows(list);
        }

        /// <summary>
        /// A new item "Screw, 3 mm" as a user enters it: each field typed and left, the Shelf custom field too, then
        /// OK. Returns the texts of the message boxes shown.
        /// </summary>
        static List<string> NewItem(ItemForm form, string sItem, string sCost, string sStockingUnit, string sShelf)
        {
            return TestSupport.CloseMessageBoxes(() =>
            {
                Type(form, "ItemEdit", sItem);
                Type(form, "ItemDesc", "Screw, 3 mm");
                Type(form, "ItemCost", sCost);
                Type(form, "StockingUnit", sStockingUnit);
                TextBox shelf = CustomField(form, "Shelf");
                shelf.Text = sShelf;
                // Setting Text raises no Validating event. The custom field boxes share this
                // handler, so it is called as leaving the box would call it.
                TestSupport.Call(form, "DynamicText_Validating", shelf, new CancelEventArgs());
                TestSupport.Click(form, "OKButton_Click");
            });
        }

        /// <summary>The text box of the custom field with the label sLabel.</summary>
        static TextBox CustomField(ItemForm form, string sLabel)
        {
            // Each box's Tag holds the WtDCF it was built for. Single fails if no label or more
            // than one label matches.
            return TestSupport.Field<TabPage>(form, "tpDynamicField").Controls.OfType<TextBox>().Single(box => ((WtDCF)box.Tag).DCFLabel == sLabel);
        }

        /// <summary>Types a value into a field and leaves it (its Validating handler, for the fields that have one).</summary>
        static void Type(ItemForm form, string sField, string sText)
        {
            TextBox edit = TestSupport.Field<TextBox>(form, sField);
            edit.Text = sText;
            // Only these two fields have a Validating handler here. Setting Text alone does not
            // run it.
            if (sField == "ItemEdit" || sField == "StockingUnit")
            {
                TestSupport.Call(form, sField + "_Validating", edit, new CancelEventArgs());
            }
        }
    }
}
