/*
 * Runs the sign-in screen of a handheld inventory client: it collects a tenant name, device name,
 * user name and password, then signs in and prepares the local database before closing with an OK
 * result. Logon_Load restores the saved tenant and device names, pins those fields read-only and
 * picks the first field still needing input. ClickOKButton checks the fields in screen order,
 * builds the server URL and logs in. It then checks app-version agreement, fetches the user's
 * privileges and validates the device name against the service. Finally it downloads or reopens
 * the database and fills the signed-in user state in WtPpcUtility.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Inventory;
using IO.Swagger.Model;
using Pelmevia.Utility;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Microsoft.WindowsCE.Forms;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using System.IO;

namespace Pelmevia.Mobile.PPC
{
	/// <summary>
	/// Summary description for Logon.
	/// </summary>
	public class Logon: ScannableBaseForm
	{
		#region Private Attributes

		private ClickableLabel LogonLabel;
		private TextBox LogonEdit;
		private TextBox PasswordEdit;
		private Button OKButton;
		private ImageButton CancelButton;
		private ClickableLabel DeviceNameLabel;
		private ClickableLabel ServerUrlLabel;
		private TextBox DeviceNameEdit;
		/// <summary>
		/// Holds a tenant name rather than a full address; ClickOKButton turns it into the server
		/// URL.
		/// </summary>
		private TextBox ServerUrlEdit;
		private ImageButton InfoButton;
		private ClickableLabel PasswordLabel;
		/// <summary>
		/// Never shown; its checked state is only set from the stored Secured flag at load.
		/// </summary>
		private CheckBox UseHttpsCheck;

		/// <summary>
		/// Logo drawn by OnPaint across the top of the form; null means nothing is drawn.
		/// </summary>
		private Bitmap m_bmpLogo;

		#endregion Private Attributes

		#region Constructor

		public Logon()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		} 

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#endregion Constructor

		#region Windows Form Designer generated code

		/// <summary>
		/// LoadLanguageStrings later overwrites the Text of the labels, OK button and Exit button.
		/// Only the tenant and device labels get a Click handler here, so only those two can be
		/// pinned by tapping.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Logon));
			this.LogonLabel = new ClickableLabel();
			this.LogonEdit = new TextBox();
			this.PasswordEdit = new TextBox();
			this.PasswordLabel = new ClickableLabel();
			this.OKButton = new Button();
			this.CancelButton = new ImageButton();
			this.DeviceNameLabel = new ClickableLabel();
			this.ServerUrlLabel = new ClickableLabel();
			this.DeviceNameEdit = new TextBox();
			this.ServerUrlEdit = new TextBox();
			this.InfoButton = new ImageButton();
			this.UseHttpsCheck = new CheckBox();
			this.SuspendLayout();
			// 
			// LogonLabel
			// 
			this.LogonLabel.BorderStyle = BorderStyle.None;
			this.LogonLabel.FontName = "Tahoma";
			this.LogonLabel.FontSize = 9;
			this.LogonLabel.FontStyle = FontStyle.Regular;
			this.LogonLabel.Location = new Point(8, 145);
			this.LogonLabel.Name = "LogonLabel";
			this.LogonLabel.Size = new Size(88, 22);
			this.LogonLabel.TabIndex = 17;
			this.LogonLabel.Text = "* User Name:";
			this.LogonLabel.TextAlignment = ContentAlignment.TopLeft;
			// 
			// LogonEdit
			// 
			this.LogonEdit.AcceptsReturn = true;
			this.LogonEdit.AcceptsTab = true;
			this.LogonEdit.Location = new Point(104, 145);
			this.LogonEdit.Name = "LogonEdit";
			this.LogonEdit.Size = new Size(128, 23);
			this.LogonEdit.TabIndex = 4;
			this.LogonEdit.GotFocus += new EventHandler(this.LogonEdit_GotFocus);
			this.LogonEdit.KeyPress += new KeyPressEventHandler(this.ProcessKeyPress);
			this.LogonEdit.LostFocus += new EventHandler(this.LogonEdit_LostFocus);
			// 
			// PasswordEdit
			// 
			this.PasswordEdit.AcceptsReturn = true;
			this.PasswordEdit.AcceptsTab = true;
			this.PasswordEdit.Location = new Point(104, 169);
			this.PasswordEdit.Name = "PasswordEdit";
			this.PasswordEdit.PasswordChar = '*';
			this.PasswordEdit.Size = new Size(128, 23);
			this.PasswordEdit.TabIndex = 5;
			this.PasswordEdit.GotFocus += new EventHandler(this.PasswordEdit_GotFocus);
			this.PasswordEdit.KeyPress += new KeyPressEventHandler(this.ProcessKeyPress);
			this.PasswordEdit.LostFocus += new EventHandler(this.PasswordEdit_LostFocus);
			// 
			// PasswordLabel
			// 
			this.PasswordLabel.BorderStyle = BorderStyle.None;
			this.PasswordLabel.FontName = "Tahoma";
			this.PasswordLabel.FontSize = 9;
			this.PasswordLabel.FontStyle = FontStyle.Regular;
			this.PasswordLabel.Location = new Point(8, 169);
			this.PasswordLabel.Name = "PasswordLabel";
			this.PasswordLabel.Size = new Size(88, 22);
			this.PasswordLabel.TabIndex = 16;
			this.PasswordLabel.Text = "* Password:";
			this.PasswordLabel.TextAlignment = ContentAlignment.TopLeft;
			// 
			// OKButton
			// 
			this.OKButton.Location = new Point(146, 209);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new Size(86, 24);
			this.OKButton.TabIndex = 6;
			this.OKButton.Text = "* OK";
			this.OKButton.Click += new EventHandler(this.OKButton_Click);
			// 
			// CancelButton
			// 
			this.CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.CancelButton.Image = (Image)resources.GetObject("CancelButton.Image");
			this.CancelButton.Location = new Point(603, 422);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.NotificationNumber = 0;
			this.CancelButton.Size = new Size(28, 28);
			this.CancelButton.TabIndex = 7;
			this.CancelButton.Text = "* Exit";
			this.CancelButton.ToolTip = "";
			this.CancelButton.Click += new EventHandler(this.CancelButton_Click);
			// 
			// DeviceNameLabel
			// 
			this.DeviceNameLabel.BorderStyle = BorderStyle.None;
			this.DeviceNameLabel.FontName = "Tahoma";
			this.DeviceNameLabel.FontSize = 9;
			this.DeviceNameLabel.FontStyle = FontStyle.Regular;
			this.DeviceNameLabel.Location = new Point(8, 97);
			this.DeviceNameLabel.Name = "DeviceNameLabel";
			this.DeviceNameLabel.Size = new Size(86, 22);
			this.DeviceNameLabel.TabIndex = 15;
			this.DeviceNameLabel.Text = "* Device Name:";
			this.DeviceNameLabel.TextAlignment = ContentAlignment.TopLeft;
			this.DeviceNameLabel.Click += new EventHandler(this.LabelClick);
			// 
			// ServerUrlLabel
			// 
			this.ServerUrlLabel.BorderStyle = BorderStyle.None;
			this.ServerUrlLabel.FontName = "Tahoma";
			this.ServerUrlLabel.FontSize = 9;
			this.ServerUrlLabel.FontStyle = FontStyle.Regular;
			this.ServerUrlLabel.Location = new Point(8, 73);
			this.ServerUrlLabel.Name = "ServerUrlLabel";
			this.ServerUrlLabel.Size = new Size(88, 20);
			this.ServerUrlLabel.TabIndex = 14;
			this.ServerUrlLabel.Text = "*Tenant Name:";
			this.ServerUrlLabel.TextAlignment = ContentAlignment.TopLeft;
			this.ServerUrlLabel.Click += new EventHandler(this.LabelClick);
			// 
			// DeviceNameEdit
			// 
			this.DeviceNameEdit.AcceptsReturn = true;
			this.DeviceNameEdit.AcceptsTab = true;
			this.DeviceNameEdit.Location = new Point(104, 97);
			this.DeviceNameEdit.Name = "DeviceNameEdit";
			this.DeviceNameEdit.Size = new Size(128, 23);
			this.DeviceNameEdit.TabIndex = 12;
			this.DeviceNameEdit.GotFocus += new EventHandler(this.DeviceNameEdit_GotFocus);
			this.DeviceNameEdit.KeyPress += new KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// ServerUrlEdit
			// 
			this.ServerUrlEdit.AcceptsReturn = true;
			this.ServerUrlEdit.AcceptsTab = true;
			this.ServerUrlEdit.Location = new Point(104, 73);
			this.ServerUrlEdit.Name = "ServerUrlEdit";
			this.ServerUrlEdit.Size = new Size(128, 23);
			this.ServerUrlEdit.TabIndex = 13;
			this.ServerUrlEdit.GotFocus += new EventHandler(this.ServerUrlEdit_GotFocus);
			this.ServerUrlEdit.KeyPress += new KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// InfoButton
			// 
			this.InfoButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.InfoButton.Image = (Image)resources.GetObject("InfoButton.Image");
			this.InfoButton.Location = new Point(8, 422);
			this.InfoButton.Name = "InfoButton";
			this.InfoButton.NotificationNumber = 0;
			this.InfoButton.Size = new Size(28, 28);
			this.InfoButton.TabIndex = 18;
			this.InfoButton.Text = "* Exit";
			this.InfoButton.ToolTip = "";
			this.InfoButton.Click += new EventHandler(this.InfoButton_Click);
			// 
			// UseHttpsCheck
			// 
			this.UseHttpsCheck.Checked = true;
			this.UseHttpsCheck.CheckState = CheckState.Checked;
			this.UseHttpsCheck.Location = new Point(104, 121);
			this.UseHttpsCheck.Name = "UseHttpsCheck";
			this.UseHttpsCheck.Size = new Size(128, 20);
			this.UseHttpsCheck.TabIndex = 19;
			this.UseHttpsCheck.Text = "*Use HTTPS";
			this.UseHttpsCheck.Visible = false;
			// 
			// Logon
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.ClientSize = new Size(638, 455);
			this.Controls.Add(this.UseHttpsCheck);
			this.Controls.Add(this.InfoButton);
			this.Controls.Add(this.ServerUrlEdit);
			this.Controls.Add(this.DeviceNameEdit);
			this.Controls.Add(this.ServerUrlLabel);
			this.Controls.Add(this.DeviceNameLabel);
			this.Controls.Add(this.PasswordLabel);
			this.Controls.Add(this.LogonLabel);
			this.Controls.Add(this.LogonEdit);
			this.Controls.Add(this.PasswordEdit);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.CancelButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Logon";
			this.Load += new EventHandler(this.Logon_Load);
			this.ResumeLayout(false);
		}

		#endregion Windows Form Designer generated code

		#region Events
		private void Logon_Load(object sender, EventArgs e)
		{
			try
			{
				// The wait cursor covers the whole setup and is reset in the finally block, even
				// when setup fails and the form closes.
				Cursor.Current = Cursors.WaitCursor;

				MinimizeBox = false;
				MaximizeBox = false;

				m_bmpLogo = WtImage.InventoryCloudLogo;

				// Init Form
				WtMobileUtility.CenterForm(this);
				WtMobileUtility.InitializeForm(this);

				// Must run before LabelClick below, because LabelClick only acts on labels found
				// in ControlList.
				InitializeControlArray();
				LoadLanguageStrings();
				// Must precede the LabelClick calls: LogonToggleLabel decides pinned or unpinned
				// by comparing the label's BackColor with the main background colour.
				SetColors();
				SetFonts();

				//Load saved tenant name
				string sTenantName = WtConfigData.TenantName;
				if (!string.IsNullOrEmpty(sTenantName))
				{
					// Pinning a restored value makes the box read-only, so the user taps the label
					// to edit it again.
					ServerUrlEdit.Text = sTenantName;
					//toggle off appearance of this control
					LabelClick(ServerUrlLabel, null);
				}
				//Load secure use
				Boolean secured = WtConfigData.Secured;
				UseHttpsCheck.Checked = secured;

				//Load saved device name
				string sDeviceName = WtConfigData.DeviceName;
				if (!string.IsNullOrEmpty(sDeviceName))
				{
					DeviceNameEdit.Text = sDeviceName;
					//toggle off appearance of this control
					LabelClick(DeviceNameLabel, null);
				}

				//Set focus
				if (!string.IsNullOrEmpty(sTenantName))
				{
					// Focus goes to the first field still empty in screen order: tenant, then
					// device, then user name.
					if (!string.IsNullOrEmpty(sDeviceName))
					{
						//Everything is setup
						LogonEdit.Focus();
					}
					else
					{
						//no device name
						DeviceNameEdit.Focus();
					}
				}
				else
				{
					ServerUrlEdit.Focus();
				}
			}
			catch (Exception ex)
			{
				WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
				// A failed setup closes the form without setting DialogResult.
				Close();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			// Runs after try/finally, so it also runs when setup failed and Close was already
			// called.
			if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
			{
				this.WindowState = FormWindowState.Maximized; 
			}
		}
		override protected void OnPaint(PaintEventArgs e)
		{
			if (m_bmpLogo != null)
			{
				// Scales the logo to the client width less a 10-pixel margin on each side, keeping
				// its aspect ratio. Example: a client width of 638 gives a drawn width of 618; a
				// 309-by-50 logo gives ratio 2 and a drawn height of 100.
				double ratio = (double)(ClientSize.Width - 20) / m_bmpLogo.Width;
				Rectangle rect = new Rectangle(10, 10, ClientSize.Width - 20, (int)(m_bmpLogo.Height * ratio));
				System.Drawing.Imaging.ImageAttributes imgAttrib = new System.Drawing.Imaging.ImageAttributes();
				e.Graphics.DrawImage(m_bmpLogo, rect, 0, 0, m_bmpLogo.Width, m_bmpLogo.Height, GraphicsUnit.Pixel, imgAttrib);
			}
			base.OnPaint(e);
		}
		#endregion Events

		#region Private Functions
		/// <summary>
		/// The order of entries sets the indices that the GotFocus handlers pass to
		/// Set_gnCurrentControl: 0 tenant, 1 device, 2 user name, 3 password.
		/// </summary>
		private void InitializeControlArray()
		{
			// Clearing first keeps a repeated load from adding the same four entries twice.
			ControlList.Clear();

			WtControl wtControl = new WtControl();
			wtControl.ControlObj = ServerUrlEdit;
			wtControl.LabelControlObj = ServerUrlLabel;
			wtControl.CtlEnabled = true;
			wtControl.CtlPinned = false;
			ControlList.Add(wtControl);

			wtControl = new WtControl();
			wtControl.ControlObj = DeviceNameEdit;
			wtControl.LabelControlObj = DeviceNameLabel;
			wtControl.CtlEnabled = true;
			wtControl.CtlPinned = false;
			ControlList.Add(wtControl);

			wtControl = new WtControl();
			wtControl.ControlObj = LogonEdit;
			wtControl.LabelControlObj = LogonLabel;
			wtControl.CtlEnabled = true;
			wtControl.CtlPinned = false;
			ControlList.Add(wtControl);

			wtControl = new WtControl();
			wtControl.ControlObj = PasswordEdit;
			wtControl.LabelControlObj = PasswordLabel;
			wtControl.CtlEnabled = true;
			wtControl.CtlPinned = false;
			ControlList.Add(wtControl);
		}

		private void LoadLanguageStrings()
		{
			//You can't use a placeholder on button title, since 
			//image is behind it.

			Text                                    = WtLanguageStrings.MOBILEINVENTORY_PPC_LOGON_TITLE;
            ServerUrlLabel.Text                     = WtLanguageStrings.MOBILE_PPC_TENANT_URL;
            DeviceNameLabel.Text                    = WtLanguageStrings.MOBILE_PPC_DEVICE_NAME;
			LogonLabel.Text							= WtLanguageStrings.MOBILEINVENTORY_PPC_LOGON_USER;
			PasswordLabel.Text						= WtLanguageStrings.MOBILEINVENTORY_PPC_LOGON_PASSWORD;

			OKButton.Text							= WtLanguageStrings.OK_BUTTON;
			CancelButton.Text						= WtLanguageStrings.EXIT_BUTTON;
		}

		/// <summary>
		/// The label background set here doubles as the unpinned marker that LogonToggleLabel
		/// tests.
		/// </summary>
		private void SetColors()
		{
			BackColor = WtColorScheme.MainBackGroundBlue;

			OKButton.BackColor      = WtColorScheme.LightBlueHighlight;
			OKButton.ForeColor      = WtColorScheme.LightWhite;

			ServerUrlLabel.BackColor			= WtColorScheme.MainBackGroundBlue;
			ServerUrlLabel.ForeColor			= WtColorScheme.LightWhite;
			ServerUrlEdit.BackColor				= WtColorScheme.LightWhite;
			ServerUrlEdit.ForeColor				= WtColorScheme.DarkerGray;
			DeviceNameLabel.BackColor			= WtColorScheme.MainBackGroundBlue;
			DeviceNameLabel.ForeColor			= WtColorScheme.LightWhite;
			DeviceNameEdit.BackColor			= WtColorScheme.LightWhite;
			DeviceNameEdit.ForeColor			= WtColorScheme.DarkerGray;

			LogonLabel.BackColor				= WtColorScheme.MainBackGroundBlue;
			LogonLabel.ForeColor				= WtColorScheme.LightWhite;
			LogonEdit.BackColor					= WtColorScheme.LightWhite;
			LogonEdit.ForeColor					= WtColorScheme.DarkerGray;
			PasswordLabel.BackColor				= WtColorScheme.MainBackGroundBlue;
			PasswordLabel.ForeColor				= WtColorScheme.LightWhite;
			PasswordEdit.BackColor				= WtColorScheme.LightWhite;
			PasswordEdit.ForeColor				= WtColorScheme.DarkerGray;
		}

		private void SetFonts()
		{
		    SetLabelFont(ServerUrlLabel);
		    SetLabelFont(DeviceNameLabel);
		    SetLabelFont(LogonLabel);
			SetLabelFont(PasswordLabel);

		    SetTextBoxFont(ServerUrlEdit);
		    SetTextBoxFont(DeviceNameEdit);
			SetTextBoxFont(LogonEdit);
			SetTextBoxFont(PasswordEdit);
		}

		#endregion Private Functions

		#region Control Event Functions

		private void CancelButton_Click(object sender, EventArgs e)
		{
			ClickCancelButton();
		}
		/// <summary>
		/// Overrides the base form's hook, so the Exit button and any base-class call share this
		/// path and report Cancel to the caller.
		/// </summary>
		protected override void ClickCancelButton()
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void InfoButton_Click(object sender, EventArgs e)
		{
			// Shown modally, so the dispose after it runs only once the dialog is closed.
			HelpAbout dlgAbout = new HelpAbout();
			dlgAbout.ShowDialog();
			dlgAbout.Dispose();
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			ClickOKButton();
		}
        
        /// <summary>
        /// Returns false, shows a message and focuses the box when it has no text. The field name
        /// in the message is the label text with colons removed, for example "Device Name:" becomes
        /// "Device Name". Text that is only spaces passes this check and is trimmed to empty by the
        /// callers afterwards.
        /// </summary>
        private bool CheckFieldEmpty(TextBox tbControl, string sFieldName)
        {
            if (String.IsNullOrEmpty(tbControl.Text))
            {
                Cursor.Current = Cursors.Default;
                // The caller had shown the wait cursor; hiding it here keeps it from staying over
                // the message box.
                Cursor.Hide();

                sFieldName = sFieldName.Replace(":", "");
                MessageBox.Show(string.Format(WtLanguageStrings.MOBILE_PPC_VALIDATION_NO_VALUE, sFieldName));
                tbControl.Focus();
                
                return false;
            }

            return true;
        }

		/// <summary>
		/// Steps run in a fixed order, and any early return leaves the form open with no
		/// DialogResult set. The tenant name and server URL are saved before the later checks, so
		/// they stay stored even when sign-in fails.
		/// </summary>
		protected override void ClickOKButton()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				Cursor.Show();
                PelmeviaLogger.Log(WtLogLevel.WtInfo, "Login ClickOKButton()");

                // Check server url
                if (CheckFieldEmpty(ServerUrlEdit, WtLanguageStrings.MOBILE_PPC_TENANT_URL) == false)
                {
                    return;
                }

                WtConfigData.TenantName = ServerUrlEdit.Text.Trim();

                MobileApi.ServerUrl = ServerUrlEdit.Text.Trim();
				MobileApi.ServerUrl = ServerUrlEdit.Text.Trim();
				if (!MobileApi.ServerUrl.Contains("http"))
				{
					MobileApi.ServerUrl = "https://" + MobileApi.ServerUrl;
				}

				bool ServerUrlChanged = false;
				// The stored URL is compared before it is overwritten on the next step; a changed
				// server forces a fresh database download further down.
				if (WtConfigData.ServerUrl != MobileApi.ServerUrl)
				{
					//server url has changed
					ServerUrlChanged = true;
				}
				WtConfigData.ServerUrl = MobileApi.ServerUrl;
				
				// Check device name
                if (CheckFieldEmpty(DeviceNameEdit, WtLanguageStrings.MOBILE_PPC_DEVICE_NAME) == false)
                {
                    return;
                }
                else
                {
                    WtConfigData.DeviceName = DeviceNameEdit.Text.Trim();
                }

				// Check login
                if (CheckFieldEmpty(LogonEdit, WtLanguageStrings.MOBILEINVENTORY_PPC_LOGON_USER) == false)
                {
                    return;
                }

				// Check password
                if (CheckFieldEmpty(PasswordEdit, WtLanguageStrings.MOBILEINVENTORY_PPC_LOGON_PASSWORD) == false)
                {
                    return;
                }

				// A failed login returns without any message from this method.
				if (MobileApi.Login( LogonEdit.Text.Trim(), PasswordEdit.Text.Trim()) == false)
				{
					return;
				}

				// Check current app version
				Cursor.Current = Cursors.WaitCursor;
				Cursor.Show();
				IO.Swagger.Api.PublicMobileDataApi api = new IO.Swagger.Api.PublicMobileDataApi(MobileApi.ApiClient);
				PelmeviaResultOfString appVersionResult = api.PublicMobileDataGetSupportedAppVersion("windowsmobile");
				// Any HasError value other than true is treated as success here.
				if (appVersionResult.HasError != true)
				{
					var appVersion = appVersionResult.Data;
					if (!string.IsNullOrEmpty(appVersion))
					{
						double latestVersioNumber = 0;
						double currentVersioNumber = 0;
						try
						{
							latestVersioNumber = double.Parse(appVersion);
							PelmeviaLogger.Log(WtLogLevel.WtInfo, "Latest Version: " + latestVersioNumber);
							currentVersioNumber = double.Parse(WtLanguageStrings.APPLICATION_VERSIONNUMBER);
							PelmeviaLogger.Log(WtLogLevel.WtInfo, "Current Version: " + currentVersioNumber);
						}
						catch (Exception ex)
						{
							PelmeviaLogger.Log(WtLogLevel.WtError, ex.ToString());
						}
						// If either parse fails, its number stays 0 and the version check is
						// skipped, so sign-in goes on. Sign-in is blocked both when the service
						// reports a newer version and when this app is newer; only equal numbers
						// pass. Example: latest 2.1 and current 2.0 blocks with the download
						// message.
						if (latestVersioNumber > 0 && currentVersioNumber > 0)
						{
							if (latestVersioNumber > currentVersioNumber)
							{
								//download newest version!
								WtMobileUtility.HandleException("There is a new version of the app available. Please download the most recent version.", WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
								return;
							}
							else if (currentVersioNumber > latestVersioNumber)
							{
								//wait till web version is latest!
								WtMobileUtility.HandleException("You have the latest version of the app, but the website is still being updated. Please wait until the website update has completed and then try again.", WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
								return;
							}
						}
					}
				}
				else
				{
					WtMobileUtility.HandleException("There was an error connecting to the service to verify app version.", WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
					return;
				}

				// Get user privileges
				IO.Swagger.Api.PublicUsersApi usersApi = new IO.Swagger.Api.PublicUsersApi(MobileApi.ApiClient);
				PelmeviaResultOfUserPrivilegeModel result = usersApi.PublicUsersGetUserPrivileges( Pelmevia.Mobile.PPC.Inventory.MobileApi.ApiClient.LoggedInUserId);
				// Any message in the result counts as failure, even when Data is present.
				if (result == null || result.Data == null || (result.Messages != null && result.Messages.Count > 0))
				{
					HideWaitCursorAndShowError(WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_RETRIEVE_USERINFO);
					return;
				}

				// Validate device name
				if (ValidateDeviceName(DeviceNameEdit.Text.Trim(), true) == false)
				{
					return;
				}
				//Store in config
				WtConfigData.DeviceName = MobileApi.DeviceName = DeviceNameEdit.Text.Trim();

                string sDBPath = WtConfigData.DatabasePath;
				if (string.IsNullOrEmpty(sDBPath))
				{
                    // With no stored path, the default is a Database folder under the application
                    // path, and that default is saved for later runs.
                    sDBPath = Path.Combine(WtPpcUtility.AppPath, "Database\\");
					WtConfigData.DatabasePath = sDBPath;
				}
				WtPpcUtility.DatabaseFilePath = Path.Combine(sDBPath , "InventoryCloud.sdf");

                // Check if database needs to be downloaded
				bool bDownloadDatabase = false;
				if (!File.Exists(WtPpcUtility.DatabaseFilePath))
				{
					bDownloadDatabase = true;
				}
				else
				{
					DateTime? dtLastDownloadDateTime = WtConfigData.LastDownload;
					if (dtLastDownloadDateTime.HasValue)
					{
						// The cache expires after MinutesToRefreshCache minutes. Example: last
						// download at 10:00 with 60 minutes set means a login at 11:05 downloads
						// again. An existing file with no recorded download time is never
						// refreshed by this check.
						if (DateTime.Now > dtLastDownloadDateTime.Value.AddMinutes(WtConfigData.MinutesToRefreshCache))
						{
							bDownloadDatabase = true;
						}
					}
				}

				if (bDownloadDatabase || ServerUrlChanged)
				{
					if (MobileApi.DownloadDatabase(true) == false)
					{
						HideWaitCursorAndShowError(WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_DOWNLOAD_DB);
						return;
					}
				}
				else
				{
					// When the existing file cannot be opened, a full download replaces it;
					// otherwise only a background table sync runs.
					if (WtPpcUtility.SetupDatabaseConnection(true) == false)
					{
						//Huge issue with database file used to exist, now is corrupted or missing and can't be recreated
						if (MobileApi.DownloadDatabase(true) == false)
						{
							HideWaitCursorAndShowError(WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_DOWNLOAD_DB);
							return;
						}
					}
					else
					{
                        //Download other tables, without requiring refreshing of cache on server!
                        WtSyncRules.HiddenDownload();
					}
				}
				
				// This will also cause the database to be setup
				if (WtPpcUtility.SetupDatabaseConnection(true) == false)
				{
					return;
				}

                WtPpcUtility.UserLoggedOn = new WtCurrentUser();
                WtPpcUtility.UserLoggedOn.UserID = MobileApi.ApiClient.LoggedInUserId;
                WtPpcUtility.UserLoggedOn.RoleId = result.Data.RoleId.Value;
                WtPpcUtility.UserLoggedOn.UserName = LogonEdit.Text.Trim();

                // Uses the working sites from the privileges fetched earlier, after the database
                // is set up.
                WtPpcUtility.SetUserWorkingSites(Pelmevia.Mobile.PPC.Inventory.MobileApi.ApiClient.LoggedInUserId, result.Data.WorkingSites);

				// Set security privileges
				if (WtPpcUtility.SetUserSecurityPrivileges(result.Data) == false)
				{
					HideWaitCursorAndShowError(WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_SETTING_SECURITY);
					return;
				}

                // Make sure language strings are downloaded
                if (WtLanguageStrings.m_htLanguageStrings == null)
                {
                    WtPpcUtility.PopulateLanguageStrings();
                }

				// OK is reported only after every step above has succeeded.
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Resets and hides the wait cursor before the message box so it does not stay visible
		/// while the error is shown.
		/// </summary>
		private void HideWaitCursorAndShowError(string sErrorText)
		{
			Cursor.Current = Cursors.Default;
			Cursor.Hide();
			MessageBox.Show(sErrorText, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
		}

		private void LogonEdit_LostFocus(object sender, EventArgs e)
		{
		}
		private void PasswordEdit_LostFocus(object sender, EventArgs e)
		{
		}

        private void LogonEdit_GotFocus(object sender, EventArgs e)
        {
            // Index 2 matches the user-name entry added third in InitializeControlArray.
            this.Set_gnCurrentControl(2);
        }

        private void PasswordEdit_GotFocus(object sender, EventArgs e)
        {
            this.Set_gnCurrentControl(3);
        }

        private void ProcessKeyDown2(object sender, KeyEventArgs e)
        {
            // Look for Tab key
            if (e.KeyCode == Keys.Tab)
            {
                SetFocusOnNextAvailControl();
            }
        }

        /// <summary>
        /// Returns true only when the service answers with QueryStatus 0 and no error message. For
        /// status 3 or 4 with a suggested name, the user is asked whether to use it. Whether they
        /// answer yes or no, the method calls itself again with the previous-name check turned off.
        /// Each later pass can prompt again if the service keeps suggesting.
        /// </summary>
        private bool ValidateDeviceName(string sDeviceName, bool bCheckPreviouslyUsedDeviceName)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                String sModel = "";
                String sHardwareProductID = "";
                try
                {
                    // Get hardware and see what type it is
                    DeviceInfo.DecodeHardwareProductID(ref sModel, ref sHardwareProductID);
                }
                catch (Exception exModel)
                {
                    // A failed hardware lookup still lets validation go on, with an empty device
                    // category.
                    PelmeviaLogger.Log(WtLogLevel.WtError, "Error GetDeviceModelAndSerialNumber(): " + exModel.ToString());
                    sModel = "";
                }

                IO.Swagger.Api.PublicMobileDataApi api = new IO.Swagger.Api.PublicMobileDataApi(Pelmevia.Mobile.PPC.Inventory.MobileApi.ApiClient);
                DeviceQueryModel deviceQueryModel = new DeviceQueryModel()
                {
                    CheckPreviousUsedDeviceName = bCheckPreviouslyUsedDeviceName,
                    DeviceName = sDeviceName,
                    DeviceType = "WindowsMobile",
                    DeviceUUID = WtPpcUtility.DeviceUUID,
                    DeviceCategory = sModel
                };

                PelmeviaResultOfDeviceQueryResultModel resultPelmeviaResult = api.PublicMobileDataIsDeviceNameUnique(deviceQueryModel);
                if (resultPelmeviaResult != null && resultPelmeviaResult.Data != null)
                {
                    if (resultPelmeviaResult.Data.QueryStatus != 0 || resultPelmeviaResult.Data.QueryStatus == null || string.IsNullOrEmpty(resultPelmeviaResult.Data.ErrorMessage) == false)
                    {
                        Cursor.Current = Cursors.Default;
                        Cursor.Hide();

                        string sError = "";
                        if (string.IsNullOrEmpty(resultPelmeviaResult.Data.ErrorMessage) == false)
                        {
                            PelmeviaLogger.Log(WtLogLevel.WtInfo, "ValidateDeviceName() service error msg: " + resultPelmeviaResult.Data.ErrorMessage);
                            sError = resultPelmeviaResult.Data.ErrorMessage;
                        }
                        else
                        {
                            sError = WtLanguageStrings.DEVICE_NAME_INVALID;
                        }
                        if (((resultPelmeviaResult.Data.QueryStatus == 3) || (resultPelmeviaResult.Data.QueryStatus == 4)) && string.IsNullOrEmpty(resultPelmeviaResult.Data.SuggestedDeviceName) == false)
                        {
                            // Ask if they want suggestion
                            sError = string.Format(WtLanguageStrings.DEVICE_NAME_SUGGESTION, resultPelmeviaResult.Data.SuggestedDeviceName, sDeviceName);
                            if (MessageBox.Show(sError, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                // Updates both the box and the local name, so the next pass and
                                // ClickOKButton see the suggestion.
                                DeviceNameEdit.Text = sDeviceName = resultPelmeviaResult.Data.SuggestedDeviceName;
                            }
                            // Do another pass with the new value
                            return ValidateDeviceName(sDeviceName, false);
                        }
                        else
                        {
                            MessageBox.Show(sError, Text);
                            // Focus and selection return to the device box so the user can type a
                            // new name at once.
                            DeviceNameEdit.Focus();
                            DeviceNameEdit.SelectAll();
                            return false;
                        }
                    }
                    else
                    {
                        // Success
                        return true;
                    }
                }
                else
                {
                    // A missing result or missing Data is reported as a validation error rather
                    // than treated as success.
                    MessageBox.Show(WtLanguageStrings.IPSYNC_ERROR_VALIDATING_DEVICE_NAME, Text);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                // Exceptions from the service call are shown to the user and logged, and the
                // method returns false.
                MessageBox.Show(WtLanguageStrings.IPSYNC_ERROR_VALIDATING_DEVICE_NAME + "\n\n" + ex.Message, Text);
                PelmeviaLogger.Log(WtLogLevel.WtInfo, "Error validating Device Name: " + ex.ToString());
                return false;
            }
        }

        private void ServerUrlEdit_GotFocus(object sender, EventArgs e)
        {
            // Index 0 matches the tenant entry added first in InitializeControlArray.
            Set_gnCurrentControl(0);
        }

        private void DeviceNameEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(1);
        }

        /// <summary>
        /// Pins or unpins the text box paired with the tapped label. Logon_Load also calls it with
        /// a null event to pin restored values.
        /// </summary>
        protected void LabelClick(object sender, EventArgs e)
        {
            try
            {
                ClickableLabel theLabel = (ClickableLabel)sender;
                // Only labels registered in ControlList are acted on; a label not in the list does
                // nothing.
                for (int i = 0; i < ControlList.Count; i++)
                {
                    // toggle pinned status of label
                    WtControl control = ControlList[i];
                    ClickableLabel labelCtl = (ClickableLabel)control.LabelControlObj;
                    if (theLabel.Equals(labelCtl))
                    {
                        if (theLabel.Equals(ServerUrlLabel))
                        {
                            LogonToggleLabel(labelCtl, ServerUrlEdit, true);
                        }
                        else if (theLabel.Equals(DeviceNameLabel))
                        {
                            LogonToggleLabel(labelCtl, DeviceNameEdit, true);
                        }
                        else if (theLabel.Equals(LogonLabel))
                        {
                            LogonToggleLabel(labelCtl, LogonEdit, true);
                        }
                        else if (theLabel.Equals(PasswordLabel))
                        {
                            LogonToggleLabel(labelCtl, PasswordEdit, true);
                        }
                        return;
                    }
                }
            }
            catch (Exception)
            {
                // We don't care if there is an error from the Label side.
            }
        }

        /// <summary>
        /// Flips pinned state based on the label's current BackColor. The main background colour
        /// means unpinned, so the call pins by turning the label silver, adding a border and making
        /// the box read-only. Any other colour unpins. The new state is copied to the matching
        /// ControlList entry.
        /// </summary>
        protected void LogonToggleLabel(ClickableLabel LabelControl, TextBox EditControl, bool bMoveToNextControl)
        {
            bool bPinned = false;
            if (LabelControl.BackColor == WtColorScheme.MainBackGroundBlue)
            {
                LabelControl.BackColor = Color.Silver;
                LabelControl.BorderStyle = BorderStyle.FixedSingle;
                EditControl.ReadOnly = true;
                bPinned = true;
            }
            else
            {
                LabelControl.BackColor = WtColorScheme.MainBackGroundBlue;
                LabelControl.BorderStyle = BorderStyle.None;
                EditControl.ReadOnly = false;
                bPinned = false;
            }
            LabelControl.Refresh();
            EditControl.Refresh();

            // Pin this control
            for (int i = 0; i < ControlList.Count; i++)
            {
                if (ControlList[i].ControlObj == EditControl)
                {
                    ControlList[i].CtlPinned = bPinned;

                    // If Pinned, then find next control to set focus to
                    if (bPinned && gnCurrentControl == i && bMoveToNextControl)
                    {
                        SetFocusOnNextAvailControl();
                    }

                    // Each box appears once in ControlList, so the search stops at the first
                    // match.
                    break;
                }
            }
        }
        #endregion Control Event Functions
    }
}
