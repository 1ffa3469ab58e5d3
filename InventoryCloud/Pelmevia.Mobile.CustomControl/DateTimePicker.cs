using System;

namespace Pelmevia.Mobile.CustomControl
{
	/// <summary>
	/// Date picker that tells whether its drop-down calendar is open.
	/// </summary>
	public class DateTimePicker : System.Windows.Forms.DateTimePicker
	{
		private bool m_bDatePickerOpened;

		/// <summary>
		/// The setter lets callers reset the flag themselves; otherwise only drop-down and close-up
		/// change it.
		/// </summary>
		public bool IsDatePickerOpened
		{
			get { return m_bDatePickerOpened; }
			set { m_bDatePickerOpened = value; }
		}

		/// <summary>
		/// The flag is set before the base call, so DropDown handlers already see true.
		/// </summary>
		protected override void OnDropDown(EventArgs eventargs)
		{
			m_bDatePickerOpened = true;
			base.OnDropDown(eventargs);
		}

		protected override void OnCloseUp(EventArgs eventargs)
		{
			// Cleared before the base call, so CloseUp handlers already see false.
			m_bDatePickerOpened = false;
			base.OnCloseUp(eventargs);
		}
	}
}
