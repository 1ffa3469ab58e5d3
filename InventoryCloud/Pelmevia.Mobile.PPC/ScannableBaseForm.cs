/*
 * Serves as the base for handheld data-entry forms. It keeps an ordered ControlList of WtControl
 * entries and a cursor, gnCurrentControl, which Tab, Enter and the pin toggles move forward; the
 * overridable ClickOKButton runs once the cursor passes the last entry, and ClickCancelButton runs
 * on Escape. Field captions, visibility and required flags come from WtLabel rows keyed by form id
 * and field code, read over WtPpcUtility.cn, with fixed fallbacks when no row exists or the read
 * fails. The ToggleLabel overloads pin a field by greying its label and locking its editor.
 * Navigation then skips pinned entries, and OnSubmit leaves them untouched when it clears the form
 * for the next record.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SqlServerCe;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC;

using Microsoft.WindowsCE.Forms;
using Pelmevia.Generated;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Utility;
using System.Linq;
using DateTimePicker = Pelmevia.Mobile.CustomControl.DateTimePicker;
#endregion

namespace Pelmevia.Mobile.PPC
{
	/// <summary>
	/// Subclasses fill ControlList in focus order and override ClickOKButton and ClickCancelButton.
	/// ProcessKeyPress is public but is not attached to any event in this class, so Enter and
	/// Escape only act where it is attached.
	/// </summary>
	public class ScannableBaseForm : System.Windows.Forms.Form
	{
    /// <summary>
    /// Device soft keyboard. The context menu toggles it, and it is switched off on closing and
    /// whenever navigation runs past the last control.
    /// </summary>
    private InputPanel m_inputPanel;
    /// <summary>
    /// Holds the single Keyboard item, whose caption is rewritten on each tap to match the current
    /// keyboard state.
    /// </summary>
    private ContextMenu m_contextMenu;
    private MenuItem menuItemKeyboard;

    // Used to track which control has focus
    protected int gnCurrentControl = 0;
    // If this flag is on, we'll automatically select the tab page of the selected control.
    protected bool bAutoSelectNextTab;
    /// <summary>
    /// The order of this list is the focus order for Tab and Enter and the order in which OnSubmit
    /// resets fields. gnCurrentControl indexes into it and can equal Count after navigation walks
    /// past the end.
    /// </summary>
    protected List<Pelmevia.Mobile.Utility.WtControl> ControlList = new List<Pelmevia.Mobile.Utility.WtControl>();
    // These hold the position where the menu should appear
    private int m_X = 0;
    private int m_Y = 0;
    protected bool bInfoLabelClicked = false;


    /// <summary>
    /// Boxes the label as an object so the shared overload can be reused; only the label's
    /// properties are set, so the same label instance is updated.
    /// </summary>
    protected void SetLabelText(WtFormType fType, string sFieldCode, ref ClickableLabel ctrl, string sDefCaption)
    {
			object oControl = (ClickableLabel)ctrl;
			SetLabelText(fType, sFieldCode, ref oControl, sDefCaption);
    }

		/// <summary>
		/// Looks up the WtLabel row for this form and field code. A found row supplies the caption
		/// and bolds a required ClickableLabel. A missing row, or any exception during the lookup,
		/// falls back to sDefCaption without bold.
		/// </summary>
		protected void SetLabelText(WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption)
    {
			WtLabel label = new WtLabel();
			label.AddKeyField("form_id");
			label.FormId = (int)fType;
			label.AddKeyField("field");
			try
			{
				label.Field = sFieldCode;
				if (label.Retrieve(WtPpcUtility.cn, null))
					SetObjText(label.Label, ref ctrl, label.Required);
				else
					SetObjText(sDefCaption, ref ctrl, false);
			}
			catch (Exception ex)
			{
				SetObjText(sDefCaption, ref ctrl, false);
			}
    }

		/// <summary>
		/// Matches on the runtime type's simple name, so only controls whose exact class is
		/// TextBox, Button, ClickableLabel or ColumnHeader change; a derived class with another
		/// name is left alone. Bold is only ever added here, never removed, and every exception,
		/// including one from a null obj, is swallowed.
		/// </summary>
		public static void SetObjText(string sText, ref object obj, bool required)
		{
			try
			{
				Type objType = obj.GetType();

				if (objType.Name.Equals("TextBox"))
				{
					TextBox textbox = (TextBox)obj;
					textbox.Text = sText;
				}

				if (objType.Name.Equals("Button"))
				{
					Button button = (Button)obj;
					button.Text = sText;
				}

				if (objType.Name.Equals("ClickableLabel"))
				{
					ClickableLabel clickableLabel = (ClickableLabel)obj;
					clickableLabel.Text = sText;
					if (required == true)
					{
						clickableLabel.FontStyle = FontStyle.Bold;
					}
				}

				if (objType.Name.Equals("ColumnHeader"))
				{
					ColumnHeader column = (ColumnHeader)obj;
					column.Text = sText;
				}
			}
			catch (Exception excp)
			{
			}
		}

    /// <summary>
    /// Calling this after SetLabelText puts the font back to regular, which clears the bold that
    /// marks a required field.
    /// </summary>
    public void SetLabelFont(ClickableLabel label)
    {
			label.FontName = "Arial";
			label.FontSize = 10;
			label.FontStyle = FontStyle.Regular;
    }


		public void SetTextBoxFont(TextBox txtbox)
    {
			txtbox.Font = new System.Drawing.Font("Arial", 10F, FontStyle.Regular);
    }


		/// <summary>
		/// Fields default to visible: only a stored row can hide one, and a missing row or a failed
		/// lookup returns true.
		/// </summary>
		public bool IsMetaDataVisible(WtFormType fType, string ffmField)
		{
			WtLabel label = new WtLabel();
			label.AddKeyField("form_id");
			label.FormId = (int)fType;
			label.AddKeyField("field");
			try
			{
				label.Field = ffmField;
				if (label.Retrieve(WtPpcUtility.cn, null))
					return label.Visible;
				else
					return true;
			}
			catch (Exception ex)
			{
				return true;
			}
		}

		/// <summary>
		/// Fields default to optional: a missing row or a failed lookup returns false.
		/// </summary>
		public bool IsMetaDataRequired(WtFormType fType, string ffmField)
		{
			WtLabel label = new WtLabel();
			label.AddKeyField("form_id");
			label.FormId = (int)fType;
			label.AddKeyField("field");
			try
			{
				label.Field = ffmField;
				if (label.Retrieve(WtPpcUtility.cn, null))
					return label.Required;
				else
					return false;
			}
			catch (Exception ex)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the first entry in ControlList order that is flagged CtlRequired, whose
		/// control's exact type is TextBox and whose text is null or empty. Required entries of
		/// other control types are never reported, pinned entries are not excluded, and null means
		/// nothing is missing.
		/// </summary>
		public WtControl RequiredMissing()
		{
			foreach (WtControl ctrl in ControlList.Where(x => x.CtlRequired == true))
			{
				Type objType = ctrl.ControlObj.GetType();
				if (objType.Name.Equals("TextBox"))
				{
					TextBox textbox = (TextBox)ctrl.ControlObj;
					if (String.IsNullOrEmpty(textbox.Text))
					{
						return ctrl;
					}
				}
			}
			return null;
		}




    #region Construtor
    /// <summary>
    /// Constructor which initializes the form.
    /// </summary>
    public ScannableBaseForm()
    {
        InitializeComponent();
        // Replaces the list with a new empty one, so every form starts with no registered entries.
        ControlList = new List<WtControl>();
    }
    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
				base.Dispose(disposing);
				// Forces a full collection on every dispose, including calls where disposing is
				// false.
				System.GC.Collect(); //Collects Memory
    }

    /// <summary>
    /// A closed screen lets go of the forms it owns (its message boxes), so that their finalizers do not lay it out
    /// off the UI thread.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
				base.OnClosed(e);
				foreach (Form ownedForm in OwnedForms)
					ownedForm.Owner = null;
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
				this.m_inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
				this.m_contextMenu = new System.Windows.Forms.ContextMenu();
				this.menuItemKeyboard = new System.Windows.Forms.MenuItem();
				this.m_contextMenu.MenuItems.Add(this.menuItemKeyboard);
				// 
				// menuItem1
				// 
				this.menuItemKeyboard.Text = "Keyboard";
				this.menuItemKeyboard.Click += new System.EventHandler(this.menuItem1_Click);
				// 
				// ScannableBaseForm
				//     
				this.BackColor = System.Drawing.Color.WhiteSmoke;
				this.ClientSize = new System.Drawing.Size(234, 318);
				this.ControlBox = false;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.MouseDown += new MouseEventHandler(ScannableBaseForm_MouseDown);
				this.Click += new EventHandler(ScannableBaseForm_Click);
				this.Closing += new System.ComponentModel.CancelEventHandler(this.ScannableBaseForm_Closing);
				this.KeyPress += new KeyPressEventHandler(Tab_KeyPress);
    }
    #endregion

    private void ScannableBaseForm_Load(object sender, EventArgs e)
    {
    }

    private void ScannableBaseForm_Activated(object sender, EventArgs e)
    {
    }

    private void ScannableBaseForm_Deactivate(object sender, EventArgs e)
    {
    }

    private void Tab_KeyPress(object sender, KeyPressEventArgs e)
    {
			// Tab (character 9) advances with bHitOKButton true, so tabbing off the last usable
			// control calls ClickOKButton.
			if (e.KeyChar == (char)9)
			{
				SetFocusOnNextAvailControl();
			}
    }


		/// <summary>
		/// Trap keypresses and act on them if necessary.
		/// </summary>
		public void ProcessKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Both checks run, but a key press carries one character, so at most one branch acts.
			if (e.KeyChar == (char)27)
			{
				// Equivalent of physical red cancel button
				ClickCancelButton();
			}

			// Enter moves on like Tab, and past the last usable control it also calls
			// ClickOKButton.
			if (e.KeyChar == ((char)13))
			{
				SetFocusOnNextAvailControl();
			}
		}

		/// <summary>
		/// Any exception from the input panel is ignored, so toggling the keyboard never interrupts
		/// navigation or closing.
		/// </summary>
		private void InputPanelEnabled(bool bEnabledState)
    {
			try
			{
				m_inputPanel.Enabled = bEnabledState;
			}
			catch (Exception ex)
			{
			}
    }

    /// <summary>
    /// Only handles a control placed directly on a TabPage whose parent is a TabControl; a control
    /// inside a panel on the page does not match. Expects gnCurrentControl to be a valid index.
    /// </summary>
    private void ActivateTabOfSelectedControl()
    {
			if (ControlList[gnCurrentControl].ControlObj.Parent is TabPage)
			{
				TabPage curTabPage = ControlList[gnCurrentControl].ControlObj.Parent as TabPage;
				TabControl curTabControl = curTabPage.Parent as TabControl;
				if (curTabControl != null)
				{
					int tabToSelect = curTabControl.TabPages.IndexOf(curTabPage);
					if (curTabControl.SelectedIndex != tabToSelect)
					{
						curTabControl.SelectedIndex = tabToSelect;
					}
				}
			}
    }

		/// <summary>
		/// Used to move control on to next control 
		/// </summary>
		protected void SetFocusOnNextAvailControl()
		{
			SetFocusOnNextAvailControl(true);
		}

		/// <summary>
		/// Scans forward from the entry after gnCurrentControl and stops at the first one that is
		/// CtlEnabled, not pinned, not the custom DateTimePicker, not a Label, and whose control is
		/// Enabled. Example: with four entries and gnCurrentControl at 1, if entry 2 is pinned and
		/// entry 3 qualifies, the cursor lands on 3 and that control gets focus. If entry 3 is a
		/// Label instead, the cursor reaches 4, the keyboard is hidden, and ClickOKButton runs when
		/// bHitOKButton is true.
		/// </summary>
		protected void SetFocusOnNextAvailControl(bool bHitOKButton)
		{
			bool bLoop = true;
			while (bLoop)
			{
				gnCurrentControl++;
				// Leaving the cursor at Count here is why ControlRegainFocus checks bounds before
				// using it.
				if (gnCurrentControl >= ControlList.Count)
				{
					InputPanelEnabled(false);
					if (bHitOKButton)
					{
						ClickOKButton();
					}
					return;
				}
				if (ControlList[gnCurrentControl].CtlEnabled &&
						!ControlList[gnCurrentControl].CtlPinned &&
						!(ControlList[gnCurrentControl].ControlObj is DateTimePicker) &&
						!(ControlList[gnCurrentControl].ControlObj is Label) &&
						ControlList[gnCurrentControl].ControlObj.Enabled)
					bLoop = false;
			}

			// The tab page is switched before Focus is called, because a control on a page that is
			// not shown would not take focus.
			if (bAutoSelectNextTab)
			{
				ActivateTabOfSelectedControl();
			}

			ControlList[gnCurrentControl].ControlObj.Focus();

		}

		/// <summary>
		/// Indexes at or beyond Count are ignored, and negative ones are not checked. This test
		/// does not exclude Label, unlike the forward scan. An unusable target passes on to the
		/// next usable entry with bHitOKButton true, so a target near the end can end in
		/// ClickOKButton.
		/// </summary>
		protected void SetFocusOnControl(int nControlNumber)
		{
			if (nControlNumber < ControlList.Count)
			{
				Set_gnCurrentControl(nControlNumber);
				if (ControlList[gnCurrentControl].CtlEnabled &&
					!ControlList[gnCurrentControl].CtlPinned &&
					!(ControlList[gnCurrentControl].ControlObj is DateTimePicker) &&
					ControlList[gnCurrentControl].ControlObj.Enabled)
					ControlList[gnCurrentControl].ControlObj.Focus();
				else
					SetFocusOnNextAvailControl();
			}
		}

		/// <summary>
		/// Finds the control by Name rather than by reference and uses the first entry with that
		/// name. It then moves to the next usable entry after it without calling ClickOKButton. A
		/// control that is not in the list leaves the cursor where it was.
		/// </summary>
		protected void SetFocusAfter(Control c)
		{
			for (int i = 0; i < ControlList.Count; i++)
			{
				if (ControlList[i].ControlObj.Name == c.Name)
				{
					Set_gnCurrentControl(i);
					SetFocusOnNextAvailControl(false);
					return;
				}
			}
		}

		protected void Set_gnCurrentControl(int nControlNumber)
		{
			gnCurrentControl = nControlNumber;
		}

		/// <summary>
		/// Refocuses the current entry after something else took focus. The bounds check covers the
		/// cursor sitting at Count after navigation ran off the end.
		/// </summary>
		protected void ControlRegainFocus()
		{
			if (gnCurrentControl >= 0 && gnCurrentControl < ControlList.Count)
				ControlList[gnCurrentControl].ControlObj.Focus();
		}

		/// <summary>
		/// Overridden by subclasses to run the form's accept action. The base does nothing, so in
		/// the base, running off the end only hides the keyboard.
		/// </summary>
		protected virtual void ClickOKButton()
		{
		}

		/// <summary>
		/// Reached through Escape in ProcessKeyPress; empty in the base.
		/// </summary>
		protected virtual void ClickCancelButton()
		{
		}

    private void ScannableBaseForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
			// Hides the soft keyboard so it does not stay open after this form closes.
			InputPanelEnabled(false);
    }

    /// <summary>
    /// Assigning Enabled to itself acts as a probe: if the input panel throws, the method returns
    /// before showing the menu. Otherwise the menu item is captioned for the opposite of the
    /// current keyboard state. The menu then opens at the point stored by the last MouseDown,
    /// relative to the sender, which has to be a Control.
    /// </summary>
    protected void ScannableBaseForm_Click(object sender, System.EventArgs e)
    {
			try
			{
				m_inputPanel.Enabled = m_inputPanel.Enabled;
			}
			catch (Exception ex)
			{
        return;
			}
			if (!m_inputPanel.Enabled)
			{
				m_contextMenu.MenuItems[0].Text = WtLanguageStrings.MENU_SHOW_KEYBOARD;
				m_contextMenu.Show((Control)sender, new Point(m_X, m_Y));
			}
			else
			{
				m_contextMenu.MenuItems[0].Text = WtLanguageStrings.MENU_HIDE_KEYBOARD;
				m_contextMenu.Show((Control)sender, new Point(m_X, m_Y));
			}
    }

    /// <summary>
    /// displayError.
    /// </summary>
    /// <param name="excp"></param>
    protected void OnDisplayError(System.Exception excp)
    {
			// Exceptions with an empty message are not shown.
			if (excp.Message != "")
				Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(excp.Message,WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_TITLE);
    }


		/// <summary>
		/// The two-argument overloads pass true, so pinning the current field also moves focus on.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl)
		{
			ToggleLabel(LabelControl, EditControl, true); 
		}

    protected void ScannableBaseForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
			// Store where the menu should appear
			m_X = e.X;
			m_Y = e.Y;
    }

    private void menuItem1_Click(object sender, System.EventArgs e)
    {
			// Toggle display of keyboard
			InputPanelEnabled(!m_inputPanel.Enabled);
    }

		/// <summary>
		/// Pin state is kept in the label's back colour: WhiteSmoke means unpinned, and pinning
		/// turns it Silver. Any other colour counts as pinned, so the next call unpins. A pinned
		/// TextBox is made ReadOnly but stays Enabled. The first ControlList entry holding this
		/// TextBox by reference gets CtlPinned. If that entry is the current one, focus moves on,
		/// which can reach ClickOKButton when it was the last usable entry. A TextBox not in the
		/// list only changes appearance.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl, bool bMoveToNextControl)
		{
			Boolean isPinned = false;
			if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
			{
				LabelControl.BackColor = System.Drawing.Color.Silver;
				LabelControl.BorderStyle = BorderStyle.FixedSingle;
				EditControl.ReadOnly = true;
				isPinned = true;
			}
			else
			{
				LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
				LabelControl.BorderStyle = BorderStyle.None;
				EditControl.ReadOnly = false;
				isPinned = false;
			}
			LabelControl.Refresh();
			EditControl.Refresh();
			for (int i = 0; i < ControlList.Count; i++)
			{
				if (ControlList[i].ControlObj == EditControl)
				{
					ControlList[i].CtlPinned = isPinned;
					// If the setting of Pin hit the control we're currently on
					// automatically jump to next control.
					if (isPinned && (gnCurrentControl == i) && bMoveToNextControl)
						SetFocusOnNextAvailControl();
					break;
				}
			}
		}
    

		protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl, ImageButton InfoLabel)
		{
			ToggleLabel(LabelControl, EditControl, InfoLabel, true);
		}

		/// <summary>
		/// Same as the plain TextBox overload, but it also hides the optional info button while
		/// pinned and shows it again when unpinned. A null InfoLabel is allowed.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl, ImageButton InfoLabel, bool bMoveToNextControl)
		{
			Boolean isPinned = false;
			if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
			{
				LabelControl.BackColor = System.Drawing.Color.Silver;
				LabelControl.BorderStyle = BorderStyle.FixedSingle;
				EditControl.ReadOnly = true;
				if (InfoLabel != null)
					InfoLabel.Visible = false;
				isPinned = true;
			}
			else
			{
				LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
				LabelControl.BorderStyle = BorderStyle.None;
				EditControl.ReadOnly = false;
				if (InfoLabel != null)
					InfoLabel.Visible = true;
				isPinned = false;
			}
			LabelControl.Refresh();
			if (InfoLabel != null)
				InfoLabel.Refresh();
			EditControl.Refresh();
			for (int i = 0; i < ControlList.Count; i++)
			{
				if (ControlList[i].ControlObj == EditControl)
				{
					ControlList[i].CtlPinned = isPinned;
					// If the setting of Pin hit the control we're currently on
					// automatically jump to next control.
					if (isPinned && (gnCurrentControl == i) && bMoveToNextControl)
						SetFocusOnNextAvailControl();
					break;
				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, ComboBox ComboControl)
		{
			ToggleLabel(LabelControl, ComboControl, true);
		}

		/// <summary>
		/// A pinned ComboBox is disabled rather than made read-only. The list flag and the focus
		/// move work as in the TextBox overload.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, ComboBox ComboControl, bool bMoveToNextControl)
		{
			Boolean isPinned = false;

			if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
			{
				LabelControl.BackColor = System.Drawing.Color.Silver;
				LabelControl.BorderStyle = BorderStyle.FixedSingle;
				ComboControl.Enabled = false;
				isPinned = true;
			}
			else
			{
				LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
				LabelControl.BorderStyle = BorderStyle.None;
				ComboControl.Enabled = true;
				isPinned = false;
			}
			LabelControl.Refresh();
			ComboControl.Refresh();
			
			for (int i = 0; i < ControlList.Count; i++)
			{
				if (ControlList[i].ControlObj == ComboControl)
				{
					ControlList[i].CtlPinned = isPinned;
					// If the setting of Pin hit the control we're currently on
					// automatically jump to next control.
					if (isPinned && (gnCurrentControl == i) && bMoveToNextControl)
						SetFocusOnNextAvailControl();
					break;
				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, NumericUpDown NumericControl)
		{
			ToggleLabel(LabelControl, NumericControl, true);
		}

		/// <summary>
		/// Pinning disables the NumericUpDown, and its list entry is flagged by reference.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, NumericUpDown NumericControl, bool bMoveToNextControl)
		{
			Boolean isPinned = false;

			if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
			{
				LabelControl.BackColor = System.Drawing.Color.Silver;
				LabelControl.BorderStyle = BorderStyle.FixedSingle;
				NumericControl.Enabled = false;
				isPinned = true;
			}
			else
			{
				LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
				LabelControl.BorderStyle = BorderStyle.None;
				NumericControl.Enabled = true;
				isPinned = false;
			}
			LabelControl.Refresh();
			NumericControl.Refresh();
			for (int i = 0; i < ControlList.Count; i++)
			{
				if (ControlList[i].ControlObj == NumericControl)
				{
					ControlList[i].CtlPinned = isPinned;
					// If the setting of Pin hit the control we're currently on
					// automatically jump to next control.
					if (isPinned && (gnCurrentControl == i) && bMoveToNextControl)
						SetFocusOnNextAvailControl();
					break;
				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, CheckBox CheckBoxControl, NumericUpDown NumericControl)
		{
			ToggleLabel(LabelControl, CheckBoxControl, NumericControl, true);
		}

		/// <summary>
		/// Both controls are disabled and enabled together. The loop breaks at the first
		/// ControlList entry holding either control, and only that entry gets the new CtlPinned
		/// value.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, CheckBox CheckBoxControl, NumericUpDown NumericControl, bool bMoveToNextControl)
		{
			Boolean isPinned = false;

			if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
			{
				LabelControl.BackColor = System.Drawing.Color.Silver;
				LabelControl.BorderStyle = BorderStyle.FixedSingle;
				CheckBoxControl.Enabled = false;
				NumericControl.Enabled = false;
				isPinned = true;
			}
			else
			{
				LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
				LabelControl.BorderStyle = BorderStyle.None;
				CheckBoxControl.Enabled = true;
				NumericControl.Enabled = true;
				isPinned = false;
			}
			LabelControl.Refresh();
			CheckBoxControl.Refresh();
			NumericControl.Refresh();
			for (int i = 0; i < ControlList.Count; i++)
			{
				if (ControlList[i].ControlObj == NumericControl || ControlList[i].ControlObj == CheckBoxControl)
				{
					ControlList[i].CtlPinned = isPinned;
					// If the setting of Pin hit the control we're currently on
					// automatically jump to next control.
					if (isPinned && (gnCurrentControl == i) && bMoveToNextControl)
						SetFocusOnNextAvailControl();
					break;
				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, TextBox txt, ComboBox cbo)
		{
			ToggleLabel(LabelControl, txt, cbo, true);
		}

		/// <summary>
		/// Pinning sets Enabled false and ReadOnly true on the TextBox and disables the optional
		/// ComboBox. Only the TextBox's list entry is flagged.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, TextBox txt, ComboBox cbo, bool bMoveToNextControl)
		{
			Boolean isPinned = false;

			if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
			{
				LabelControl.BackColor = System.Drawing.Color.Silver;
				LabelControl.BorderStyle = BorderStyle.FixedSingle;
				if (cbo != null)
					cbo.Enabled = false;
				txt.Enabled = false;
				txt.ReadOnly = true;
				isPinned = true;
			}
			else
			{
				LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
				LabelControl.BorderStyle = BorderStyle.None;
				if (cbo != null)
					cbo.Enabled = true;
				txt.Enabled = true;
				txt.ReadOnly = false;
				isPinned = false;
			}
			LabelControl.Refresh();
			if (cbo != null)
				cbo.Refresh();
			txt.Refresh();
			for (int i = 0; i < ControlList.Count; i++)
			{
				if (ControlList[i].ControlObj == txt)
				{
					ControlList[i].CtlPinned = isPinned;
					// If the setting of Pin hit the control we're currently on
					// automatically jump to next control.
					if (isPinned && (gnCurrentControl == i) && bMoveToNextControl)
						SetFocusOnNextAvailControl();
					break;
				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, TextBox txt, ComboBox cbo, ImageButton InfoLabel)
		{
			ToggleLabel(LabelControl, txt, cbo, InfoLabel, true);
		}

		/// <summary>
		/// Adds the optional info button to the TextBox and ComboBox toggle; the button is hidden
		/// while pinned.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, TextBox txt, ComboBox cbo, ImageButton InfoLabel, bool bMoveToNextControl)
		{
			Boolean isPinned = false;

			if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
			{
				LabelControl.BackColor = System.Drawing.Color.Silver;
				LabelControl.BorderStyle = BorderStyle.FixedSingle;
				if (cbo != null)
					cbo.Enabled = false;
				txt.Enabled = false;
				txt.ReadOnly = true;
				if (InfoLabel != null)
					InfoLabel.Visible = false;
				isPinned = true;
			}
			else
			{
				LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
				LabelControl.BorderStyle = BorderStyle.None;
				if (cbo != null)
					cbo.Enabled = true;
				txt.Enabled = true;
				txt.ReadOnly = false;
				if (InfoLabel != null)
					InfoLabel.Visible = true;
				isPinned = false;
			}
			LabelControl.Refresh();
			if (cbo != null)
				cbo.Refresh();
			txt.Refresh();
			for (int i = 0; i < ControlList.Count; i++)
			{
				if (ControlList[i].ControlObj == txt)
				{
					ControlList[i].CtlPinned = isPinned;
					// If the setting of Pin hit the control we're currently on
					// automatically jump to next control.
					if (isPinned && (gnCurrentControl == i) && bMoveToNextControl)
						SetFocusOnNextAvailControl();
					break;
				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, CheckBox CheckBoxControl)
		{
			ToggleLabel(LabelControl, CheckBoxControl, true);
		}

		/// <summary>
		/// Pinning disables the CheckBox and flags its list entry by reference.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, CheckBox CheckBoxControl, bool bMoveToNextControl)
		{
			Boolean isPinned = false;

			if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
			{
				LabelControl.BackColor = System.Drawing.Color.Silver;
				LabelControl.BorderStyle = BorderStyle.FixedSingle;
				CheckBoxControl.Enabled = false;
				isPinned = true;
			}
			else
			{
				LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
				LabelControl.BorderStyle = BorderStyle.None;
				CheckBoxControl.Enabled = true;
				isPinned = false;
			}
			LabelControl.Refresh();
			CheckBoxControl.Refresh();
			for (int i = 0; i < ControlList.Count; i++)
			{
				if (ControlList[i].ControlObj == CheckBoxControl)
				{
					ControlList[i].CtlPinned = isPinned;
					// If the setting of Pin hit the control we're currently on
					// automatically jump to next control.
					if (isPinned && (gnCurrentControl == i) && bMoveToNextControl)
						SetFocusOnNextAvailControl();
					break;
				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, DateTimePicker DateTimePicker)
		{
			ToggleLabel(LabelControl, DateTimePicker, true);
		}

		/// <summary>
		/// Pinning disables the custom picker and flags its list entry by reference.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, DateTimePicker DateTimePicker, bool bMoveToNextControl)
		{
			Boolean isPinned = false;

			if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
			{
				LabelControl.BackColor = System.Drawing.Color.Silver;
				LabelControl.BorderStyle = BorderStyle.FixedSingle;
				DateTimePicker.Enabled = false;
				isPinned = true;
			}
			else
			{
				LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
				LabelControl.BorderStyle = BorderStyle.None;
				DateTimePicker.Enabled = true;
				isPinned = false;
			}
			LabelControl.Refresh();
			DateTimePicker.Refresh();
			for (int i = 0; i < ControlList.Count; i++)
			{
				if (ControlList[i].ControlObj == DateTimePicker)
				{
					ControlList[i].CtlPinned = isPinned;
					// If the setting of Pin hit the control we're currently on
					// automatically jump to next control.
					if (isPinned && (gnCurrentControl == i) && bMoveToNextControl)
						SetFocusOnNextAvailControl();
					break;
				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, DateTimePicker DateTimePicker, ComboBox comboBox)
		{
			ToggleLabel(LabelControl, DateTimePicker, comboBox, true);
		}

		/// <summary>
		/// Runs the picker toggle with focus movement on, whatever p is, then reads the label
		/// colour that toggle just set. When pinned, it closes an open date dropdown and disables
		/// the optional ComboBox; when unpinned, it re-enables the ComboBox.
		/// </summary>
		private void ToggleLabel(ClickableLabel LabelControl, DateTimePicker DateTimePicker, ComboBox comboBox, bool p)
		{
			ToggleLabel(LabelControl,DateTimePicker, true);
			if (LabelControl.BackColor != System.Drawing.Color.WhiteSmoke)
			{
				if (DateTimePicker.IsDatePickerOpened)
					DateTimePicker.IsDatePickerOpened = false;
				
				if (comboBox != null)
					comboBox.Enabled = false;
			}
			else
			{
				if (comboBox != null)
					comboBox.Enabled = true;
			}
		}
		/// <summary>
		/// isInteger
		/// </summary>
		/// <param name="sQty"></param>
		/// <returns></returns>
    protected bool IsInteger(string sQty)
    {
			try
			{
				int iQty = Convert.ToInt32(sQty);
				return true;
			}
			catch
			{
				return false;
			}
    }

		/// <summary>
		/// Same rule for decimal under the current culture, so the accepted decimal separator
		/// follows the device's culture; null gives true.
		/// </summary>
		protected bool IsDecimal(string sQty)
		{
			try
			{
				decimal fQty = Convert.ToDecimal(sQty);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Resets the form for the next record. Each entry that is CtlEnabled, not pinned and not
		/// the custom DateTimePicker has its TextBox emptied or its ComboBox set back to the first
		/// item. Its associated TextBox is emptied, or its associated standard DateTimePicker is
		/// set to 1 January 1900. Pinned values carry over. Afterwards the cursor and focus go to
		/// the first entry that was reset. Any exception stops the reset silently and leaves later
		/// entries unchanged.
		/// </summary>
		protected void OnSubmit()
		{
			try
			{
 				int ctlPosition = 0;
				bool bFirstMissingSet = false;
				for (int i = 0; i < ControlList.Count; i++)
        {
					Pelmevia.Mobile.Utility.WtControl ctl = ControlList[i];
					int iDummy = 0;

					try
					{
						// Entries whose CtlName parses to a non-zero integer are left alone. A
						// name that is not a number leaves iDummy at 0, and the entry is
						// processed.
						iDummy = Int32.Parse(ctl.CtlName);
					}
					catch(Exception ex)
					{
					}

          if (iDummy == 0)
            if (ctl.CtlEnabled && !ctl.CtlPinned && !(ctl.ControlObj is DateTimePicker))
            {
              if (ctl.AssociatedControlObj != null)
              {
                if (ctl.AssociatedControlObj is TextBox)
                {
									// Focus is given before each clear, so the cleared controls
									// take focus in list order; the final focus is set after the
									// loop.
									ctl.AssociatedControlObj.Focus();
                  ctl.AssociatedControlObj.Text = "";
                }
								else if (ctl.AssociatedControlObj is System.Windows.Forms.DateTimePicker)
								{
									ctl.AssociatedControlObj.Focus();
									((System.Windows.Forms.DateTimePicker)ctl.AssociatedControlObj).Value = new DateTime(1900, 1, 1);
								}
              }

              if (ctl.ControlObj is TextBox)
              {
                ctl.ControlObj.Focus();
                ctl.ControlObj.Text = "";
              }
              else if (ctl.ControlObj is ComboBox)
              {
                ComboBox Combo = ctl.ControlObj as ComboBox;
                // An empty ComboBox is left as it is, since index 0 would not exist.
                if(Combo != null)
                  if (Combo.Items.Count > 0)
                    Combo.SelectedIndex = 0;
              }
              // Example: for entries [item code TextBox (pinned), quantity TextBox, unit
              // ComboBox], the quantity is cleared, the unit is reset to its first item, and the
              // cursor is set to 1, the quantity.
              if (!bFirstMissingSet)
              {
                ctlPosition = i;
                bFirstMissingSet = true;
              }
            }
				}
				if (bFirstMissingSet)
				{
					Pelmevia.Mobile.Utility.WtControl ctl = ControlList[ctlPosition];
					gnCurrentControl = ctlPosition;
					ctl.ControlObj.Focus();
				}
			}
			catch (Exception ex)
			{
			}
		}

  }
}
