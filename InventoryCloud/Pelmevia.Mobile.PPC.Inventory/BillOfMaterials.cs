/*
 * Shows the component lines of one assembly item in a list and marks the lines that have a
 * matching error. The constructor stores the assembly item and the caller's error list, builds the
 * controls and sets captions from stored labels. On Load the columns are attached and the list is
 * filled from a join of item and item_bom rows. A row whose sub item id matches an error's
 * FieldName gets a "!" marker and keeps that error message in its Tag. Selecting the row shows the
 * message in the label below the list.
 */
namespace Pelmevia.Mobile.PPC.Inventory
{
    using IO.Swagger.Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Pelmevia.DataAccess.SqlCe;
    using Pelmevia.Generated;
    using Pelmevia.Mobile.CustomControl;
    using Pelmevia.Mobile.PPC;
    using Pelmevia.Mobile.PPC.Licensing;
    using Pelmevia.Mobile.PPC.Utility;
    using Pelmevia.Mobile.Resources;
    using Pelmevia.Mobile.Utility;

    public class BillOfMaterials : ScannableBaseForm
    {
        #region Fields (11)

        private WtItem m_assemblyItem;
        /// <summary>
        /// The constructor replaces this list with the caller's list, which may be null;
        /// PopulateListView checks for null before using it.
        /// </summary>
        private List<WtResult> m_BomErrors = new List<WtResult>(); 
        private IContainer components;
        private MainMenu mainMenu1;
        protected ImageButton CloseButton;
        private ListView BOMListView;
        private Label ErrorLabel;
        private ColumnHeader ErrorHeader;
        private ColumnHeader ItemNumberHeader;
        private ColumnHeader ItemDescriptionHeader;
        private ColumnHeader QuantityHeader;

        #endregion Fields

        #region Constructors (1)

        public BillOfMaterials( WtItem assemblyItem, List<WtResult> errors )
        {
            this.m_assemblyItem = assemblyItem;
            this.m_BomErrors = errors;
            // Must run before LoadLanguageStrings, which sets captions on the headers and button
            // created here and reads m_assemblyItem.ItemNumber for the title.
            this.InitializeComponent();
            this.LoadLanguageStrings();
        }

        #endregion Constructors

        #region Methods (9)

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void BillOfMaterials_Load( object sender, EventArgs e )
        {
            try
            {
                try
                {
                    WtMobileUtility.InitializeForm( this );
                    // Columns are attached in this order because PopulateListView writes the
                    // marker into the item text (first column) and then adds number, description
                    // and quantity as sub items in that order.
                    BOMListView.Columns.Add( ErrorHeader );
                    BOMListView.Columns.Add( ItemNumberHeader );
                    BOMListView.Columns.Add( ItemDescriptionHeader );
                    BOMListView.Columns.Add( QuantityHeader );
                    
                    PopulateListView();
                }
                catch ( Exception ex )
                {
                    WtMobileUtility.HandleException( ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE );
                    // A failure while building or filling the list shows the error and closes the
                    // form instead of leaving it half loaded.
                    this.Close();
                }
            }
             finally
            {
                //We have to manipulate the cursor here because there is another BWM operation going on behind this form and we dont want the hourglass to keep spinning
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
            }

            // When the platform reports Unknown, the form is maximized.
            if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == Microsoft.WindowsCE.Forms.WinCEPlatform.Unknown)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
        }

        private void PopulateListView()
        {
            try
            {
                ListViewItem subItem;

                // The two tables are joined by the second criterion, which compares item.item_id
                // with the column item_bom.sub_item_id rather than a value. Result columns are
                // indexed 0 to 3 in the order added: number, description, quantity, item id.
                WtSqlSelect select = new WtSqlSelect();
                select.AddFromTable( "item" );
                select.AddFromTable( "item_bom" );
                select.AddSelectColumn( "item_number" );
                select.AddSelectColumn( "item_description" );
                select.AddSelectColumn( "sub_item_qty" );
                select.AddSelectColumn( "item.item_id" );
                select.AddWhereCriteria( "item_bom.item_id", "=", this.m_assemblyItem.ItemId );
                select.AddWhereCriteria( "item.item_id", "=", "item_bom.sub_item_id", false );
                var subItemResult = select.ExecuteSql();
                for ( int i = 0; i < subItemResult.RowCount; i++ )
                {
                    subItem = new ListViewItem();
                    subItem.SubItems.Add( subItemResult.GetValueAsString( 0,i ) );
                    subItem.SubItems.Add( subItemResult.GetValueAsString( 1, i ) );
                    subItem.SubItems.Add( subItemResult.GetValueAsDecimal( 2, i ).ToString() );

                    // An empty first column means the row has no error.
                    subItem.Text = "";
                    if ( m_BomErrors != null && m_BomErrors.Count() > 0 )
                    {
                        // Each error's FieldName must parse as an integer, and it is compared with
                        // the row's item id. For example, an error with FieldName "42" matches the
                        // row whose item_id is 42; that row gets "!" and the message of the first
                        // matching error. A non-numeric FieldName throws, and the catch below ends
                        // the loop.
                        if (m_BomErrors.Count(x => Convert.ToInt32(x.FieldName) == subItemResult.GetValueAsInt(3, i)) > 0)
                        {
                            subItem.Tag = m_BomErrors.First(x => Convert.ToInt32(x.FieldName) == subItemResult.GetValueAsInt(3, i)).Message;
                            subItem.Text = "!";
                        }
                    }

                    BOMListView.Items.Add( subItem );
                }
            }
            catch ( Exception ex )
            {
                // Rows added before a failure stay in the list.
                WtMobileUtility.HandleException( ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE );
            }
        }

