using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.PPC.Inventory;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Pick and ship: ShipForm driven through the order and item searches it opens as it loads, its fields and its OK
    /// handler against the server stand-in, the program logged on as admin. SO-2001 (order 2) asks for 10 WIDGET-100
    /// (line 4), 5 GLUE-400 and 1 DRILL-200; SO-2002 (order 3) for one KIT-500 (line 7), made of 2 WIDGET-100 (line 8)
    /// and 1 BOLT-700 (line 9). WIDGET-100 (item 1) has 100 at A-01 (location 1) and 25 at N-01 (location 4),
    /// BOLT-700 (item 7) 500 at A-01.
    /// </summary>
    public class ShipTests
    {
        [Fact]
        public void PickingOneOfALineFromALocationLowersTheServersStockThereAndRaisesTheLine()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> orders = null, items = null, messages = null;
                string sItemAfter = null;
                Drive(() => new ShipForm().ShowDialog(),
                    On<SearchForm>(search => orders = Choose(search, "SO-2001", "SO-2001")),
                    On<SearchForm>(search => items = Choose(search, null, "WIDGET-100")),
                    On<ShipForm>(form =>
                    {
                        messages = TestSupport.CloseMessageBoxes(() => Pick(form, null, "Main Warehouse", "A-01", "1"));
                        sItemAfter = TestSupport.Field<TextBox>(form, "ItemEdit").Text;
                        TestSupport.Click(form, "CloseButton_Click");
                    }));

                // Finding "SO-2001" lists only that order, and choosing it opens the item search
                // on its lines.
                Assert.Equal(new[] { "SO-2001" }, orders);
                // All three items of SO-2001 are listed, in this order, which is the order Choose
                // looks them up by.
                Assert.Equal(new[] { "DRILL-200", "GLUE-400", "WIDGET-100" }, items);
                Assert.Empty(messages);
                // A pick that goes through clears the item field for the next pick.
                Assert.Equal("", sItemAfter);
                Assert.Equal(99, program.OnHand(1, 1));
                Assert.Equal(new[] { 1d, 0d, 0d }, PickedOnServer(program, 2));
                Assert.Equal(new[] { "163 1 1 1" }, TransRows(program));
            }
        }

        [Fact]
        public void SummaryListsThePicksAndUnpickingOnePutsItsQuantityBackAndLowersTheLine()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = null, listed = null;
                int nLeft = -1;
                decimal dLocalPicked = -1;
                Drive(() => new ShipForm().ShowDialog(),
                    On<SearchForm>(search => Choose(search, "SO-2001", "SO-2001")),
                    On<SearchForm>(search => Choose(search, null, "WIDGET-100")),
                    On<ShipForm>(form =>
                    {
                        messages = TestSupport.CloseMessageBoxes(() =>
                        {
                            Pick(form, null, "Main Warehouse", "A-01", "1");
                            Pick(form, "WIDGET-100", "North Store", "N-01", "2");
                        });
                        TestSupport.WhenShown<ShipSummary>(summary =>
                        {
                            ListView list = TestSupport.Field<ListView>(summary, "ItemListView");
                            listed = list.Items.Cast<ListViewItem>().Select(row => row.Text + " " + row.SubItems[1].Text).ToList();
                            list.Items[0].Selected = true;
                            list.Items[0].Focused = true;
                            messages.AddRange(TestSupport.CloseMessageBoxes(() => TestSupport.Click(summary, "UnpickButton_Click")));
                            nLeft = list.Items.Count;
                            TestSupport.Click(summary, "CloseButton_Click");
                        }, () => TestSupport.Click(form, "SummaryButton_Click"));
                        // Read while ShipForm is still open, because the device's order copy is
                        // only meant to hold while the screen is open.
                        dLocalPicked = PickedOnDevice(4);
                        TestSupport.Click(form, "CloseButton_Click");
                    }));

                Assert.Empty(messages);
                Assert.Equal(new[] { "SO-2001 WIDGET-100", "SO-2001 WIDGET-100" }, listed);
                // Only the N-01 pick is left after the unpick.
                Assert.Equal(1, nLeft);
                Assert.Equal(100, program.OnHand(1, 1));
                Assert.Equal(23, program.OnHand(1, 4));
                Assert.Equal(new[] { 2d, 0d, 0d }, PickedOnServer(program, 2));
                // The unpick is written as its own row with a negative quantity; the earlier rows
                // are not removed.
                Assert.Equal(new[] { "163 1 1 1", "163 1 4 2", "163 1 1 -1" }, TransRows(program));
                Assert.Equal(2m, dLocalPicked);
            }
        }

        [Fact]
        public void TheOrderItemSearchFindsAnItemOnTheOrderByItsSerialNumber()
        {
            using (new LoggedOnProgram())
            {
                List<string> items = null;
                Drive(() => new ShipForm().ShowDialog(),
                    On<SearchForm>(search => Choose(search, "SO-2001", "SO-2001")),
                    On<SearchForm>(search =>
                    {
                        // The All search type also matches serial numbers, so "DRL-00002" finds
                        // the DRILL-200 line.
                        TestSupport.Field<ComboBox>(search, "comboBoxSearchItem").SelectedIndex = (int)SearchForm.ItemSearchTypeEnum.All;
                        TestSupport.Field<TextBox>(search, "FindEdit").Text = "DRL-00002";
                        TestSupport.Click(search, "FindButton_Click");
                        items = TestSupport.Rows(TestSupport.Field<ListView>(search, "SearchListView"));
                        TestSupport.Click(search, "CancelButton_Click");
                    }),
                    On<ShipForm>(form => TestSupport.CloseMessageBoxes(() => TestSupport.Click(form, "CloseButton_Click"))));

                Assert.Equal(new[] { "DRILL-200" }, items);
            }
        }

        [Fact]
        public void AnItemNotOnTheOrderIsRefused()
        {
            using (new LoggedOnProgram())
            {
                List<string> messages = null;
                bool bKeptInField = false;
                Drive(() => new ShipForm().ShowDialog(),
                    On<SearchForm>(search => Choose(search, "SO-2001", "SO-2001")),
                    On<SearchForm>(search => Choose(search, null, "WIDGET-100")),
                    On<ShipForm>(form =>
                    {
                        // Cancel set by the Validating handler means the field keeps the focus,
                        // which is how the refusal shows besides the message.
                        messages = TestSupport.CloseMessageBoxes(() => bKeptInField = Type(form, "ItemEdit", "BOLT-700").Cancel);
                        // Closing validates every field: the item typed would be refused again.
                        Type(form, "ItemEdit", "");
                        TestSupport.Click(form, "CloseButton_Click");
                    }));

                Assert.True(bKeptInField);
                Assert.Equal(new[] { "Item is not on Order or item is on a drop ship purchase order. Items that are on drop ship purchase orders can only fulfill on PC" }, messages);
            }
        }

        /// <summary>
        /// SO-2001 asks for 10 WIDGET-100, so a pick of 11 is refused and nothing reaches the
        /// server.
        /// </summary>
        [Fact]
        public void PickingPastTheOrderedQuantityIsRefused()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                List<string> messages = null;
                Drive(() => new ShipForm().ShowDialog(),
                    On<SearchForm>(search => Choose(search, "SO-2001", "SO-2001")),
                    On<SearchForm>(search => Choose(search, null, "WIDGET-100")),
                    On<ShipForm>(form =>
                    {
                        messages = TestSupport.CloseMessageBoxes(() => Pick(form, null, "Main Warehouse", "A-01", "11"));
                        TestSupport.Click(form, "CloseButton_Click");
                    }));

                Assert.Equal(new[] { "Error: This transaction is about to pick more than the quantity on order and you are not allowed to over pick." }, messages);
                Assert.Equal(100, program.OnHand(1, 1));
                Assert.Equal(new[] { 0d, 0d, 0d }, PickedOnServer(program, 2));
                Assert.Empty(TransRows(program));
            }
        }

        [Fact]
        public void AKitLineGoesToTheServerWithItsComponentLinesInOneCall()
        {
            using (LoggedOnProgram program = new LoggedOnProgram())
            {
                StringWriter log = new StringWriter();
                program.Server.Log = log;
                List<string> messages = null;
                Drive(() => new ShipForm().ShowDialog(),
                    On<SearchForm>(search => Choose(search, "SO-2002", "SO-2002")),
                    On<SearchForm>(search => Choose(search, null, "KIT-500")),
                    On<ShipForm>(form =>
                    {
                        // AnswerOK is needed here: closing the commit-kit box would count as
                        // Cancel, and the kit would not go to the server.
                        messages = AnswerOK(() =>
                        {
                            Type(form, "QuantityEdit", "1");
                            TestSupport.Click(form, "OKButton_Click");
                            Pick(form, "WIDGET-100", "Main Warehouse", "A-01", "2");
                            Pick(form, "BOLT-700", "Main Warehouse", "A-01", "1");
                        });
                        TestSupport.Click(form, "CloseButton_Click");
                    }));

                Assert.Equal(new[] { "The kit KIT-500 is completed.\nDo you want to commit kit? Click OK to commit kit otherwise click Cancel." }, messages);
                // Exactly one successful pick-order call carries the kit and both components.
                Assert.Single(log.ToString().Split('\n'), line => line.Contains("itempickpackshiporder/pick-order -> 200"));
                // 100 - 2 WIDGET-100 and 500 - 1 BOLT-700, both at A-01.
                Assert.Equal(98, program.OnHand(1, 1));
                Assert.Equal(499, program.OnHand(7, 1));
                Assert.Equal(new[] { 1d, 2d, 1d }, PickedOnServer(program, 3));
                // The kit's own row comes first and is written with location 0, followed by one
                // row per component.
                Assert.Equal(new[] { "163 5 0 1", "163 1 1 2", "163 7 1 1" }, TransRows(program));
            }
        }

        /// <summary>
        /// Picks as a user does on the open order: the item typed (null: the one chosen in the item search), then
        /// site, location and quantity, each field left in turn, then OK.
        /// </summary>
        static void Pick(ShipForm form, string sItem, string sSite, string sLocation, string sQuantity)
        {
            // With null, the item already chosen in the item search stays in the field.
            if (sItem != null)
            {
                Type(form, "ItemEdit", sItem);
            }
            // The fields are left in the order a user tabs through them; each one's Validating
            // handler runs before the next field is filled.
            Type(form, "SiteEdit", sSite);
            Type(form, "LocationEdit", sLocation);
            Type(form, "QuantityEdit", sQuantity);
            TestSupport.Click(form, "OKButton_Click");
        }

        /// <summary>Types a value into a field and leaves it (its Validating handler); Cancel: the field keeps the focus.</summary>
        static CancelEventArgs Type(ShipForm form, string sField, string sText)
        {
            TextBox edit = TestSupport.Field<TextBox>(form, sField);
            edit.Text = sText;
            CancelEventArgs e = new CancelEventArgs();
            // Setting Text moves no focus, so the handler is called directly to stand in for
            // leaving the field.
            TestSupport.Call(form, sField + "_Validating", edit, e);
            return e;
        }

        /// <summary>Finds sFind in a search (null: what it lists as opened), chooses sChoice and presses OK; returns the rows listed.</summary>
        static List<string> Choose(SearchForm search, string sFind, string sChoice)
        {
            if (sFind != null)
            {
                TestSupport.Field<TextBox>(search, "FindEdit").Text = sFind;
                TestSupport.Click(search, "FindButton_Click");
            }
            ListView list = TestSupport.Field<ListView>(search, "SearchListView");
            List<string> rows = TestSupport.Rows(list);
            // If sChoice is not listed, IndexOf gives -1 and the indexer throws, failing the test
            // at this point.
            list.Items[rows.IndexOf(sChoice)].Selected = true;
            TestSupport.Click(search, "OKButton_Click");
            return rows;
        }

        /// <summary>The server's picked quantity (quantity_complete) of each line of an order.</summary>
        static IEnumerable<double> PickedOnServer(LoggedOnProgram program, int nOrderId)
        {
            // Ordered by line id, so the values line up with the lines in the order they are
            // described on the class.
            return program.Server.Query("SELECT quantity_complete FROM server_order_lines WHERE order_id = @p0 ORDER BY order_line_id", nOrderId).Select(row => row.Double("quantity_complete"));
        }

        /// <summary>The device's picked quantity of an order line (the screen's own copy of the order while it is open).</summary>
        static decimal PickedOnDevice(int nOrderLineId)
        {
            WtSqlSelect select = new WtSqlSelect();
            select.AddFromTable("order_line");
            select.AddSelectColumn("quantity_complete");
            select.AddWhereCriteria("order_line_id", "=", nOrderLineId);
            return select.ExecuteSql().GetValueAsDecimal("quantity_complete", 0);
        }

        /// <summary>The server's transaction rows: type, item, location and quantity.</summary>
        static IEnumerable<string> TransRows(LoggedOnProgram program)
        {
            // Ordered by id, so rows come in the order they were written. Quantities print as e.g.
            // "2" or "-1".
            return program.Server.Query("SELECT trans_type, item_id, location_id, trans_qty FROM trans ORDER BY id")
                .Select(row => row.Int("trans_type") + " " + row.Int("item_id") + " " + row.Int("location_id") + " " + row.Double("trans_qty"));
        }

        /// <summary>A form to act on: its type and what to do with it.</summary>
        sealed class Step
        {
            public Type FormType;
            public Action<Form> Act;
        }

        static Step On<T>(Action<T> act) where T : Form
        {
            // The cast cannot fail, because Drive only acts on a form its FormType matches.
            return new Step { FormType = typeof(T), Act = form => act((T)form) };
        }

        /// <summary>
        /// Runs open (which shows a screen modally); each step in turn acts on the next form of its type that comes on
        /// top (the last visible form opened): the order and item searches ShipForm opens while it loads, then ShipForm.
        /// </summary>
        static void Drive(Action open, params Step[] steps)
        {
            // The timer ticks on this thread inside the modal loop of open, so each step runs on
            // the UI thread while the dialog is up.
            int nNext = 0;
            // A form that was already acted on is skipped even while it is still on top, so a
            // closing SearchForm is not taken for the next search.
            HashSet<Form> handled = new HashSet<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                // Steps run strictly in turn; a form of another type on top waits until it is
                // gone.
                if (nNext < steps.Length && top != null && !handled.Contains(top) && steps[nNext].FormType.IsInstanceOfType(top))
                {
                    handled.Add(top);
                    steps[nNext++].Act(top);
                }
            };
            timer.Start();
            try
            {
                open();
            }
            finally
            {
                // Disposed so the timer does not keep ticking into later code or tests.
                timer.Dispose();
            }
            // Fails when a form a step waited for never came on top.
            Assert.Equal(steps.Length, nNext);
        }

        /// <summary>
        /// Runs action, answering every message box it shows with its OK button (TestSupport.CloseMessageBoxes closes
        /// them, which an OK/Cancel box takes as Cancel); returns the texts of those message boxes in order.
        /// </summary>
        static List<string> AnswerOK(Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // A copy, because clicking OK closes the box and changes OpenForms while it is
                // being walked.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.Visible).ToList())
                {
                    // Mono's MessageBox is a form of its own, MessageBox.MessageBoxForm, holding the text in msgbox_text.
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Button ok = box.Controls.OfType<Button>().FirstOrDefault(button => button.Text == "OK");
                    // Only message boxes have msgbox_text, so ShipForm's own OK button is never
                    // pressed here.
                    if (text != null && ok != null)
                    {
                        texts.Add((string)text.GetValue(box));
                        ok.PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }
    }
}
