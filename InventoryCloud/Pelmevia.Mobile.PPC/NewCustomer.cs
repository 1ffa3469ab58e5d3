/*
 * Shows a Windows CE form that creates a new location, customer or supplier, chosen by the
 * WtObjectType given to the constructor. The constructor first checks the logged-on user's
 * permission for that type and closes the form at once if it is denied. The Load handler sets the
 * title and field captions from label records for form 10215, falling back to language strings,
 * hides the rows that type does not use and builds the scan control list. ClickOKButton rejects
 * duplicate IDs, and blank IDs for customers and suppliers, then calls the matching rules class
 * and closes with DialogResult.OK only when the add succeeds. For locations, the caller must set
 * EnteredValue to a site id before OK is pressed.
 */
using System;
using System.Drawing;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Pelmevia.Generated;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Inventory.Objects;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.Resources;
using Microsoft.WindowsCE.Forms;

namespace Pelmevia.Mobile.PPC
{
	/// <summary>
	/// Summary description for New customer.
	/// 新建客户或站点。
	/// </summary>
	public class NewCustomer : Pelmevia.Mobile.PPC.ScannableBaseForm
	{
		private Pelmevia.Mobile.CustomControl.ImageButton OKButton;
        private TextBox IDEdit;
        private Pelmevia.Mobile.CustomControl.ClickableLabel IDLabel;
        private TextBox NameEdit;
        private TextBox LastNameEdit;
        private Pelmevia.Mobile.CustomControl.ClickableLabel NameLabel;
        private Pelmevia.Mobile.CustomControl.ClickableLabel LastNameLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton CloseButton;

        /// <summary>
        /// Set only after the permission check passes. It drives the captions, the visible rows,
        /// the contents of ControlList and which record ClickOKButton creates.
        /// </summary>
        WtObjectType m_NewType;
        /// <summary>
        /// Used only for locations: ClickOKButton reads it as the site id to look up in WtSite. It
        /// is exposed through EnteredValue.
        /// </summary>
        int m_sEnteredValue;
        public int EnteredValue
        {
            get { return m_sEnteredValue; }
            set { m_sEnteredValue = value; }
        }
        /// <summary>
        /// Copy of IDEdit's text, refreshed each time IDEdit loses focus, so typing alone does not
        /// update it.
        /// </summary>
        public string IdValue="";
		/// <summary>
		/// Checks permission before any control exists. On a refusal it warns, calls Close and
		/// returns, so InitializeComponent never runs and m_NewType stays unassigned.
		/// </summary>
		public NewCustomer(WtObjectType NewType)
		{
            
            // Only these three types are checked. Any other WtObjectType skips the permission test
            // and builds the form normally.
            switch (NewType)
            {
                case WtObjectType.Location:
                    if (!(WtPpcUtility.UserLoggedOn.CanNewLocation))
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_NOT_NEW_LOCATION,
                                            WtLanguageStrings.MOBILEINVENTORY_PPC_NEW_LOCATION_TITLE,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button1);
                        Close();
                        return;
                    }