        private void CloseButton_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        private void BOMListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Clearing the selection leaves the label unchanged. Rows without an error have a
                // null Tag, which clears the label.
                if (((ListView)sender).SelectedIndices.Count > 0)
                {
                    int idx = ((ListView)sender).SelectedIndices[0];
                    this.ErrorLabel.Text = (string)BOMListView.Items[idx].Tag;
                }
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
        }

        private void LoadLanguageStrings()
        {
            // ErrorHeader is not relabeled and keeps its empty caption.
            SetLabelText( WtFormType.NewItem, "asset_tag", ref ItemNumberHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL );
            SetLabelText( WtFormType.NewItem, "asset_description", ref ItemDescriptionHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_DESCRIPTION_LABEL );
            SetLabelText( WtFormType.Add, "quantity", ref QuantityHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL );

			CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
            // The window title becomes the assembly's item number.
            this.Text = m_assemblyItem.ItemNumber;
        }

        /// <summary>
        /// Looks up a label record keyed by form id and field code. If a record is found, its text
        /// and Required flag are passed to SetObjText. If no record is found or any exception
        /// occurs, the default caption is used with required set to false.
        /// </summary>
        protected void SetLabelText( WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption )
        {
            WtLabel labelData = new WtLabel();
            labelData.AddKeyField( "form_id" );
            labelData.FormId = ( int )fType;
            labelData.AddKeyField( "field" );
            try
            {
                labelData.Field = sFieldCode;
                if ( labelData.Retrieve( WtPpcUtility.cn, null ) )
                {
                    SetObjText( labelData.Label, ref ctrl, labelData.Required );
                }
                else
                {
                    SetObjText( sDefCaption, ref ctrl, false );
                }
            }
            catch ( Exception )
            {
                SetObjText( sDefCaption, ref ctrl, false );
            }
        }

        protected void SetLabelText( WtFormType fType, string sFieldCode, ref ColumnHeader ctrl, string sDefCaption )
        {
            // Copies the header into an object local so it can be passed by ref. Changes made to
            // the header object reach ctrl, but an object assigned to theList is not copied back.
            object theList = ctrl;
            this.SetLabelText( fType, sFieldCode, ref theList, sDefCaption );
        }

        /// <summary>
        /// Creates and lays out the controls. The header texts set here are replaced by
        /// LoadLanguageStrings, and the headers are added to the list only in BillOfMaterials_Load.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( BillOfMaterials ) );
            this.mainMenu1 = new MainMenu();
            this.CloseButton = new ImageButton();
            this.BOMListView = new ListView();
            this.ErrorLabel = new Label();
            this.ErrorHeader = new ColumnHeader();
            this.ItemNumberHeader = new ColumnHeader();
            this.ItemDescriptionHeader = new ColumnHeader();
            this.QuantityHeader = new ColumnHeader();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ( AnchorStyles )( AnchorStyles.Bottom | AnchorStyles.Right );
            this.CloseButton.Image = ( Image )resources.GetObject( "CloseButton.Image" );
            this.CloseButton.Location = new Point( 197, 257 );
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.NotificationNumber = 0;
            this.CloseButton.Size = new Size( 28, 28 );
            this.CloseButton.TabIndex = 40;
            this.CloseButton.Text = "*Reset";
            this.CloseButton.ToolTip = "";
            this.CloseButton.Click += new EventHandler( this.CloseButton_Click );
            // 
            // BOMListView
            // 
            this.BOMListView.Activation = ItemActivation.TwoClick;
            this.BOMListView.Anchor = ( AnchorStyles )( AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right );
            this.BOMListView.FullRowSelect = true;
            this.BOMListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.BOMListView.Location = new Point( 3, 3 );
            this.BOMListView.Name = "BOMListView";
            this.BOMListView.Size = new Size( 222, 194 );
            this.BOMListView.TabIndex = 41;
            this.BOMListView.View = View.Details;
            this.BOMListView.SelectedIndexChanged += new EventHandler( this.BOMListView_SelectedIndexChanged );
            // 
            // ErrorLabel
            // 
            this.ErrorLabel.Anchor = ( AnchorStyles )( AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right );
            this.ErrorLabel.Location = new Point( 4, 200 );
            this.ErrorLabel.Name = "ErrorLabel";
            this.ErrorLabel.Size = new Size( 221, 54 );
            // 
            // ErrorHeader
            // 
            this.ErrorHeader.Text = "";
            this.ErrorHeader.Width = 10;
            // 
            // ItemNumberHeader
            // 
            this.ItemNumberHeader.Text = "* Item Number";
            this.ItemNumberHeader.Width = 160;
            // 
            // ItemDescriptionHeader
            // 
            this.ItemDescriptionHeader.Text = "* Desc";
            this.ItemDescriptionHeader.Width = 160;
            // 
            // QuantityHeader
            // 
            this.QuantityHeader.Text = "* Quantity";
            this.QuantityHeader.Width = 160;
            // 
            // BillOfMaterials
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size( 228, 288 );
            this.Controls.Add( this.ErrorLabel );
            this.Controls.Add( this.BOMListView );
            this.Controls.Add( this.CloseButton );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BillOfMaterials";
            this.Text = "* Bill of Materials";
            this.Load += new EventHandler( this.BillOfMaterials_Load );
            this.ResumeLayout( false );
        }

        #endregion Methods
    }
}
