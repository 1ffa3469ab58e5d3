/*
 * Sets up a filter-and-results screen of two collapsible panels docked to the top. On load each
 * gets a caption and an expandable height of 200, and clicking either panel puts the other into
 * the opposite state.
 */
using System;
using System.Windows.Forms;
using Pelmevia.Mobile.PPC.Inventory;

namespace MobileInventory
{
    public partial class TestForm : Form
    {
        public TestForm()
        {
            InitializeComponent();
        }

        private void TestForm_Load(object sender, EventArgs e)
        {
            wtCollapsiblePanel1.WtHeaderInfoCaption = "Filter";
            wtCollapsiblePanel2.WtHeaderInfoCaption = "Results";

            wtCollapsiblePanel1.WtExpandableHeight = 200;
            wtCollapsiblePanel2.WtExpandableHeight = 200;
        }

        private void wtCollapsiblePanel2_Click(object sender, EventArgs e)
        {
            // Reads the clicked panel's state when the event fires: a collapsed results panel
            // expands the filter panel, otherwise the filter panel collapses.
            if (wtCollapsiblePanel2.WtPanelState == WtCollapsiblePanel.WtCollapsiblePanelState.Collapsed)
                wtCollapsiblePanel1.Expand();
            else
                wtCollapsiblePanel1.Collapse();
        }

        private void wtCollapsiblePanel1_Click(object sender, EventArgs e)
        {
            if (wtCollapsiblePanel1.WtPanelState == WtCollapsiblePanel.WtCollapsiblePanelState.Collapsed)
                wtCollapsiblePanel2.Expand();
            else
                wtCollapsiblePanel2.Collapse();
        }
    }
}
