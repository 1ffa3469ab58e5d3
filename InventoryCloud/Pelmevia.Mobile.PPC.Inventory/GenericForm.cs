/*
 * Supplies the shared behaviour of the inventory transaction screens. Derived forms register each
 * entry field with its caption label and optional lookup button into ControlList through
 * InitializePinControl. Tapping a caption runs LabelClick, which pins or unpins that field.
 * Captions are read from a label table keyed by form type and field code, with a default text as
 * fallback. Site and quantity focus handlers resolve records through the rules classes, keep them
 * in m_Item, m_Site and m_ToSite, and prefill site and location from the item's primary location.
 * OnSubmit then clears every unpinned field and focuses the first one for the next scan.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Resources;
using Microsoft.WindowsCE.Forms;
using Pelmevia.Generated;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Resources;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Restful;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.WLPlatform;
using Pelmevia.Schema;
using Pelmevia.Utility;
using DateTimePicker = Pelmevia.Mobile.CustomControl.DateTimePicker;

namespace Pelmevia.Mobile.PPC.Inventory
{
    /// <summary>
    /// Holds the controls that every inventory screen may use. A derived form only creates and
    /// registers the ones it shows, so any of these fields can be null on a given screen.
    /// </summary>
    public class GenericForm : Pelmevia.Mobile.PPC.ScannableBaseForm
    {

        #region Protected Properties
        protected WtFormType m_InventoryFormType;
        protected bool m_bCanNew = false;
        protected bool m_bRefreshed = false;

        //attributes object
        protected ClickableLabel KitItemNumberLabel;
        protected ClickableLabel ItemNumberLabel;
        protected ClickableLabel LocationLabel;
        protected ClickableLabel POLabel;
        protected ClickableLabel SupplierLabel;
        protected ClickableLabel CustomerLabel;
        protected ClickableLabel LotLabel;
        protected ClickableLabel DateCodeLabel;
        protected ClickableLabel SerialNumberLabel;
        protected ClickableLabel QuantityLabel;
        protected ClickableLabel SiteLabel;
        protected ClickableLabel FromSiteLabel;
        protected ClickableLabel ToSiteLabel;
        protected ClickableLabel FromLocationLabel;
        protected ClickableLabel ToLocationLabel;
        protected ImageButton ItemInfoLabel;
        protected ImageButton KitItemInfoLabel;
        protected ImageButton SiteInfoLabel;
        protected ImageButton LocationInfoLabel;
        protected ImageButton SupplierInfoLabel;
        protected ImageButton CustomerInfoLabel;
        protected ImageButton FromSiteInfoLabel;
        protected ImageButton ToSiteInfoLabel;
        protected ImageButton FromLocationInfoLabel;
        protected ImageButton ToLocationInfoLabel;
        protected ImageButton POInfoLabel;

        protected ClickableLabel OrderLabel;
        protected ImageButton OrderInfoLabel;
        protected TextBox OrderEdit;

        protected TextBox ItemEdit;
        protected TextBox KitItemEdit;
        protected TextBox LocationEdit;
        protected TextBox POEdit;
        protected TextBox SupplierEdit;
        protected TextBox LotEdit;
        protected TextBox DateCodeEdit;
        protected TextBox SerialNumberEdit;
        protected TextBox QuantityEdit;

        protected ImageButton OKButton;
        protected ImageButton CloseButton;
        protected ImageButton ResetButton;

        protected TextBox SiteEdit;
        protected TextBox CustomerEdit;
        protected TextBox FromSiteEdit;
        protected TextBox ToSiteEdit;
        protected TextBox FromLocationEdit;
        protected TextBox ToLocationEdit;
        protected TextBox TranCodeEdit;
        protected ClickableLabel TranCodeLabel;
        protected TextBox ReasonEdit;
        protected ClickableLabel ReasonLabel;
        protected ImageButton ReasonInfoLabel;
        protected ComboBox ComputationInfoLabel;
        protected ClickableLabel RequestNumberLabel;
        protected TextBox RequestNumberEdit;
        protected ClickableLabel DueDateOptionLabel;
        protected ClickableLabel DateOptionLabel;
        protected ComboBox DueDateTypeCombo;
        protected DateTimePicker DueDatePicker;
        
        protected ClickableLabel ItemDescLabel;
        protected TextBox ItemDesc;
        protected ClickableLabel ItemAltNumberLabel;
        protected TextBox ItemAltNumber;
        protected ClickableLabel ItemCostLabel;
        protected TextBox ItemCost;

        protected Label ItemFillOutLabel;
        protected CheckBox RefNumber;
        protected ClickableLabel ItemRefNumberLabel;
        protected CheckBox ItemSupplier;
        protected ClickableLabel ItemSupplierLabel;
        protected CheckBox ItemCustomer;
        protected ClickableLabel ItemCustomerLabel;
        protected Label ItemTrackByLabel;
        protected CheckBox ItemSN;
        protected ClickableLabel ItemSNLabel;
        protected CheckBox ItemLot;
        protected ClickableLabel ItemLotLabel;
        protected CheckBox ItemDateCode;
        protected ClickableLabel ItemDateCodeLabel;
        protected CheckBox ItemPallet;
        protected ClickableLabel ItemPalletLabel;
        
        protected ClickableLabel NumOfReceiptLabel;
        protected TextBox NumOfReceipt;

        /// <summary>
        /// The current item record. The site lost-focus handlers and SetupPrimaryLocation read its
        /// ItemId, and SetupPrimaryLocation does nothing while that id is 0.
        /// </summary>
        protected Pelmevia.Generated.WtItem m_Item = new WtItem();
        /// <summary>
        /// The source site, replaced by every site lookup. The location lookups use its SiteId to
        /// scope their search. Lookups may give back null, so readers check for null before using
        /// it.
        /// </summary>
        protected Pelmevia.Generated.WtSite m_Site = new WtSite();
        /// <summary>
        /// The destination site for Stage and Move screens. It scopes ToLocationInfoLabel_Click and
        /// is only refilled by SetupPrimaryLocation while it is null or has SiteId 0.
        /// </summary>
        protected Pelmevia.Generated.WtSite m_ToSite = new WtSite();
        protected ArrayList m_TrackbyValueList = new ArrayList();
        /// <summary>
        /// True only while one of the info-button search dialogs is open. Each handler sets it
        /// before ShowDialog and clears it after refocusing the edit box.
        /// </summary>
        protected bool bInfoClicked = false;

        /// <summary>
        /// A one-shot skip flag. When it is false, the next SetupPrimaryLocation call does no work
        /// and sets it back to true, so only that one call is skipped.
        /// </summary>
        protected bool m_bSetUpPrimaryLocation = true;
        #endregion Protected Properties

        public static SqlCeConnection cn;

        /// <summary>
        /// Has the same signature as EventHandler, so a derived form's handler can be passed to
        /// SetupFormButtons and attached through Invoke.
        /// </summary>
        protected delegate void ButtonClickDelegate(object obj, EventArgs args);

        /// <summary>
        /// Matches the runtime type's simple name exactly, so a subclass with a different type name
        /// gets no text. Other types, and any exception, leave the control unchanged without an
        /// error. The reference itself is never reassigned.
        /// </summary>
        public static void SetObjText(string sText, ref object obj)
        {
            try
            {
                var objTypeName = obj.GetType();
                if (objTypeName.Name.Equals("TextBox"))
                {
                    var control = (TextBox)obj;
                    control.Text = sText;
                }
                if (objTypeName.Name.Equals("Button"))
                {
                    var control = (Button)obj;
                    control.Text = sText;
                }
                else if (objTypeName.Name.Equals("ClickableLabel"))
                {
                    var control = (ClickableLabel)obj;
                    control.Text = sText;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Registers one pin-able field, so its position in ControlList follows the order of these
        /// calls. It also renames the edit box to sControlName, which lets later code find the
        /// entry by CtlName, as QuantityEdit_LostFocus does for NumOfReceipt.
        /// </summary>
        protected void InitializePinControl(String sControlName, TextBox edit, ClickableLabel label, ImageButton i)
        {
            WtControl Ctrl = new WtControl();
            Ctrl.ControlObj = edit;
            Ctrl.ControlObj.Name = sControlName;
            Ctrl.LabelControlObj = label;
            Ctrl.InfoControlObj = i;
            // Tapping the caption toggles the pin through LabelClick. WhiteSmoke is the unpinned
            // colour that the date and combo ToggleLabel treats as unpinned.
            label.Click += LabelClick;
            label.BackColor = Color.WhiteSmoke;

            Ctrl.CtlEnabled = true;
            Ctrl.CtlPinned = false;
            Ctrl.CtlName = sControlName;
            ControlList.Add(Ctrl);
            // Puts the lookup button 5 pixels to the right of the edit box, on the same top edge.
            if (i != null)
                i.Location = new Point(edit.Location.X + edit.Width + 5, edit.Bounds.Y);
            label.Location = new Point(label.Bounds.X, edit.Bounds.Y);
            // Stretches the label to end 1 pixel before the edit box. For example, a label at X=2
            // and an edit at X=80 gives width 77. Edits under 35 pixels tall lend their height to
            // the label; taller ones keep the label's own height.
            if (edit.Size.Height < 35)
                label.Size = new Size(edit.Bounds.X - label.Bounds.X - 1, edit.Size.Height);
            else
                label.Size = new Size(edit.Bounds.X - label.Bounds.X - 1, label.Size.Height);

        }


        /// <summary>
        /// Places the three buttons in one row at fixed coordinates and attaches the handlers. Each
        /// call adds handlers again, so calling it twice fires each handler twice. If an exception
        /// is thrown, for example by a null button field, setup stops at that point with no error.
        /// </summary>
        protected void SetupFormButtons(ButtonClickDelegate tOk, ButtonClickDelegate tClose, ButtonClickDelegate tReset)
        {
            try
            {
                // With iLeft 60 and a 56-pixel step, Reset sits at X=60, OK at 116 and Close at
                // 172, all at Y=249.
                var iTop = 249;

                var iLeft = 60;
                var iImageSize = 56;

                //OKButton
                OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                OKButton.Location = new Point(iLeft + ((iImageSize)), iTop);
                OKButton.Size = new Size(28, 28);
                OKButton.Text = "*OK";
                OKButton.Click += tOk.Invoke;

                //CloseButton
                CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                CloseButton.Location = new Point(iLeft + (iImageSize * 2), iTop);
                CloseButton.Size = new Size(28, 28);
                CloseButton.Text = "*Close";
                CloseButton.Click += tClose.Invoke;

                //ResetButton
                ResetButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                ResetButton.Location = new Point(iLeft, iTop);
                ResetButton.Size = new Size(28, 28);
                ResetButton.Text = "*Reset";
                ResetButton.Click += tReset.Invoke;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Makes sure the computation method text ends up with a colon so it reads as a caption.
        /// For example, "Add" becomes "Add:", while "Add:" or any text already holding a colon is
        /// returned unchanged.
        /// </summary>
        protected string GetComputationMethodString(string s)
        {
            var sMethod = s;
            if (s.IndexOf(':') == -1)
            {
                sMethod = sMethod + ":";
            }

            return sMethod;
        }

        #region Virtual methods
        /// <summary>
        /// Readies the form for the next entry after a transaction. Unpinned, enabled text boxes
        /// are emptied and combo boxes go back to their first item. The first such control in
        /// ControlList order gets focus, and its index is stored in gnCurrentControl.
        /// </summary>
        protected void OnSubmit()
        {
            try
            {
                int index = 0;
                bool bFirst = false;
                for (int i = 0; i < ControlList.Count; i++)
                {
                    WtControl ctrl = ControlList[i];

                    //date pickers keep their value
                    if (ctrl.CtlEnabled && !ctrl.CtlPinned && !(ctrl.ControlObj is DateTimePicker))
                    {

                        if (ctrl.ControlObj is TextBox)
                        {
                            //BugFix 53:00202: Clear data out when 'OK' too
                            ctrl.ControlObj.Text = "";
                        }
                        else if (ctrl.ControlObj is ComboBox)
                        {
                            var dt = ctrl.ControlObj as ComboBox;
                            if (dt != null && dt.Items.Count > 0)
                                dt.SelectedIndex = 0;
                        }

                        // Controls of other types, such as check boxes, are not cleared here but
                        // can still be the first one focused.
                        if (!bFirst)
                        {
                            index = i;
                            bFirst = true;
                        }
                    }
                }
                if (bFirst)
                {
                    WtControl ctrl = ControlList[index];
                    gnCurrentControl = index;
                    ctrl.ControlObj.Focus();

                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// An empty message is dropped, so passing new Exception("") shows nothing.
        /// </summary>
        protected void OnDisplayError(Exception excp)
        {
            if (excp.Message != "")
                WtMobileUtility.HandleException(excp.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_TITLE);
        }

        /// <summary>
        /// Acts only when CtlPinned differs from the requested state. It then sends the entry's
        /// label through LabelClick, so the same toggle as a user tap runs.
        /// </summary>
        protected void PinControl(int i, bool bPinned)
        {
            WtControl ctrl = ControlList[i];

            if (ctrl.CtlPinned != bPinned)
            {
                object s = ctrl.LabelControlObj;
                LabelClick(s, null);
            }
        }

        /// <summary>
        /// Reads the pin state from the label colour (Silver means pinned) rather than from the
        /// ControlList entry, and toggles only when it differs from bPinned.
        /// </summary>
        protected void PinLabel(ClickableLabel lbl, bool bPinned)
        {
            bool bLabelToPin = (lbl.BackColor == Color.Silver);
            if (bLabelToPin != bPinned)
                LabelClick(lbl, null);
        }

        /// <summary>
        /// Unpins just the listed ControlList indexes. An index out of range throws, which is
        /// caught, and the indexes after it are skipped.
        /// </summary>
        protected void ResetPinningList(List<int> lst)
        {
            try
            {
                foreach (int i in lst)
                {
                    WtControl ctrl = ControlList[i];
                    if (ctrl.CtlPinned)
                    {
                        object s = ctrl.LabelControlObj;
                        LabelClick(s, null);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unpins every entry by sending each pinned label through LabelClick, the same path as a
        /// tap.
        /// </summary>
        protected void ResetPinning()
        {
            try
            {
                for (int i = 0; i < ControlList.Count; i++)
                {
                    WtControl ctrl = ControlList[i];
                    if (ctrl.CtlPinned)
                    {
                        object s = ctrl.LabelControlObj;
                        LabelClick(s, null);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion Virtual methods

        #region LabelTexts

        /// <summary>
        /// The typed overloads box the control into an object so they can share the single lookup
        /// below.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref TextBox ctrl, string sDefCaption)
        {
            object o = ctrl;
            SetLabelText(fType, sFieldCode, ref o, sDefCaption);

        }
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref ClickableLabel ctrl, string sDefCaption)
        {
            object o = ctrl;
            SetLabelText(fType, sFieldCode, ref o, sDefCaption);

        }
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref Button ctrl, string sDefCaption)
        {
            object o = ctrl;
            SetLabelText(fType, sFieldCode, ref o, sDefCaption);

        }
        /// <summary>
        /// Looks up the caption in the label table by form id and field code. If a row is found its
        /// text is used; if no row is found or the read throws, the default caption is used. For
        /// example, a missing row for field "qty" gives the control sDefCaption.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption)
        {
            WtLabel staging = new WtLabel();
            staging.AddKeyField("form_id");
            staging.FormId = (int)fType;
            staging.AddKeyField("field");

            try
            {
                staging.Field = sFieldCode;
                if (staging.Retrieve(WtPpcUtility.cn, null))
                {
                    SetObjText(staging.Label, ref ctrl);
                }
                else
                {
                    SetObjText(sDefCaption, ref ctrl);
                }
            }
            catch (Exception)
            {
                SetObjText(sDefCaption, ref ctrl);
            }
        }


        #endregion LabelTexts


        protected void LoadIcons()
        {
        }

        #region Controls Behavior

        /// <summary>
        /// Adjusts the quantity field and its caption to the item's tracking. A serial-numbered
        /// item always gets quantity "1", even on Stage and Details screens. The switch then pins
        /// the quantity caption where the screen uses one, and on Receive and Ship also relabels it
        /// as an each-quantity.
        /// </summary>
        protected void PopulateItemQtyField(WtFormType form, WtItem recItem, Control ctrQty)
        {
            try
            {
                if (WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.SerialNumber))
                {
                    ctrQty.Text = "1";
                    switch (form)
                    {
                        case WtFormType.Stage:
                            //Doesn't contain the "Qty" field; NEVER do this on Stage form
                            break;
                        case WtFormType.Details:
                            //Doesn't contain the "Qty" field; NEVER do this on Details form
                            break;
                        case WtFormType.Audit:
                        case WtFormType.CheckIn:
                        case WtFormType.CheckOut:
                        case WtFormType.Move:
                        case WtFormType.Adjust:
                        case WtFormType.Add:
                        case WtFormType.Remove:
                            PinLabel(QuantityLabel, true); //for pinning
                            break;
                        case WtFormType.Receive:
                            ((System.Windows.Forms.Control) QuantityLabel).Text = WtLanguageStrings.MOBILEINVENTORY_PPC_EA_QUANTITY_LABEL;
                            PinLabel(QuantityLabel, true);
                            break;
                        case WtFormType.Ship:
                            ((System.Windows.Forms.Control)QuantityLabel).Text = WtLanguageStrings.MOBILEINVENTORY_PPC_EA_QUANTITY_LABEL;
                            PinLabel(QuantityLabel, true);
                            break;
                    }
                }
                else
                {
                    if (form == WtFormType.Receive)
                    {
                        if (WtReceiveRules.HasBreakdowns(recItem))
                        {
                            ((System.Windows.Forms.Control)QuantityLabel).Text = WtLanguageStrings.MOBILEINVENTORY_PPC_EA_QUANTITY_LABEL;
                        }
                        else
                        {
                            ((System.Windows.Forms.Control)QuantityLabel).Text =
                                WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_QUANTITY_LABEL;
                        }
                    }
                    else if (form == WtFormType.Ship)
                    {
                        //no matter what the item is it's always going to be EA
                        ((System.Windows.Forms.Control)QuantityLabel).Text = WtLanguageStrings.MOBILEINVENTORY_PPC_EA_QUANTITY_LABEL;
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        #region WtTrackByRules
        /// <summary>
        /// Fills fields from stored tracking data once a scanned serial number is found for the
        /// item. SerialNumberExists returns the matching quantity id through iQtyId, and the
        /// details of that record are then read.
        /// </summary>
        protected void PopulateItemTrackBys(WtItem item, String sSerialNum, WtFormType form)
        {
            try
            {
                int iQtyId = 0;

                if (WtTrackByRules.SerialNumberExists(item.ItemId, sSerialNum, ref iQtyId))
                {
                    SerialNumberEdit.Text = sSerialNum;

                    WtSqlResults qtyTrackByResult = WtTrackByRules.GetTrackByDetails(item.ItemId, iQtyId);

                    // Fields are filled only when exactly one detail row comes back; zero or
                    // several rows leave them as they were. Move screens get the From site and
                    // location, while others get the plain Site and Location.
                    if (qtyTrackByResult.GetRowCount() == 1)
                    {
                        if (form == WtFormType.Move)
                        {
                            FromSiteEdit.Text = qtyTrackByResult.GetValueAsString("site_name", 0);
                            FromLocationEdit.Text = qtyTrackByResult.GetValueAsString("location_code", 0);
                        }
                        else
                        {
                            SiteEdit.Text = qtyTrackByResult.GetValueAsString("site_name", 0);
                            LocationEdit.Text = qtyTrackByResult.GetValueAsString("location_code", 0);
                        }

                        // Date code and lot both copy the same trackby_value column. Each is
                        // written only if the item tracks that kind of value and the field exists,
                        // is visible and is editable.
                        if (
                            WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.DateCode) 
                            && DateCodeEdit != null && DateCodeEdit.Visible == true && DateCodeEdit.ReadOnly == false
                        )
                        {
                            DateCodeEdit.Text = qtyTrackByResult.GetValueAsString("trackby_value", 0);
                        }

                        if (
                            WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.Lot)
                            && LotEdit != null && LotEdit.Visible == true && LotEdit.ReadOnly == false
                        )
                        {
                            LotEdit.Text = qtyTrackByResult.GetValueAsString("trackby_value", 0);
                        }
                    }
                }
            }
            catch (Exception Exc)
            {
                PelmeviaLogger.Log(WtLogLevel.Default, "PopulateItemTrackBys: " + Exc.Message);
            }
        }
        #endregion WtTrackByRules

        #region Event Handlers
        /// <summary>
        /// Every info-button handler follows the same pattern. It opens a search seeded with the
        /// trimmed field text, writes the choice back only on OK, then returns focus to the field,
        /// which runs that field's lost-focus and got-focus handling again.
        /// </summary>
        protected void SiteInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            var form = new SearchForm(SiteEdit.Text.Trim(), WtObjectType.Site);
            if (form.ShowDialog() == DialogResult.OK)
            {
                SiteEdit.Text = form.SelectedValue;
            }
            SiteEdit.Focus();
            bInfoClicked = false;
        }

        protected void FromSiteInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            var form = new SearchForm(FromSiteEdit.Text.Trim(), WtObjectType.Site);
            if (form.ShowDialog() == DialogResult.OK)
                FromSiteEdit.Text = form.SelectedValue;
            FromSiteEdit.Focus();
            bInfoClicked = false;
        }

        protected void ToSiteInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            var form = new SearchForm(ToSiteEdit.Text.Trim(), WtObjectType.Site);
            if (form.ShowDialog() == DialogResult.OK)
                ToSiteEdit.Text = form.SelectedValue;
            ToSiteEdit.Focus();
            bInfoClicked = false;
        }

        protected void LocationInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            // Location searches are scoped to m_Site.SiteId, so they depend on a site having been
            // resolved first, for example by SiteEdit_LostFocus.
            var form = new SearchForm(m_Site.SiteId,LocationEdit.Text.Trim(), WtObjectType.Location);
            if (form.ShowDialog() == DialogResult.OK)
                LocationEdit.Text = form.SelectedValue;
            LocationEdit.Focus();
            bInfoClicked = false;
        }

        protected void FromLocationInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            var form = new SearchForm(m_Site.SiteId, FromLocationEdit.Text.Trim(), WtObjectType.Location);
            if (form.ShowDialog() == DialogResult.OK)
                FromLocationEdit.Text = form.SelectedValue;
            FromLocationEdit.Focus();
            bInfoClicked = false;
        }

        protected void ToLocationInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            // The destination location search uses m_ToSite rather than m_Site, so it follows
            // whatever ToSite_LostFocus or SetupPrimaryLocation last stored.
            var form = new SearchForm(m_ToSite.SiteId, ToLocationEdit.Text.Trim(), WtObjectType.Location);
            if (form.ShowDialog() == DialogResult.OK)
                ToLocationEdit.Text = form.SelectedValue;
            ToLocationEdit.Focus();
            bInfoClicked = false;
        }

        protected void SupplierInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            var form = new SearchForm(SupplierEdit.Text.Trim(), WtObjectType.Supplier);
            if (form.ShowDialog() == DialogResult.OK)
                SupplierEdit.Text = form.SelectedValue;
            SupplierEdit.Focus();
            bInfoClicked = false;
        }

        protected void CustomerInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            var form = new SearchForm(CustomerEdit.Text.Trim(), WtObjectType.Customer);
            if (form.ShowDialog() == DialogResult.OK)
                CustomerEdit.Text = form.SelectedValue;
            CustomerEdit.Focus();
            bInfoClicked = false;
        }

        protected void ReasonInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            var form = new SearchForm(ReasonEdit.Text.Trim(), WtObjectType.Adjust_Reason);
            if (form.ShowDialog() == DialogResult.OK)
                ReasonEdit.Text = form.SelectedValue;
            ReasonEdit.Focus();
            bInfoClicked = false;
        }

        protected void ComputationInfoLabel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shrinks the combobox so that only its drop-down button shows
        /// </summary>
        /// <param name="cbo">Combobox to shrink</param>
        protected void MakeComboBoxSmall(ComboBox cbo)
        {
            try
            {
                cbo.Width = 22;
                cbo.Text = "";
                cbo.Refresh();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resolves the typed From site into m_Site, then asks for the item's primary location
        /// inside that site. GetItemPrimaryLoc takes the site id by reference. If it comes back 0,
        /// focus stays on the site field. If a code comes back, for example "A1", it fills
        /// FromLocationEdit and focus moves past it; otherwise FromLocationEdit gets focus for
        /// manual entry.
        /// </summary>
        protected void FromSiteEdit_LostFocus(object sender, EventArgs e)
        {
            m_Site = WtSiteRules.SiteExists(FromSiteEdit.Text.Trim(), true);
            if (m_Site != null && m_Site.SiteId != 0)
            {
                string sLocationCode = string.Empty;
                int iSiteId = m_Site.SiteId;

                WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref iSiteId, ref sLocationCode);
                if (iSiteId == 0)
                {
                    FromSiteEdit.Focus();
                    return; //no locations associated with the item
                }

                if (sLocationCode != "")
                {
                    FromLocationEdit.Text = sLocationCode;
                    SetFocusAfter(FromLocationEdit);
                }
                else
                {
                    FromLocationEdit.Focus();
                }
            }
            
        }

        /// <summary>
        /// Works like FromSiteEdit_LostFocus but stores the result in m_ToSite and fills the To
        /// location. It only checks that the site is not null before asking for the primary
        /// location.
        /// </summary>
        protected void ToSite_LostFocus(object sender, EventArgs e)
        {
            m_ToSite = WtSiteRules.SiteExists(ToSiteEdit.Text.Trim(), true);
            if (m_ToSite != null)
            {
                string sLocationCode = string.Empty;
                int iSiteId = m_ToSite.SiteId;

                WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref iSiteId, ref sLocationCode);
                if (iSiteId == 0)
                {
                    ToSiteEdit.Focus();
                    return; //no locations associated with the item
                }

                if (sLocationCode != "")
                {
                    ToLocationEdit.Text = sLocationCode;
                    SetFocusAfter(ToLocationEdit);
                }
                else
                {
                    ToLocationEdit.Focus();
                }
            }
        }

        /// <summary>
        /// Same flow for single-site screens, writing m_Site and LocationEdit. The SiteId check
        /// skips the location lookup when the typed name resolves to no real site.
        /// </summary>
        protected void SiteEdit_LostFocus(object sender, EventArgs e)
        {
            m_Site = WtSiteRules.SiteExists(SiteEdit.Text.Trim(), true);
            if (m_Site != null && m_Site.SiteId != 0)
            {
                string sLocationCode = string.Empty;
                int iSiteId = m_Site.SiteId;

                WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref iSiteId, ref sLocationCode);
                if (iSiteId == 0)
                {
                    SiteEdit.Focus();
                    return; //no locations associated with the item
                }

                if (sLocationCode != "")
                {
                    LocationEdit.Text = sLocationCode;
                    SetFocusAfter(LocationEdit);
                }
                else
                {
                    LocationEdit.Focus();
                }
                
            }
        }
        #endregion Event Handlers

        /// <summary>
        /// Prefills site and location from the current item's primary location. It runs in three
        /// stages: choose the site id to ask about, load site records that are still missing, then
        /// write the names into whichever fields are editable.
        /// </summary>
        protected void SetupPrimaryLocation(WtFormType form)
        {
            // Consumes the one-shot skip set through m_bSetUpPrimaryLocation, so only this call is
            // skipped.
            if (m_bSetUpPrimaryLocation == false)
            {
                m_bSetUpPrimaryLocation = true;
                return;
            }
            int iSiteId = 0, iToSiteId = 0;
            string sLoc = "", sToLoc = "";

            try
            {
                var itemRules = new WtItemRules();

                // With no item there is no primary location to look up, so the fields are left as
                // they are.
                if (m_Item == null || m_Item.ItemId == 0)
                    return;

                switch (form)
                {
                    case WtFormType.Receive:
                    case WtFormType.Ship:
                    case WtFormType.Audit:
                    case WtFormType.CheckIn:
                    case WtFormType.CheckOut:
                    case WtFormType.Details:
                    case WtFormType.Adjust:
                    case WtFormType.Add:
                    case WtFormType.Remove:
                        // Single-site screens ask about the current site, or about the configured
                        // default site when none is resolved yet. GetItemPrimaryLoc may replace
                        // that id with the site that actually holds the location.
                        iSiteId = m_Site == null || m_Site.SiteId == 0? WtPpcUtility.DefaultSite : m_Site.SiteId;
                        WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref iSiteId, ref sLoc);
                        break;

                    case WtFormType.Stage:
                    case WtFormType.Move:
                        // Stage and Move fall back to the default site only when m_Site is null. A
                        // site object with id 0 is passed through as 0.
                        iSiteId = m_Site == null ? WtPpcUtility.DefaultSite : m_Site.SiteId;
                        WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref iSiteId, ref sLoc);

                        // The destination lookup starts from site id 0. Its result becomes
                        // m_ToSite below only if it returns a positive id.
                        WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref iToSiteId, ref sToLoc);
                        break;

                    case WtFormType.SendMobileData:
                        break;
                }

                // Site records are loaded only when none is resolved yet, so a site the user
                // already chose is not overwritten by the primary-location site.
                if (m_Site == null || m_Site.SiteId == 0)
                {
                    if (iSiteId > 0)
                        m_Site = WtSiteRules.GetSite(iSiteId);
                }

                if (m_ToSite == null || m_ToSite.SiteId == 0)
                {
                    if (iToSiteId > 0)
                        m_ToSite = WtSiteRules.GetSite(iToSiteId);
                }

                switch (form)
                {
                    case WtFormType.Receive:
                    case WtFormType.Ship:
                    case WtFormType.Audit:
                    case WtFormType.CheckIn:
                    case WtFormType.CheckOut:
                    case WtFormType.Details:
                    case WtFormType.Adjust:
                    case WtFormType.Add:
                    case WtFormType.Remove:
                        // Read-only fields are never written, so values fixed by the screen
                        // survive. Focus moves past Location when a primary location was found, or
                        // past Site when it was cleared.
                        if (m_Site != null && m_Site.SiteId > 0)
                        {
                            if(SiteEdit.ReadOnly == false)
                                SiteEdit.Text = m_Site.SiteName;
                            if (sLoc != "")
                            {
                                if (LocationEdit.ReadOnly == false)
                                    LocationEdit.Text = sLoc;
                                SetFocusAfter(LocationEdit);
                            }
                            else
                            {
                                //If location is empty, we need to make sure it's cleared so user won't
                                //get the prev Item's primary loc if user user scans the same qty ID
                                if (LocationEdit.ReadOnly == false)
                                {
                                    LocationEdit.Text = string.Empty;
                                    SetFocusAfter(SiteEdit);
                                }

                            }
                        }
                        else
                        {
                            //Need to clear this out so it won't affect the next Item's primary loc
                            if (SiteEdit.ReadOnly == false)
                            {
                                SiteEdit.Text = string.Empty;
                                SetFocusAfter(ItemEdit);
                            }

                        }

                        // When both site fields are hidden, focus goes to the next available
                        // control instead.
                        if (!SiteEdit.Visible && !LocationEdit.Visible)
                            SetFocusOnNextAvailControl(false);

                        break;
                    // Stage and Move fill From and To independently, each only when its site is
                    // known and its field is editable. Focus then moves on from the item field.
                    case WtFormType.Stage:
                    case WtFormType.Move:
                        if (m_Site != null && m_Site.SiteId != 0)
                        {
                            if(FromSiteEdit.ReadOnly == false)
                                FromSiteEdit.Text = m_Site.SiteName;
                            if(FromLocationEdit.ReadOnly == false)
                                FromLocationEdit.Text = sLoc;
                        }
                        if (m_ToSite != null)
                        {
                            if(ToSiteEdit.ReadOnly == false)
                                ToSiteEdit.Text = m_ToSite.SiteName;
                            if(ToLocationEdit.ReadOnly == false)
                                ToLocationEdit.Text = sToLoc;
                        }

                        SetFocusAfter(ItemEdit);
                        break;


                    case WtFormType.SendMobileData:
                        break;

                    //Transfer Pallet;
                    case WtFormType.TransferPallet:
                        break;

                    //Receive Pallet;
                    case WtFormType.ReceivePallet:
                        break;

                    //Ship Pallet;
                    case WtFormType.ShipPallet:
                        break;

                    //Transfer Receivable;
                    case WtFormType.TransferReceivable:
                        break;
                    
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Loads the configured default site into m_Site and shows its name, or an empty string
        /// when no record is found. Unlike SetupPrimaryLocation, it writes the field even when it
        /// is read-only. On Stage and Move, ToSiteEdit only shows the current m_ToSite and does not
        /// reload it.
        /// </summary>
        protected void SetupDefaultSiteInfo(WtFormType form)
        {
            try
            {
                switch (form)
                {
                    case WtFormType.Receive:
                    case WtFormType.Ship:
                    case WtFormType.Audit:
                    case WtFormType.CheckIn:
                    case WtFormType.CheckOut:
                    case WtFormType.Details:
                    case WtFormType.Adjust:
                    case WtFormType.Add:
                    case WtFormType.Remove:
                        m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);   
                        SiteEdit.Text = m_Site == null ? "" : m_Site.SiteName;
                        break;
                    case WtFormType.Stage:
                    case WtFormType.Move:
                        ToSiteEdit.Text = m_ToSite == null ? "" : m_ToSite.SiteName;
                        m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);   
                        FromSiteEdit.Text = m_Site == null ? "" : m_Site.SiteName;
                        break;
                    
                    case WtFormType.SendMobileData:
                        break;

                    //Transfer Pallet;
                    case WtFormType.TransferPallet:
                        break;

                    //Receive Pallet;
                    case WtFormType.ReceivePallet:
                        break;

                    //Ship Pallet;
                    case WtFormType.ShipPallet:
                        break;

                    //Transfer Receivable;
                    case WtFormType.TransferReceivable:
                        break;
                    
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies the chosen computation method. The combo shrinks back to its arrow, and its
        /// text, or the first item when the text is empty, becomes the quantity caption with a
        /// trailing colon. The focus then returns to the quantity box.
        /// </summary>
        protected void ComputationInfoLabel_SelectionIndexChanged(object sender, EventArgs e)
        {
            MakeComboBoxSmall(ComputationInfoLabel);
            var ctrl = (object) QuantityLabel;
            string sSelectedText = "";

            if (ComputationInfoLabel.Text.Equals(""))
                sSelectedText = GetComputationMethodString(ComputationInfoLabel.Items[0].ToString().Trim());
            else
                sSelectedText = GetComputationMethodString(ComputationInfoLabel.Text.Trim());

            SetObjText(sSelectedText.Trim(), ref ctrl);

            //Added this code to automatically select the reason attached 
            //to the selected adjustment computation method
            var ctrlReason = ControlList[8];
            if (ctrlReason.CtlPinned == false)
                ReasonEdit.Text = WtAdjustRules.GetFirstAdjustCode(ComputationInfoLabel.SelectedIndex);

            QuantityLabel.Refresh();
            QuantityEdit.Focus();

            //align it near the QTY edit box
            ComputationInfoLabel.Location = new Point((QuantityEdit.Location.X - ComputationInfoLabel.Width - 1), QuantityLabel.Location.Y);
        }

        /// <summary>
        /// Widens the combo over the caption so the method names can be read while choosing.
        /// </summary>
        protected void ComputationInfoLabel_GotFocus(object sender, EventArgs e)
        {
            ComputationInfoLabel.Width = 88;
            ComputationInfoLabel.Location = new Point(QuantityLabel.Location.X, QuantityLabel.Location.Y);
        }

        /// <summary>
        /// Leaving the combo runs the same handling as a selection, so it always ends up shrunk,
        /// with the caption updated.
        /// </summary>
        protected void ComputationInfoLabel_LostFocus(object sender, EventArgs e)
        {
            ComputationInfoLabel_SelectionIndexChanged(sender, e);
        }
        
        /// <summary>
        /// Finds the ControlList entry whose caption was tapped and toggles that field's pin,
        /// passing along its companion lookup button, picker or combo. Known captions return after
        /// the first match. Any other caption is dispatched by the control's type name. A sender
        /// that is not a ClickableLabel, or is null, throws inside the try, so nothing happens.
        /// </summary>
        protected void LabelClick(object sender, EventArgs e)
        {
            try
            {

                var s = (ClickableLabel)sender;
                for (int i = 0; i < ControlList.Count; i++)
                {
                    var ctrl = ControlList[i];
                    var lab = (ClickableLabel)ctrl.LabelControlObj;

                    if (s.Equals(lab))
                    {
                        if (s.Equals(ItemNumberLabel))
                        {
                            ToggleLabel(lab, ItemEdit, ItemInfoLabel);
                            return;
                        }
                        else if (s.Equals(KitItemNumberLabel))
                        {
                            ToggleLabel(lab, KitItemEdit, KitItemInfoLabel);
                            return;
                        }
                        else if (s.Equals(POLabel))
                        {
                            ToggleLabel(lab, POEdit, POInfoLabel);
                            return;
                        }
                        else if (s.Equals(OrderLabel))
                        {
                            ToggleLabel(lab, OrderEdit, OrderInfoLabel);
                            return;
                        }
                        else if (s.Equals(SiteLabel))
                        {
                            ToggleLabel(lab, SiteEdit, SiteInfoLabel);
                            return;
                        }
                        else if (s.Equals(LocationLabel))
                        {
                            ToggleLabel(lab, LocationEdit, LocationInfoLabel);
                            return;
                        }
                        else if (s.Equals(SupplierLabel))
                        {
                            ToggleLabel(lab, SupplierEdit, SupplierInfoLabel);
                            return;
                        }
                        else if (s.Equals(CustomerLabel))
                        {
                            ToggleLabel(lab, CustomerEdit, CustomerInfoLabel);
                            return;
                        }
                        else if (s.Equals(FromSiteLabel))
                        {
                            ToggleLabel(lab, FromSiteEdit, FromSiteInfoLabel);
                            return;
                        }
                        else if (s.Equals(ToSiteLabel))
                        {
                            ToggleLabel(lab, ToSiteEdit, ToSiteInfoLabel);
                            return;
                        }
                        else if (s.Equals(FromLocationLabel))
                        {
                            ToggleLabel(lab, FromLocationEdit, FromLocationInfoLabel);
                            return;
                        }
                        else if (s.Equals(ToLocationLabel))
                        {
                            ToggleLabel(lab, ToLocationEdit, ToLocationInfoLabel);
                            return;
                        }
                        else if (s.Equals(ReasonLabel))
                        {
                            ToggleLabel(lab, ReasonEdit, ReasonInfoLabel);
                            return;
                        }
                        else if (s.Equals(DateOptionLabel))
                        {
                            ToggleLabel(lab, DueDatePicker);
                            return;
                        }
                        else if (s.Equals(DueDateOptionLabel))
                        {
                            ToggleLabel(lab, DueDatePicker, DueDateTypeCombo);
                            return;
                        }
                        else if (s.Equals(QuantityLabel))
                        {
                            // Passing false keeps the computation combo out of the pin toggle, as
                            // the trailing comment states.
                            ToggleLabel(lab, QuantityEdit, ComputationInfoLabel, false); //disable pinning of computation InfoLabel
                            return;
                        }
                        else
                        {
                            var tp = ctrl.ControlObj.GetType();
                            switch (tp.Name)
                            {
                                case "ComboBox":
                                    var cbo = (ComboBox)ctrl.ControlObj;
                                    ToggleLabel(lab, cbo);
                                    break;
                                case "NumericUpDown":
                                    var nud = (NumericUpDown)ctrl.ControlObj;
                                    ToggleLabel(lab, nud);
                                    break;
                                case "CheckBox":
                                    var cb = (CheckBox)ctrl.ControlObj;
                                    ToggleLabel(lab, cb);
                                    break;
                                case "DateTimePicker":
                                    var dt = (DateTimePicker)ctrl.ControlObj;
                                    ToggleLabel(lab, dt);
                                    break;
                                case "TextBox":
                                    var txt = (TextBox)ctrl.ControlObj;
                                    var lb = (ImageButton)ctrl.InfoControlObj;
                                    ToggleLabel(lab, txt, lb);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Public entry point for a caption paired with a date picker and a combo, forwarding to
        /// the overload below.
        /// </summary>
        protected void ToggleLabel(ClickableLabel LabelControl, DateTimePicker DateTimePicker, ComboBox comboBox)
        {
            ToggleLabel(LabelControl, DateTimePicker, comboBox, true);
        }

        /// <summary>
        /// Lets the base class toggle the picker, then reads the result from the caption colour:
        /// anything other than WhiteSmoke means pinned. A pinned field closes an open picker and
        /// disables the combo so the value cannot change; unpinning enables the combo again.
        /// </summary>
        private void ToggleLabel(ClickableLabel LabelControl, DateTimePicker DateTimePicker, ComboBox comboBox, bool p)
        {
            base.ToggleLabel(LabelControl, DateTimePicker, true);

            if (LabelControl.BackColor != Color.WhiteSmoke) //pinned
            {
                if (DateTimePicker.IsDatePickerOpened == true) 
                    DateTimePicker.IsDatePickerOpened = false; //close if opened

                if (comboBox != null)
                {
                    comboBox.Enabled = false; //disable since pinned
                }

            }
            else //unpinned
            {
                if (comboBox != null)
                {
                    comboBox.Enabled = true; //enable since unpinned
                }
                
            }
        }

        /// <summary>
        /// Decides whether the current item may be used on this screen. Three specific type ids are
        /// allowed only on the screens named in their switch cases. Every other type is allowed
        /// only when the item is flagged Inventoried. A refusal shows a message naming the item
        /// type and selects the item field for a new scan. A null item, or an exception, returns
        /// false without a message.
        /// </summary>
        protected bool PreCheckItemType(WtFormType form)
        {
            //don't allow some item types in some transactions
            bool bAllow = false;

            try
            {
                if (m_Item != null)
                {
                    if (m_Item.ItemTypeId == 2147483637)
                    {
                        switch (form)
                        {
                            case WtFormType.Ship:
                            case WtFormType.Remove:
                                bAllow = true;
                                break;
                            default:
                                bAllow = false;
                                break;
                        }
                    }
                    else if (m_Item.ItemTypeId == 2147483636
                        || m_Item.ItemTypeId == 2147483639)
                    {
                        switch (form)    
                        {
                            case WtFormType.Receive:
                            case WtFormType.Ship:
                                bAllow = true;
                                break;
                            default:
                                bAllow = false;
                                break;
                        }
                    }
                    else
                    {
                        bAllow = m_Item.Inventoried;
                    }
                    if (!bAllow)
                    {
                        string sErr = string.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_TYPE_NOT_ALLOW, WtPpcUtility.GetItemTypeName(m_Item.ItemTypeId));
                        WtMobileUtility.ShowMessageBox(sErr, this.Text);
                        if (ItemEdit != null)
                        {
                            ItemEdit.Focus();
                            ItemEdit.SelectAll();
                        }
                    }

                }
            }
            catch (Exception)
            {
                bAllow = false;
            }

            return bAllow;
        }

        /// <summary>
        /// Returns 0 for text that cannot be read as a decimal, for example an empty box or "abc",
        /// so callers cannot tell 0 from invalid input here. IsDecimal and Decimal.Parse both use
        /// the current culture, so they accept the same strings.
        /// </summary>
        protected decimal GetQty()
        {
            string strQty = QuantityEdit.Text;
            if (this.IsDecimal(strQty))
                return Decimal.Parse(strQty);
            
            return 0;
        }

        /// <summary>
        /// Checks whether the quantity text is a valid decimal
        /// </summary>
        /// <param name="sQty"></param>
        /// <returns></returns>
        protected bool IsDecimal(string sQty)
        {
            try
            {
                // If string can not be parsed, an exception is thrown.
                decimal dQty = Convert.ToDecimal(sQty);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Whole numbers in Int32 range only. "1.5" fails as a format error, and "3000000000" fails
        /// as an overflow.
        /// </summary>
        protected bool IsInteger(string sQty)
        {
            try
            {
                // If string can not be parsed, ArgumentException is thrown.
                int iQty = Convert.ToInt32(sQty);
                return true;
            }
            // check if an overflow exists
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the quantity when focus leaves the box. Blank input is allowed through so the
        /// user can still move between fields. Invalid input shows an error, then the text is
        /// selected for retyping. Derived screens may override this handler.
        /// </summary>
        protected virtual void QuantityEdit_LostFocus(object sender, EventArgs e)
        {
            string sQty = QuantityEdit.Text.Trim();
            if (string.IsNullOrEmpty(sQty))
                return;

            if (!this.IsDecimal(sQty))
            {
                OnDisplayError(new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID));
                QuantityEdit.Focus();
                QuantityEdit.SelectAll();
                return;
            }

            // With mobile printing on, the number of receipts follows the quantity unless that
            // entry is pinned. It is found through the CtlName that InitializePinControl set. For
            // example, a quantity of 5 sets NumOfReceipt to 5. The untrimmed text is copied.
            if (Pelmevia.Mobile.PPC.WtPrinterCommand.AllowMobilePrinting)
            {
                var ctl = ControlList.ToArray()
                    .Where(x => x != null && x.CtlName == "NumOfReceipt")
                    .FirstOrDefault();
                if (ctl != null && !ctl.CtlPinned && NumOfReceipt != null)
                {
                    NumOfReceipt.Text = QuantityEdit.Text;
                    NumOfReceipt.SelectAll();
                }
            }

        }

        #endregion Controls Behavior



    }

}
