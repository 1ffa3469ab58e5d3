namespace Pelmevia.Mobile.PPC.Inventory
{
   partial class ShipForm
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShipForm));
         this.ButtonKitInfo = new Pelmevia.Mobile.CustomControl.ImageButton();
         this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
         this.ItemNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
         this.KitItemNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
         this.LocationLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
         this.OrderLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
         this.LotLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
         this.DateCodeLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
         this.SerialNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
         this.QuantityLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
         this.SiteLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
         this.ItemEdit = new System.Windows.Forms.TextBox();
         this.KitItemEdit = new System.Windows.Forms.TextBox();
         this.LocationEdit = new System.Windows.Forms.TextBox();
         this.OrderEdit = new System.Windows.Forms.TextBox();
         this.LotEdit = new System.Windows.Forms.TextBox();
         this.DateCodeEdit = new System.Windows.Forms.TextBox();
         this.SerialNumberEdit = new System.Windows.Forms.TextBox();
         this.QuantityEdit = new System.Windows.Forms.TextBox();
         this.SiteEdit = new System.Windows.Forms.TextBox();
         this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
         this.ResetButton = new Pelmevia.Mobile.CustomControl.ImageButton();
         this.OrderInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
         this.ItemInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
         this.KitItemInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
         this.SiteInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
         this.LocationInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
         this.SerialNumberInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
         this.LotInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
         this.DateCodeInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
         this.SummaryButton = new Pelmevia.Mobile.CustomControl.ImageButton();
         this.DateCodePicker = new System.Windows.Forms.DateTimePicker();
         this.UomLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
         this.cmbUom = new System.Windows.Forms.ComboBox();
         this.ConversionLabel = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // ButtonKitInfo
         // 
         this.ButtonKitInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.ButtonKitInfo.Image = ((System.Drawing.Image)(resources.GetObject("ButtonKitInfo.Image")));
         this.ButtonKitInfo.Location = new System.Drawing.Point(129, 257);
         this.ButtonKitInfo.Name = "ButtonKitInfo";
         this.ButtonKitInfo.NotificationNumber = 0;
         this.ButtonKitInfo.Size = new System.Drawing.Size(28, 28);
         this.ButtonKitInfo.TabIndex = 49;
         this.ButtonKitInfo.Text = "Kit Info";
         this.ButtonKitInfo.ToolTip = "";
         this.ButtonKitInfo.Visible = false;
         this.ButtonKitInfo.Click += new System.EventHandler(this.ButtonKitInfo_Click);
         // 
         // OKButton
         // 
         this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.OKButton.Image = ((System.Drawing.Image)(resources.GetObject("OKButton.Image")));
         this.OKButton.Location = new System.Drawing.Point(163, 257);
         this.OKButton.Name = "OKButton";
         this.OKButton.NotificationNumber = 0;
         this.OKButton.Size = new System.Drawing.Size(28, 28);
         this.OKButton.TabIndex = 5;
         this.OKButton.Text = "*OK";
         this.OKButton.ToolTip = "";
         this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
         // 
         // ItemNumberLabel
         // 
         this.ItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.ItemNumberLabel.FontName = "Tahoma";
         this.ItemNumberLabel.FontSize = 9;
         this.ItemNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
         this.ItemNumberLabel.Location = new System.Drawing.Point(0, 22);
         this.ItemNumberLabel.Name = "ItemNumberLabel";
         this.ItemNumberLabel.Size = new System.Drawing.Size(87, 22);
         this.ItemNumberLabel.TabIndex = 6;
         this.ItemNumberLabel.Text = "**Item #:";
         this.ItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
         // 
         // KitItemNumberLabel
         // 
         this.KitItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.KitItemNumberLabel.FontName = "Tahoma";
         this.KitItemNumberLabel.FontSize = 9;
         this.KitItemNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
         this.KitItemNumberLabel.Location = new System.Drawing.Point(0, 0);
         this.KitItemNumberLabel.Name = "KitItemNumberLabel";
         this.KitItemNumberLabel.Size = new System.Drawing.Size(86, 22);
         this.KitItemNumberLabel.TabIndex = 47;
         this.KitItemNumberLabel.Text = "* Item #:";
         this.KitItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
         // 
         // LocationLabel
         // 
         this.LocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.LocationLabel.FontName = "Tahoma";
         this.LocationLabel.FontSize = 9;
         this.LocationLabel.FontStyle = System.Drawing.FontStyle.Regular;
         this.LocationLabel.Location = new System.Drawing.Point(0, 88);
         this.LocationLabel.Name = "LocationLabel";
         this.LocationLabel.Size = new System.Drawing.Size(87, 22);
         this.LocationLabel.TabIndex = 7;
         this.LocationLabel.Text = "**Location:";
         this.LocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
         // 
         // OrderLabel
         // 
         this.OrderLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.OrderLabel.FontName = "Tahoma";
         this.OrderLabel.FontSize = 9;
         this.OrderLabel.FontStyle = System.Drawing.FontStyle.Regular;
         this.OrderLabel.Location = new System.Drawing.Point(0, 0);
         this.OrderLabel.Name = "OrderLabel";
         this.OrderLabel.Size = new System.Drawing.Size(87, 22);
         this.OrderLabel.TabIndex = 8;
         this.OrderLabel.Text = "**Order #:";
         this.OrderLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
         // 
         // LotLabel
         // 
         this.LotLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.LotLabel.FontName = "Tahoma";
         this.LotLabel.FontSize = 9;
         this.LotLabel.FontStyle = System.Drawing.FontStyle.Regular;
         this.LotLabel.Location = new System.Drawing.Point(0, 110);
         this.LotLabel.Name = "LotLabel";
         this.LotLabel.Size = new System.Drawing.Size(87, 22);
         this.LotLabel.TabIndex = 9;
         this.LotLabel.Text = "**Lot:";
         this.LotLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
         // 
         // DateCodeLabel
         // 
         this.DateCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.DateCodeLabel.FontName = "Tahoma";
         this.DateCodeLabel.FontSize = 9;
         this.DateCodeLabel.FontStyle = System.Drawing.FontStyle.Regular;
         this.DateCodeLabel.Location = new System.Drawing.Point(0, 132);
         this.DateCodeLabel.Name = "DateCodeLabel";
         this.DateCodeLabel.Size = new System.Drawing.Size(87, 22);
         this.DateCodeLabel.TabIndex = 10;
         this.DateCodeLabel.Text = "**Date Code:";
         this.DateCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
         // 
         // SerialNumberLabel
         // 
         this.SerialNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.SerialNumberLabel.FontName = "Tahoma";
         this.SerialNumberLabel.FontSize = 9;
         this.SerialNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
         this.SerialNumberLabel.Location = new System.Drawing.Point(0, 154);
         this.SerialNumberLabel.Name = "SerialNumberLabel";
         this.SerialNumberLabel.Size = new System.Drawing.Size(87, 22);
         this.SerialNumberLabel.TabIndex = 11;
         this.SerialNumberLabel.Text = "**SN:";
         this.SerialNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
         // 
         // QuantityLabel
         // 
         this.QuantityLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.QuantityLabel.FontName = "Tahoma";
         this.QuantityLabel.FontSize = 9;
         this.QuantityLabel.FontStyle = System.Drawing.FontStyle.Regular;
         this.QuantityLabel.Location = new System.Drawing.Point(0, 176);
         this.QuantityLabel.Name = "QuantityLabel";
         this.QuantityLabel.Size = new System.Drawing.Size(87, 22);
         this.QuantityLabel.TabIndex = 12;
         this.QuantityLabel.Text = "**Qty:";
         this.QuantityLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
         // 
         // SiteLabel
         // 
         this.SiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.SiteLabel.FontName = "Tahoma";
         this.SiteLabel.FontSize = 9;
         this.SiteLabel.FontStyle = System.Drawing.FontStyle.Regular;
         this.SiteLabel.Location = new System.Drawing.Point(0, 66);
         this.SiteLabel.Name = "SiteLabel";
         this.SiteLabel.Size = new System.Drawing.Size(87, 22);
         this.SiteLabel.TabIndex = 46;
         this.SiteLabel.Text = "**Site:";
         this.SiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
         // 
         // ItemEdit
         // 
         this.ItemEdit.Location = new System.Drawing.Point(90, 22);
         this.ItemEdit.Name = "ItemEdit";
         this.ItemEdit.Size = new System.Drawing.Size(104, 23);
         this.ItemEdit.TabIndex = 2;
         this.ItemEdit.GotFocus += new System.EventHandler(this.ItemEdit_GotFocus);
         this.ItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
         this.ItemEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ItemEdit_Validating);
         // 
         // KitItemEdit
         // 
         this.KitItemEdit.Location = new System.Drawing.Point(90, 0);
         this.KitItemEdit.Name = "KitItemEdit";
         this.KitItemEdit.Size = new System.Drawing.Size(104, 23);
         this.KitItemEdit.TabIndex = 48;
         this.KitItemEdit.GotFocus += new System.EventHandler(KitItemEdit_GotFocus);
         this.KitItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
         this.KitItemEdit.Validating += new System.ComponentModel.CancelEventHandler(this.KitItemEdit_Validating);
         // 
         // LocationEdit
         // 
         this.LocationEdit.Location = new System.Drawing.Point(90, 88);
         this.LocationEdit.Name = "LocationEdit";
         this.LocationEdit.Size = new System.Drawing.Size(104, 23);
         this.LocationEdit.TabIndex = 4;
         this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
         this.LocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
         this.LocationEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LocationEdit_Validating);
         // 
         // OrderEdit
         // 
         this.OrderEdit.Location = new System.Drawing.Point(90, 0);
         this.OrderEdit.Name = "OrderEdit";
         this.OrderEdit.Size = new System.Drawing.Size(104, 23);
         this.OrderEdit.TabIndex = 1;
         this.OrderEdit.GotFocus += new System.EventHandler(this.OrderEdit_GotFocus);
         this.OrderEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
         this.OrderEdit.Validating += new System.ComponentModel.CancelEventHandler(this.OrderEdit_Validating);
         // 
         // LotEdit
         // 
         this.LotEdit.Location = new System.Drawing.Point(90, 110);
         this.LotEdit.Name = "LotEdit";
         this.LotEdit.Size = new System.Drawing.Size(104, 23);
         this.LotEdit.TabIndex = 5;
         this.LotEdit.GotFocus += new System.EventHandler(this.LotEdit_GotFocus);
         this.LotEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
         this.LotEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LotEdit_Validating);
         // 
         // DateCodeEdit
         // 
         this.DateCodeEdit.Location = new System.Drawing.Point(90, 132);
         this.DateCodeEdit.Name = "DateCodeEdit";
         this.DateCodeEdit.Size = new System.Drawing.Size(90, 23);
         this.DateCodeEdit.TabIndex = 6;
         this.DateCodeEdit.GotFocus += new System.EventHandler(this.DateCodeEdit_GotFocus);
         this.DateCodeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
         this.DateCodeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DateCodeEdit_Validating);
         // 
         // SerialNumberEdit
         // 
         this.SerialNumberEdit.Location = new System.Drawing.Point(90, 154);
         this.SerialNumberEdit.Name = "SerialNumberEdit";
         this.SerialNumberEdit.Size = new System.Drawing.Size(104, 23);
         this.SerialNumberEdit.TabIndex = 7;
         this.SerialNumberEdit.GotFocus += new System.EventHandler(this.SerialNumberEdit_GotFocus);
         this.SerialNumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
         this.SerialNumberEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SerialNumberEdit_Validating);
         // 
         // QuantityEdit
         // 
         this.QuantityEdit.Location = new System.Drawing.Point(90, 176);
         this.QuantityEdit.Name = "QuantityEdit";
         this.QuantityEdit.Size = new System.Drawing.Size(104, 23);
         this.QuantityEdit.TabIndex = 8;
         this.QuantityEdit.Validated += new System.EventHandler(this.QuantityEdit_Validating);
         this.QuantityEdit.GotFocus += new System.EventHandler(this.QuantityEdit_GotFocus);
         this.QuantityEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
         // 
         // SiteEdit
         // 
         this.SiteEdit.Location = new System.Drawing.Point(90, 66);
         this.SiteEdit.Name = "SiteEdit";
         this.SiteEdit.Size = new System.Drawing.Size(104, 23);
         this.SiteEdit.TabIndex = 3;
         this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
         this.SiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
         this.SiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SiteEdit_Validating);
         // 
         // CloseButton
         // 
         this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
         this.CloseButton.Location = new System.Drawing.Point(197, 257);
         this.CloseButton.Name = "CloseButton";
         this.CloseButton.NotificationNumber = 0;
         this.CloseButton.Size = new System.Drawing.Size(28, 28);
         this.CloseButton.TabIndex = 44;
         this.CloseButton.Text = "*Close";
         this.CloseButton.ToolTip = "";
         this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
         // 
         // ResetButton
         // 
         this.ResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.ResetButton.Image = ((System.Drawing.Image)(resources.GetObject("ResetButton.Image")));
         this.ResetButton.Location = new System.Drawing.Point(3, 257);
         this.ResetButton.Name = "ResetButton";
         this.ResetButton.NotificationNumber = 0;
         this.ResetButton.Size = new System.Drawing.Size(28, 28);
         this.ResetButton.TabIndex = 45;
         this.ResetButton.Text = "*Reset";
         this.ResetButton.ToolTip = "";
         this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
         // 
         // OrderInfoLabel
         // 
         this.OrderInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         this.OrderInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("OrderInfoLabel.Image")));
         this.OrderInfoLabel.Location = new System.Drawing.Point(200, 0);
         this.OrderInfoLabel.Name = "OrderInfoLabel";
         this.OrderInfoLabel.NotificationNumber = 0;
         this.OrderInfoLabel.Size = new System.Drawing.Size(24, 20);
         this.OrderInfoLabel.TabIndex = 0;
         this.OrderInfoLabel.Text = "i";
         this.OrderInfoLabel.ToolTip = "";
         this.OrderInfoLabel.Click += new System.EventHandler(this.OrderInfoLabel_Click);
         // 
         // ItemInfoLabel
         // 
         this.ItemInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         this.ItemInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ItemInfoLabel.Image")));
         this.ItemInfoLabel.Location = new System.Drawing.Point(200, 22);
         this.ItemInfoLabel.Name = "ItemInfoLabel";
         this.ItemInfoLabel.NotificationNumber = 0;
         this.ItemInfoLabel.Size = new System.Drawing.Size(24, 20);
         this.ItemInfoLabel.TabIndex = 1;
         this.ItemInfoLabel.Text = "i";
         this.ItemInfoLabel.ToolTip = "";
         this.ItemInfoLabel.Click += new System.EventHandler(this.ItemInfoLabel_Click);
         // 
         // KitItemInfoLabel
         // 
         this.KitItemInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         this.KitItemInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("KitItemInfoLabel.Image")));
         this.KitItemInfoLabel.Location = new System.Drawing.Point(200, 0);
         this.KitItemInfoLabel.Name = "KitItemInfoLabel";
         this.KitItemInfoLabel.NotificationNumber = 0;
         this.KitItemInfoLabel.Size = new System.Drawing.Size(24, 20);
         this.KitItemInfoLabel.TabIndex = 2;
         this.KitItemInfoLabel.Text = "i";
         this.KitItemInfoLabel.ToolTip = "";
         this.KitItemInfoLabel.Click += new System.EventHandler(this.KitItemInfoLabel_Click);
         // 
         // SiteInfoLabel
         // 
         this.SiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         this.SiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SiteInfoLabel.Image")));
         this.SiteInfoLabel.Location = new System.Drawing.Point(200, 66);
         this.SiteInfoLabel.Name = "SiteInfoLabel";
         this.SiteInfoLabel.NotificationNumber = 0;
         this.SiteInfoLabel.Size = new System.Drawing.Size(24, 20);
         this.SiteInfoLabel.TabIndex = 3;
         this.SiteInfoLabel.Text = "i";
         this.SiteInfoLabel.ToolTip = "";
         this.SiteInfoLabel.Click += new System.EventHandler(this.SiteInfoLabel_Click);
         // 
         // LocationInfoLabel
         // 
         this.LocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         this.LocationInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LocationInfoLabel.Image")));
         this.LocationInfoLabel.Location = new System.Drawing.Point(200, 88);
         this.LocationInfoLabel.Name = "LocationInfoLabel";
         this.LocationInfoLabel.NotificationNumber = 0;
         this.LocationInfoLabel.Size = new System.Drawing.Size(24, 20);
         this.LocationInfoLabel.TabIndex = 4;
         this.LocationInfoLabel.Text = "i";
         this.LocationInfoLabel.ToolTip = "";
         this.LocationInfoLabel.Click += new System.EventHandler(this.LocationInfoLabel_Click);
         // 
         // SerialNumberInfoLabel
         // 
         this.SerialNumberInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         this.SerialNumberInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SerialNumberInfoLabel.Image")));
         this.SerialNumberInfoLabel.Location = new System.Drawing.Point(200, 154);
         this.SerialNumberInfoLabel.Name = "SerialNumberInfoLabel";
         this.SerialNumberInfoLabel.NotificationNumber = 0;
         this.SerialNumberInfoLabel.Size = new System.Drawing.Size(24, 20);
         this.SerialNumberInfoLabel.TabIndex = 50;
         this.SerialNumberInfoLabel.Text = "i";
         this.SerialNumberInfoLabel.ToolTip = "";
         this.SerialNumberInfoLabel.Click += new System.EventHandler(this.SerialNumberInfoLabel_Click);
         // 
         // LotInfoLabel
         // 
         this.LotInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         this.LotInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LotInfoLabel.Image")));
         this.LotInfoLabel.Location = new System.Drawing.Point(200, 110);
         this.LotInfoLabel.Name = "LotInfoLabel";
         this.LotInfoLabel.NotificationNumber = 0;
         this.LotInfoLabel.Size = new System.Drawing.Size(24, 20);
         this.LotInfoLabel.TabIndex = 51;
         this.LotInfoLabel.Text = "i";
         this.LotInfoLabel.ToolTip = "";
         this.LotInfoLabel.Click += new System.EventHandler(this.LotInfoLabel_Click);
         // 
         // DateCodeInfoLabel
         // 
         this.DateCodeInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         this.DateCodeInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("DateCodeInfoLabel.Image")));
         this.DateCodeInfoLabel.Location = new System.Drawing.Point(200, 132);
         this.DateCodeInfoLabel.Name = "DateCodeInfoLabel";
         this.DateCodeInfoLabel.NotificationNumber = 0;
         this.DateCodeInfoLabel.Size = new System.Drawing.Size(24, 20);
         this.DateCodeInfoLabel.TabIndex = 52;
         this.DateCodeInfoLabel.Text = "i";
         this.DateCodeInfoLabel.ToolTip = "";
         this.DateCodeInfoLabel.Click += new System.EventHandler(this.DateCodeInfoLabel_Click);
         // 
         // SummaryButton
         // 
         this.SummaryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.SummaryButton.Image = ((System.Drawing.Image)(resources.GetObject("SummaryButton.Image")));
         this.SummaryButton.Location = new System.Drawing.Point(37, 257);
         this.SummaryButton.Name = "SummaryButton";
         this.SummaryButton.NotificationNumber = 0;
         this.SummaryButton.Size = new System.Drawing.Size(28, 28);
         this.SummaryButton.TabIndex = 53;
         this.SummaryButton.Text = "Summary";
         this.SummaryButton.ToolTip = "";
         this.SummaryButton.Click += new System.EventHandler(this.SummaryButton_Click);
         // 
         // DateCodePicker
         // 
         this.DateCodePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
         this.DateCodePicker.Location = new System.Drawing.Point(90, 132);
         this.DateCodePicker.Name = "DateCodePicker";
         this.DateCodePicker.Size = new System.Drawing.Size(104, 24);
         this.DateCodePicker.TabIndex = 57;
         this.DateCodePicker.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
         this.DateCodePicker.ValueChanged += new System.EventHandler(this.DateCodePicker_ValueChanged);
         this.DateCodePicker.GotFocus += new System.EventHandler(this.DateCodePicker_GotFocus);
         // 
         // UomLabel
         // 
         this.UomLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.UomLabel.FontName = "Tahoma";
         this.UomLabel.FontSize = 9;
         this.UomLabel.FontStyle = System.Drawing.FontStyle.Regular;
         this.UomLabel.Location = new System.Drawing.Point(1, 44);
         this.UomLabel.Name = "UomLabel";
         this.UomLabel.Size = new System.Drawing.Size(86, 22);
         this.UomLabel.TabIndex = 59;
         this.UomLabel.Text = "* Uom:";
         this.UomLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
         // 
         // cmbUom
         // 
         this.cmbUom.Location = new System.Drawing.Point(90, 45);
         this.cmbUom.Name = "cmbUom";
         this.cmbUom.Size = new System.Drawing.Size(104, 23);
         this.cmbUom.TabIndex = 58;
         this.cmbUom.SelectedIndexChanged += new System.EventHandler(this.cmbUom_SelectedIndexChanged);
         // 
         // ConversionLabel
         // 
         this.ConversionLabel.Location = new System.Drawing.Point(90, 200);
         this.ConversionLabel.Name = "ConversionLabel";
         this.ConversionLabel.Size = new System.Drawing.Size(104, 20);
         // 
         // ShipForm
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         this.BackColor = System.Drawing.Color.WhiteSmoke;
         this.ClientSize = new System.Drawing.Size(228, 288);
         this.Controls.Add(this.ConversionLabel);
         this.Controls.Add(this.UomLabel);
         this.Controls.Add(this.cmbUom);
         this.Controls.Add(this.SummaryButton);
         this.Controls.Add(this.DateCodeInfoLabel);
         this.Controls.Add(this.LotInfoLabel);
         this.Controls.Add(this.SerialNumberInfoLabel);
         this.Controls.Add(this.OrderInfoLabel);
         this.Controls.Add(this.ItemInfoLabel);
         this.Controls.Add(this.KitItemInfoLabel);
         this.Controls.Add(this.SiteInfoLabel);
         this.Controls.Add(this.LocationInfoLabel);
         this.Controls.Add(this.OKButton);
         this.Controls.Add(this.ItemEdit);
         this.Controls.Add(this.ItemNumberLabel);
         this.Controls.Add(this.LocationLabel);
         this.Controls.Add(this.OrderLabel);
         this.Controls.Add(this.LotLabel);
         this.Controls.Add(this.DateCodeLabel);
         this.Controls.Add(this.SerialNumberLabel);
         this.Controls.Add(this.QuantityLabel);
         this.Controls.Add(this.LocationEdit);
         this.Controls.Add(this.OrderEdit);
         this.Controls.Add(this.LotEdit);
         this.Controls.Add(this.DateCodeEdit);
         this.Controls.Add(this.SerialNumberEdit);
         this.Controls.Add(this.QuantityEdit);
         this.Controls.Add(this.CloseButton);
         this.Controls.Add(this.ResetButton);
         this.Controls.Add(this.SiteEdit);
         this.Controls.Add(this.SiteLabel);
         this.Controls.Add(this.KitItemNumberLabel);
         this.Controls.Add(this.KitItemEdit);
         this.Controls.Add(this.ButtonKitInfo);
         this.Controls.Add(this.DateCodePicker);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ShipForm";
         this.Text = "* Ship";
         this.Load += new System.EventHandler(this.ShipForm_Load);
         this.ResumeLayout(false);

      }
      #endregion

      protected Pelmevia.Mobile.CustomControl.ImageButton ButtonKitInfo;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel KitItemNumberLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemNumberLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel LocationLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel POLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel SupplierLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel CustomerLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel LotLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel DateCodeLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel SerialNumberLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel QuantityLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel SiteLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel FromSiteLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel ToSiteLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel FromLocationLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel ToLocationLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton ItemInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton KitItemInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton SiteInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton LocationInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton SupplierInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton CustomerInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton FromSiteInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton ToSiteInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton FromLocationInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton ToLocationInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton POInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel OrderLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton OrderInfoLabel;
      protected System.Windows.Forms.TextBox OrderEdit;
      protected System.Windows.Forms.TextBox ItemEdit;
      protected System.Windows.Forms.TextBox KitItemEdit;
      protected System.Windows.Forms.TextBox LocationEdit;
      protected System.Windows.Forms.TextBox POEdit;
      protected System.Windows.Forms.TextBox SupplierEdit;
      protected System.Windows.Forms.TextBox LotEdit;
      protected System.Windows.Forms.TextBox DateCodeEdit;
      protected System.Windows.Forms.TextBox SerialNumberEdit;
      protected System.Windows.Forms.TextBox QuantityEdit;
      protected Pelmevia.Mobile.CustomControl.ImageButton OKButton;
      protected Pelmevia.Mobile.CustomControl.ImageButton CloseButton;
      protected Pelmevia.Mobile.CustomControl.ImageButton ResetButton;
      protected System.Windows.Forms.TextBox SiteEdit;
      protected System.Windows.Forms.TextBox CustomerEdit;
      protected System.Windows.Forms.TextBox FromSiteEdit;
      protected System.Windows.Forms.TextBox ToSiteEdit;
      protected System.Windows.Forms.TextBox FromLocationEdit;
      protected System.Windows.Forms.TextBox ToLocationEdit;
      protected System.Windows.Forms.TextBox TranCodeEdit;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel TranCodeLabel;
      protected System.Windows.Forms.TextBox ReasonEdit;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel ReasonLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton ReasonInfoLabel;
      protected System.Windows.Forms.ComboBox ComputationInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel RequestNumberLabel;
      protected System.Windows.Forms.TextBox RequestNumberEdit;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel DueDateOptionLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel DateOptionLabel;
      protected System.Windows.Forms.ComboBox DueDateTypeCombo;
      protected Pelmevia.Mobile.CustomControl.DateTimePicker DueDatePicker;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemDescLabel;
      protected System.Windows.Forms.TextBox ItemDesc;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemAltNumberLabel;
      protected System.Windows.Forms.TextBox ItemAltNumber;
      protected System.Windows.Forms.Label ItemFillOutLabel;
      protected System.Windows.Forms.CheckBox RefNumber;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemRefNumberLabel;
      protected System.Windows.Forms.CheckBox ItemSupplier;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemSupplierLabel;
      protected System.Windows.Forms.CheckBox ItemCustomer;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemCustomerLabel;
      protected System.Windows.Forms.Label ItemTrackByLabel;
      protected System.Windows.Forms.CheckBox ItemSN;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemSNLabel;
      protected System.Windows.Forms.CheckBox ItemLot;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemLotLabel;
      protected System.Windows.Forms.CheckBox ItemDateCode;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemDateCodeLabel;
      protected System.Windows.Forms.CheckBox ItemPallet;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemPalletLabel;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel NumOfReceiptLabel;
      protected System.Windows.Forms.TextBox NumOfReceipt;
      private System.Windows.Forms.MainMenu mainMenu1;
      protected Pelmevia.Mobile.CustomControl.ImageButton SerialNumberInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton LotInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton DateCodeInfoLabel;
      protected Pelmevia.Mobile.CustomControl.ImageButton SummaryButton;
      private System.Windows.Forms.DateTimePicker DateCodePicker;
      protected Pelmevia.Mobile.CustomControl.ClickableLabel UomLabel;
      private System.Windows.Forms.ComboBox cmbUom;
      private System.Windows.Forms.Label ConversionLabel;
   }
}