                    break;
                case WtObjectType.Customer:
                    if (!(WtPpcUtility.UserLoggedOn.CanNewCustomer))
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_NOT_NEW_CUSTOMER,
                                            WtLanguageStrings.MOBILEINVENTORY_PPC_NEW_CUSTOMER_TITLE,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button1);
                        Close();
                        return;
                    }

                    break;
                case WtObjectType.Supplier:
                    if (!(WtPpcUtility.UserLoggedOn.CanNewSupplier))
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_NOT_NEW_SUPPLIER,
                                            WtLanguageStrings.MOBILEINVENTORY_PPC_NEW_SUPPLIER_TITLE,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button1);
                        Close();
                        return;
                    }
      
                    break;
            
            }

            
            
            
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Stored after InitializeComponent. The Load handler and the control list read it
            // later.
            m_NewType = NewType;
       
            // Only the Pocket PC platform is maximised. Other Windows CE platforms keep the
            // designer's 234x295 client size.
            if (SystemSettings.Platform == WinCEPlatform.Pocket_PC)
            {
                this.WindowState = FormWindowState.Maximized; //.NET must to have
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
            // Forces a garbage collection once the base class has disposed the form's components.
            GC.Collect();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewCustomer));
            this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.IDEdit = new System.Windows.Forms.TextBox();
            this.IDLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.NameEdit = new System.Windows.Forms.TextBox();
            this.LastNameEdit = new System.Windows.Forms.TextBox();
            this.NameLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.LastNameLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.OKButton.Image = ((System.Drawing.Image)(resources.GetObject("OKButton.Image")));
            this.OKButton.Location = new System.Drawing.Point(169, 264);
            this.OKButton.Name = "OKButton";
            this.OKButton.NotificationNumber = 0;
            this.OKButton.Size = new System.Drawing.Size(28, 28);
            this.OKButton.TabIndex = 17;
            this.OKButton.Text = "* OK";
            this.OKButton.ToolTip = "";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
            this.CloseButton.Location = new System.Drawing.Point(203, 264);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.NotificationNumber = 0;
            this.CloseButton.Size = new System.Drawing.Size(28, 28);
            this.CloseButton.TabIndex = 19;
            this.CloseButton.Text = "* Close";
            this.CloseButton.ToolTip = "";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // IDEdit
            // 
            this.IDEdit.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.IDEdit.Location = new System.Drawing.Point(104, 8);
            this.IDEdit.Name = "IDEdit";
            this.IDEdit.Size = new System.Drawing.Size(104, 22);
            this.IDEdit.TabIndex = 1;
            this.IDEdit.GotFocus += new System.EventHandler(this.IDEdit_GotFocus);
            this.IDEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.IDEdit.LostFocus += new System.EventHandler(this.IDEdit_LostFocus);
            // 
            // IDLabel
            // 
            this.IDLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.IDLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.IDLabel.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.IDLabel.FontName = "Arial";
            this.IDLabel.FontSize = 9;
            this.IDLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.IDLabel.Location = new System.Drawing.Point(8, 8);
            this.IDLabel.Name = "IDLabel";
            this.IDLabel.Size = new System.Drawing.Size(88, 23);
            this.IDLabel.TabIndex = 0;
            this.IDLabel.Text = "* ID";
            this.IDLabel.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NameEdit
            // 
            this.NameEdit.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.NameEdit.Location = new System.Drawing.Point(104, 32);
            this.NameEdit.Name = "NameEdit";
            this.NameEdit.Size = new System.Drawing.Size(104, 22);
            this.NameEdit.TabIndex = 3;
            this.NameEdit.GotFocus += new System.EventHandler(this.NameEdit_GotFocus);
            this.NameEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.NameEdit.LostFocus += new System.EventHandler(this.NameEdit_LostFocus);
            // 
            // LastNameEdit
            // 
            this.LastNameEdit.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.LastNameEdit.Location = new System.Drawing.Point(104, 56);
            this.LastNameEdit.Name = "LastNameEdit";
            this.LastNameEdit.Size = new System.Drawing.Size(104, 22);
            this.LastNameEdit.TabIndex = 5;
            this.LastNameEdit.GotFocus += new System.EventHandler(this.LastNameEdit_GotFocus);
            this.LastNameEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.LastNameEdit.LostFocus += new System.EventHandler(this.LastNameEdit_LostFocus);
            // 
            // NameLabel
            // 
            this.NameLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.NameLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.NameLabel.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.NameLabel.FontName = "Arial";
            this.NameLabel.FontSize = 9;
            this.NameLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.NameLabel.Location = new System.Drawing.Point(8, 32);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(88, 23);
            this.NameLabel.TabIndex = 2;
            this.NameLabel.Text = "* First Name:";
            this.NameLabel.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LastNameLabel
            // 
            this.LastNameLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LastNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LastNameLabel.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.LastNameLabel.FontName = "Arial";
            this.LastNameLabel.FontSize = 9;
            this.LastNameLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.LastNameLabel.Location = new System.Drawing.Point(8, 56);
            this.LastNameLabel.Name = "LastNameLabel";
            this.LastNameLabel.Size = new System.Drawing.Size(88, 23);
            this.LastNameLabel.TabIndex = 4;
            this.LastNameLabel.Text = "* Last Name:";
            this.LastNameLabel.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NewCustomer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 295);
            this.Controls.Add(this.IDLabel);
            this.Controls.Add(this.IDEdit);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.NameEdit);
            this.Controls.Add(this.LastNameLabel);
            this.Controls.Add(this.LastNameEdit);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CloseButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewCustomer";
            this.Load += new System.EventHandler(this.NewCustomer_Load);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Rebuilds the inherited ControlList so that its positions match the gnCurrentControl
        /// values set by the focus handlers. IDEdit is always entry 0, NameEdit is entry 1 for
        /// Customer and Supplier, and LastNameEdit is entry 2 only for Customer. A Supplier form
        /// therefore ends with two entries and a Location form with one.
        /// </summary>
        private void InitializeControlArray()
        {

            // Clearing first means a repeated call cannot leave duplicate or stale entries from
            // another type.
            ControlList.Clear();

            WtControl objControl = new WtControl();
            objControl.ControlObj = IDEdit;
            objControl.CtlEnabled = true; 
            objControl.CtlPinned = false;
            ControlList.Add(objControl);

            if ((m_NewType == WtObjectType.Customer) || (m_NewType == WtObjectType.Supplier))
            {
                objControl = new WtControl();
                objControl.ControlObj = NameEdit;
                objControl.CtlEnabled = true;
                objControl.CtlPinned = false;
                ControlList.Add(objControl);
            }

            if (m_NewType == WtObjectType.Customer)
            {
                objControl = new WtControl();
                objControl.ControlObj = LastNameEdit;
                objControl.CtlEnabled = true;
                objControl.CtlPinned = false;
                ControlList.Add(objControl);
            }
            
        }

        private void LoadIcons()
        {
        }

        /// <summary>
        /// Runs after the constructor has passed the permission check. It applies the common form
        /// setup and localised button text, then sets captions per type before building the control
        /// list.
        /// </summary>
        private void NewCustomer_Load(object sender, System.EventArgs e)
        {
            WtMobileUtility.InitializeForm((Form)this);
            OKButton.Text = WtLanguageStrings.OK_BUTTON;
            CloseButton.Text = WtLanguageStrings.CLOSE_BUTTON;
       
            LoadIcons();

            // One label object is reused for every caption. Its keys are form_id and field, and
            // only Field changes between the Retrieve calls below.
            Pelmevia.Generated.WtLabel objLabel = new Pelmevia.Generated.WtLabel();

            objLabel.AddKeyField("form_id");
            objLabel.AddKeyField("field");


            // For each caption, a successful Retrieve gives the stored label, prefixed with "*"
            // when Required is true. A failed Retrieve or any exception falls back to a fixed
            // language string, so a missing label table never stops the form from loading.
            switch (m_NewType)
            {
                case WtObjectType.Location:                
                    this.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_NEW_LOCATION_TITLE;                   
                    // All three branches use the same form id. Only the field key tells the label
                    // records apart.
                    objLabel.FormId = 10215;
                    try
                    {
                        objLabel.Field = "location";
                        if (objLabel.Retrieve(WtPpcUtility.cn, null))
                        {
                            IDLabel.Text = (objLabel.Required == true) ? "*" + objLabel.Label : objLabel.Label;
                        }
                        else
                        {
                            IDLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL;
                        }

                    }
                    catch (Exception)
                    {
                        IDLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL;
                    }
                    // A location needs only an ID, so both name rows are hidden and the form shows
                    // a single field.
                    NameLabel.Visible = false;
                    NameEdit.Visible = false;
                    LastNameLabel.Visible = false;
                    LastNameEdit.Visible = false;
                    break;
                case WtObjectType.Customer:                  
                    this.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_NEW_CUSTOMER_TITLE;                   
                    objLabel.FormId = 10215;
                    try
                    {
                        objLabel.Field = "customer_first_name";
                        if (objLabel.Retrieve(WtPpcUtility.cn, null))
                        {
                            IDLabel.Text = (objLabel.Required == true) ? "*" + objLabel.Label : objLabel.Label;
                        }
                        else
                        {
                            IDLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_LABEL;
                        }
                    }
                    catch (Exception)
                    {
                        IDLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_LABEL;
                    }

                    try
                    {
                        objLabel.Field = "customer_first_name";
                        if (objLabel.Retrieve(WtPpcUtility.cn, null))
                        {
                            NameLabel.Text = (objLabel.Required == true) ? "*" + objLabel.Label : objLabel.Label;
                        }
                        else
                        {
                            NameLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_NEW_CUSTOMER_FIRST_NAME;
                        }
                    }
                    catch (Exception)
                    {
                        NameLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_NEW_CUSTOMER_FIRST_NAME;
                    }

                    try
                    {
                        objLabel.Field = "customer_last_name";
                        if (objLabel.Retrieve(WtPpcUtility.cn, null))
                        {
                            LastNameLabel.Text = (objLabel.Required == true) ? "*" + objLabel.Label : objLabel.Label;
                        }
                        else
                        {
                            LastNameLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_NEW_CUSTOMER_LAST_NAME;
                        }
                    }
                    catch (Exception)
                    {
                        LastNameLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_NEW_CUSTOMER_LAST_NAME;
                    }

                    // Customer is the only type that shows the last-name row. Location and
                    // Supplier hide it.
                    LastNameLabel.Visible = true;
                    LastNameEdit.Visible = true;
                    break;
                case WtObjectType.Supplier:                 
                    this.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_NEW_SUPPLIER_TITLE;                   
                    objLabel.FormId = 10215;

                    try
                    {
                        objLabel.Field = "supplier_number";
                        if (objLabel.Retrieve(WtPpcUtility.cn, null))
                        {
                            IDLabel.Text = (objLabel.Required == true) ? "*" + objLabel.Label : objLabel.Label;
                        }
                        else
                        {
                            IDLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_NEW_SUPPLIER_NUMBER;
                        }
                    }
                    catch (Exception)
                    {
                        IDLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_NEW_SUPPLIER_NUMBER;
                    }

                    try
                    {
                        objLabel.Field = "supplier_name";
                        if (objLabel.Retrieve(WtPpcUtility.cn, null))
                        {
                            NameLabel.Text = (objLabel.Required == true) ? "*" + objLabel.Label : objLabel.Label;
                        }
                        else
                        {
                            NameLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_NEW_SUPPLIER_NAME;
                        }
                    }
                    catch (Exception)
                    {
                        NameLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_NEW_SUPPLIER_NAME;
                    }
                    // A supplier keeps the first-name row for its name but has no last-name row.
                    LastNameLabel.Visible = false;
                    LastNameEdit.Visible = false;
                    break;
            }

            // Built after the switch above, because which entries it adds depends on m_NewType.
            InitializeControlArray();
            // Only Location, Class and Category put focus on IDEdit and set index 0 here. Customer
            // and Supplier leave the initial focus to the form.
            switch (m_NewType)
            {
                case WtObjectType.Location:
                case WtObjectType.Class:
                case WtObjectType.Category:
                    gnCurrentControl = 0;
                    IDEdit.Focus();
                    break;          
            }
            
		}


        private void OKButton_Click(object sender, System.EventArgs e)
        {
            ClickOKButton();
        }
        /// <summary>
        /// Overrides the base form's OK action, so the OK button and any base-class trigger follow
        /// the same path. The form closes only when blResult ends true.
        /// </summary>
        protected override void ClickOKButton()
        {
            // Stays false after a duplicate, a missing site or any exception, which leaves the
            // form open so the user can correct the entry.
            bool blResult = false;
           
            switch (m_NewType)
            {
                case WtObjectType.Location:

                    // Taken from EnteredValue. The form itself never sets this value, so it must
                    // come from the caller.
                    int parSiteType = m_sEnteredValue;
                 
                    WtLocation objLocation = new Pelmevia.Generated.WtLocation();
                    Pelmevia.Generated.WtSite objSite = new Pelmevia.Generated.WtSite();
                    objSite.AddKeyField("site_id");

                    objSite.SiteId = parSiteType;

                    // When no site matches this id, nothing is shown and the form stays open.
                    if (objSite.Retrieve(WtPpcUtility.cn, null))
                    {
                        Pelmevia.Generated.WtTrackby objTrackby = null;

                       // A non-null result means the trimmed ID already exists at this site.
                       // objTrackby is passed by reference for the rules method to fill in.
                       if (WtLocationRules.LocationExists(objSite.SiteId, IDEdit.Text.Trim(), ref objTrackby) != null)
                       {
                           MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_ALREADY_EXIST, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                       }
                       else
                       {
                           try
                           {
                               // Receives the same trimmed text that was checked for duplicates.
                               WtLocationRules.AddLocation(objSite.SiteId,IDEdit.Text.Trim());
                               blResult = true;
                           }
                           catch (ApiException exception)
                           {
                               // An ApiException message is shown as it is. Any other exception is
                               // prefixed with a generic "could not create" string below.
                               WtMobileUtility.HandleException(exception.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                           }
                           catch (Exception exception)
                           {
                               WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_FAIL_TO_CREATE_NEW_LOC + "\n\n" + exception.Message,
                                   WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                           }
                       }
                           
                    }
                  
                    break;

                case WtObjectType.Customer:
                    // A customer number that is empty or only whitespace is rejected before any
                    // lookup, and the method returns without changing DialogResult.
                    if (IDEdit.Text.Trim().Length == 0)
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_NUMBER_BLANK, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        return;
                    }

                    WtCustomer objCustomer = new Pelmevia.Generated.WtCustomer();
                    // The duplicate test uses the trimmed number. A non-null result means a
                    // customer with that number exists.
                    if (WtCustomerRules.CustomerExists(IDEdit.Text.Trim()) != null)
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_ALREADY_EXIST, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                    }
                    else
                    {
                        try
                        {
                            // The first-name and last-name text are passed as typed, and may be
                            // empty.
                            WtCustomerRules.AddCustomer(IDEdit.Text, NameEdit.Text,LastNameEdit.Text);
                            blResult = true;
                        }
                        catch (ApiException exception)
                        {
                            WtMobileUtility.HandleException(exception.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        }
                        catch (Exception exception)
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_FAIL_TO_CREATE_NEW_CUSTOMER + "\n\n" + exception.Message,
                                WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        }
                    }
                    break;
                case WtObjectType.Supplier:
                    // Same blank-number rule as for customers: the method returns before any
                    // lookup, with the form still open.
                    if (IDEdit.Text.Trim().Length == 0)
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_SUPPLIER_NUMBER_BLANK, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        return;
                    }

                    WtSupplier objSupplier = new WtSupplier();
                    // A non-null result means a supplier with the trimmed number already exists.
                    if (WtSupplierRules.SupplierExists(IDEdit.Text.Trim()) != null)
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_SUPPLIER_ALREADY_EXIST, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                    }
                    else
                    {
                        try
                        {
                            // Only the number and NameEdit are passed, because suppliers have no
                            // last-name field.
                            WtSupplierRules.AddSupplier(IDEdit.Text, NameEdit.Text);
                            blResult = true;
                        }
                        catch (ApiException exception)
                        {
                            WtMobileUtility.HandleException(exception.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        }
                        catch (Exception exception)
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_FAIL_TO_CREATE_NEW_SUPPLIER + "\n\n" + exception.Message,
                                WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        }
                    }

                    break;
            
            }

            // On success the caller sees DialogResult.OK. Every failure path has already shown its
            // own message.
            if (blResult)
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            ClickCancelButton();
        }

        /// <summary>
        /// Overrides the base cancel action so that both the Close button and the base form report
        /// Cancel to the caller.
        /// </summary>
        protected override void ClickCancelButton()
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        
        /// <summary>
        /// Saves the ID into the public IdValue field so callers can read it after the form closes.
        /// </summary>
        private void IDEdit_LostFocus(object sender, System.EventArgs e)
        {
            IdValue = IDEdit.Text;
        }

        private void IDEdit_GotFocus(object sender, EventArgs e)
        {
            // Each GotFocus handler sets gnCurrentControl to its field's position in ControlList:
            // 0 for ID, 1 for name and 2 for last name.
            gnCurrentControl = 0;
        }

        private void NameEdit_GotFocus(object sender, EventArgs e)
        {
            gnCurrentControl = 1;
        }


        private void NameEdit_LostFocus(object sender, System.EventArgs e)
        {
        }

        private void LastNameEdit_GotFocus(object sender, EventArgs e)
        {
            // Index 2 exists in ControlList only for Customer, the only type that makes this field
            // visible.
            gnCurrentControl = 2;
        }


        private void LastNameEdit_LostFocus(object sender, System.EventArgs e)
        {
        }
	}
}
