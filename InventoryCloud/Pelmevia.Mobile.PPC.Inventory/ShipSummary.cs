/*
 * Shows the shipments picked so far in a list and lets the user undo one. The form takes the
 * caller's list of WtShipRules and fills the list view from it on load, with column headers read
 * from the local label table. On Unpick it calls UnPickOrder for the focused row inside a local
 * database transaction, then removes the row from both the view and the caller's list. Close ends
 * the dialog with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Pelmevia.Generated;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Utility;


namespace Pelmevia.Mobile.PPC.Inventory
{
	/// <summary>
	/// Summary description for ShipSummary.
	/// </summary>
	public class ShipSummary : ScannableBaseForm
	{
		private ImageButton CloseButton;
		private ColumnHeader chOrderNo;
		private ColumnHeader chItemNo;
		private ColumnHeader chDescription;
		private ColumnHeader chUnit;
		private ListView ItemListView;
		private ClickableLabel ListHeaderLabel;
		private bool bUpdating = false;
		private ImageButton UnpickButton;
        /// <summary>
        /// This is the caller's list, held by reference, so entries removed by unpicking also
        /// disappear for the caller. When the parameterless constructor leaves it null, the list
        /// view stays empty.
        /// </summary>
        private List<WtShipRules> alPendingTrans = null;

		public ShipSummary()
		{
			InitializeComponent();

			alPendingTrans = null;
		}

		public ShipSummary(List<WtShipRules> pendingTrans)
		{
			InitializeComponent();
				
			alPendingTrans = pendingTrans;
		}

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
			// A full garbage collection is forced after the base disposal has released the form's
			// controls.
			GC.Collect();
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShipSummary));
			this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.ListHeaderLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.chItemNo = new System.Windows.Forms.ColumnHeader();
			this.chDescription = new System.Windows.Forms.ColumnHeader();
			this.chOrderNo = new System.Windows.Forms.ColumnHeader();
			this.chUnit = new System.Windows.Forms.ColumnHeader();
			this.ItemListView = new System.Windows.Forms.ListView();
			this.UnpickButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.SuspendLayout();
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
			this.CloseButton.Location = new System.Drawing.Point(205, 265);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.NotificationNumber = 0;
			this.CloseButton.Size = new System.Drawing.Size(28, 28);
			this.CloseButton.TabIndex = 3;
			this.CloseButton.Text = "* Close";
			this.CloseButton.ToolTip = "";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// ListHeaderLabel
			// 
			this.ListHeaderLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ListHeaderLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ListHeaderLabel.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
			this.ListHeaderLabel.FontName = "Arial";
			this.ListHeaderLabel.FontSize = 8;
			this.ListHeaderLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.ListHeaderLabel.Location = new System.Drawing.Point(8, 8);
			this.ListHeaderLabel.Name = "ListHeaderLabel";
			this.ListHeaderLabel.Size = new System.Drawing.Size(216, 16);
			this.ListHeaderLabel.TabIndex = 5;
			this.ListHeaderLabel.Text = "* Recent Ship:";
			this.ListHeaderLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// chItemNo
			// 
			this.chItemNo.Text = "* Item No";
			this.chItemNo.Width = 68;
			// 
			// chDescription
			// 
			this.chDescription.Text = "* Description";
			this.chDescription.Width = 60;
			// 
			// chOrderNo
			// 
			this.chOrderNo.Text = "* Order Number";
			this.chOrderNo.Width = 120;
			// 
			// chUnit
			// 
			this.chUnit.Text = "* Unit";
			this.chUnit.Width = 68;
			// 
			// ItemListView
			// 
			this.ItemListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ItemListView.Columns.Add(this.chOrderNo);
			this.ItemListView.Columns.Add(this.chItemNo);
			this.ItemListView.Columns.Add(this.chUnit);
			this.ItemListView.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.ItemListView.FullRowSelect = true;
			this.ItemListView.Location = new System.Drawing.Point(0, 24);
			this.ItemListView.Name = "ItemListView";
			this.ItemListView.Size = new System.Drawing.Size(234, 234);
			this.ItemListView.TabIndex = 0;
			this.ItemListView.View = System.Windows.Forms.View.Details;
			// 
			// UnpickButton
			// 
			this.UnpickButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.UnpickButton.Image = ((System.Drawing.Image)(resources.GetObject("UnpickButton.Image")));
			this.UnpickButton.Location = new System.Drawing.Point(3, 264);
			this.UnpickButton.Name = "UnpickButton";
			this.UnpickButton.NotificationNumber = 0;
			this.UnpickButton.Size = new System.Drawing.Size(28, 28);
			this.UnpickButton.TabIndex = 6;
			this.UnpickButton.Text = "* Close";
			this.UnpickButton.ToolTip = "";
			this.UnpickButton.Click += new System.EventHandler(this.UnpickButton_Click);
			// 
			// ShipSummary
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(234, 295);
			this.ControlBox = false;
			this.Controls.Add(this.UnpickButton);
			this.Controls.Add(this.ItemListView);
			this.Controls.Add(this.ListHeaderLabel);
			this.Controls.Add(this.CloseButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ShipSummary";
			this.Text = "* Ship Summary";
			this.Load += new System.EventHandler(this.ShipSummary_Load);
			this.ResumeLayout(false);

		}
		#endregion


		#region PRIVATE METHODS


		public void ShipSummary_Load(Object sender, EventArgs e)
		{
			// Shared form setup runs first, then the labels and the rows are loaded, and on
			// generic Windows CE the form is maximized.
			WtMobileUtility.InitializeForm(this);

			LoadLanguageStrings();
			PopulateListView();

			if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
				WindowState = FormWindowState.Maximized;
        }


		/// <summary>
		/// 
		/// LoadLanguageStrings()
		/// 
		/// Loads string from a language file.  If there is no language file 
		/// or if there is no string for a given tag, we revert to the original
		/// format.
		/// </summary>
		private void LoadLanguageStrings()
		{
			Text = WtLanguageStrings.MOBILEINVENTORY_PPC_SHIP_SUMMARY_TITLE; 
			ListHeaderLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_SHIP_SUMMARY_LIST_HEADER;
			// One label object is reused for all four lookups: form_id stays 10214 and only the
			// field key changes between retrievals.
			WtLabel languageLabel = new WtLabel();
			
			languageLabel.AddKeyField("form_id");
			languageLabel.FormId = 10214;

			languageLabel.AddKeyField("field");
			try
			{
				languageLabel.Field = "asset_tag";
				if (languageLabel.Retrieve(WtPpcUtility.cn, null))
				{
					// Colons are stripped for column headers; for example, "Order No:" becomes
					// "Order No".
					chItemNo.Text = languageLabel.Label.Replace(":","");
				}
				else
				{
					// The built-in string is used both when no label row exists and, in the catch,
					// when the lookup throws.
					chItemNo.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL.Replace(":","");
				}
			}
			catch (Exception)
			{
				chItemNo.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL.Replace(":","");
			}
			try
			{
				languageLabel.Field = "description";
				if (languageLabel.Retrieve(WtPpcUtility.cn, null))
				{
					chDescription.Text = languageLabel.Label.Replace(":","");
				}
				else
				{
					chDescription.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_NEWITEM_DESC.Replace(":","");
				}
			}
			catch (Exception)
			{
				chDescription.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_NEWITEM_DESC.Replace(":","");
			}
			try
			{
				languageLabel.Field = "order_number";
				if (languageLabel.Retrieve(WtPpcUtility.cn, null))
				{
					chOrderNo.Text = languageLabel.Label.Replace(":","");
				}
				else
				{
					chOrderNo.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_ORDER_LABEL.Replace(":","");
				}
			}
			catch (Exception)
			{
				chOrderNo.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_ORDER_LABEL.Replace(":","");
			}
			try
			{
				languageLabel.Field = "unit_of_measure";
				if (languageLabel.Retrieve(WtPpcUtility.cn, null))
				{
					chUnit.Text = languageLabel.Label.Replace(":","");
				}
				else
				{
					chUnit.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_LABEL.Replace(":","");
				}
			}
			catch (Exception)
			{
				chUnit.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_LABEL.Replace(":","");
			}

			CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
			UnpickButton.ToolTip = WtLanguageStrings.UNPICK_BUTTON;
		}



		/// <summary>
		/// 
		/// PopulateListView()
		/// 
		/// fills ListView with rows gathered from recent ship information.
		/// </summary>
		private void PopulateListView()
		{
			// The view is cleared first so a repeated call does not duplicate rows.
			ItemListView.Items.Clear();
			try
			{
				if (alPendingTrans != null)
				{
					ListViewItem NewItem;
					foreach (WtShipRules ShipInfo in alPendingTrans)
					{
						// Text fills the first column and the two sub-items fill the next two,
						// matching the column order of order number, item number and unit. Tag
						// keeps the WtShipRules so Unpick can find it.
						NewItem = new ListViewItem();
						NewItem.SubItems.Add(ShipInfo.ItemNumber);
						NewItem.SubItems.Add(ShipInfo.UnitOfMeasure);
						NewItem.Text = ShipInfo.OrderNumber;
						NewItem.Tag = ShipInfo;
						ItemListView.Items.Add(NewItem);
					}
				}
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.ERROR, "CheckOutSummary.PopulateListView(): " + ex.ToString());
				WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
			}
		}


		#endregion

		#region CALLBACK METHODS 


		/// <summary>
		/// Returns dialog box result.
		/// </summary>
		public void CloseButton_Click(Object sender, EventArgs e)
		{
			// Cancel is returned regardless of any unpicks, because each unpick was already
			// committed on its own.
			DialogResult = DialogResult.Cancel;
			Close();
		}

        /// <summary>
		/// Un-picks and removes the pdn_detail row.  
		/// </summary>
		private void UnpickButton_Click(Object sender, EventArgs e)
		{
			// The transaction is begun outside the try so the catch can roll it back and the
			// finally can dispose it.
			SqlCeTransaction commit_trans = WtPpcUtility.cn.BeginTransaction();

            try
			{
				// With no focused row nothing happens, and the transaction is disposed without a
				// commit.
				if (ItemListView.FocusedItem != null)
				{
					WtShipRules shippingRow = (WtShipRules)ItemListView.FocusedItem.Tag;
					shippingRow.UnPickOrder(commit_trans);

					// The row leaves the view and the list only after UnPickOrder succeeds; if
					// UnPickOrder throws, control goes to the rollback with both left unchanged.
					ItemListView.Items.Remove(ItemListView.FocusedItem);
					alPendingTrans.Remove(shippingRow);
					commit_trans.Commit();
				}
			}
			catch (Exception ex)
			{
				// The cursor is restored before the rollback and the error display.
				Cursor.Current = Cursors.Default;
				commit_trans.Rollback();
				OnDisplayError(ex);
			}
			finally
			{
				commit_trans.Dispose();
			}
        }

		#endregion
	}
}
