using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pelmevia.Utility;

namespace Pelmevia.Mobile.Utility
{
    /// <summary>
    /// Helpers every screen uses: messages, form set-up and small conversions.
    /// </summary>
    public static class WtMobileUtility
    {
        /// <summary>
        /// Logs the error and shows it to the user.
        /// </summary>
        public static void HandleException(string sMessage, string sTitle)
        {
            // The log gets the title as a prefix; the box shows only the message, so the user
            // never sees the title twice.
            PelmeviaLogger.Log(WtLogLevel.Error, sTitle + ": " + sMessage);
            ShowMessageBox(sMessage, sTitle);
        }

        /// <summary>
        /// Logs the exception and shows its message to the user.
        /// </summary>
        public static void HandleException(Exception ex, string sTitle)
        {
            // ex.ToString() puts the type, message and stack trace into the log, while the user
            // sees only ex.Message.
            PelmeviaLogger.Log(WtLogLevel.Error, sTitle + ": " + ex.ToString());
            ShowMessageBox(ex.Message, sTitle);
        }

        /// <summary>
        /// Shows a message with the wait cursor hidden.
        /// </summary>
        public static void ShowMessageBox(string sMessage, string sTitle)
        {
            // The caller may have set the wait cursor; it is reset so the box does not show under
            // a busy cursor.
            Cursor.Current = Cursors.Default;
            MessageBox.Show(sMessage, sTitle);
        }

        /// <summary>
        /// Asks a yes/no question.
        /// </summary>
        public static DialogResult YesNoMessageBox(string sMessage, string sTitle)
        {
            Cursor.Current = Cursors.Default;
            return MessageBox.Show(sMessage, sTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Sets a screen up the way every screen of the program looks: it closes instead of minimizing.
        /// </summary>
        public static void InitializeForm(Form form)
        {
            form.MinimizeBox = false;
        }

        /// <summary>
        /// Scales the form with the screen's resolution.
        /// </summary>
        public static void InitializeAutoScaleSettings(Form form)
        {
            // 96 dpi is the design base: on a 192-dpi screen the controls scale by 2.
            form.AutoScaleDimensions = new SizeF(96F, 96F);
            form.AutoScaleMode = AutoScaleMode.Dpi;
        }

        /// <summary>
        /// Places the form in the middle of the screen.
        /// </summary>
        public static void CenterForm(Form form)
        {
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            form.StartPosition = FormStartPosition.Manual;
            // Example: working area 240x294 at (0,26) and form 200x100 give (20, 123). A form
            // bigger than the area gets a negative offset.
            form.Location = new Point(screen.Left + (screen.Width - form.Width) / 2, screen.Top + (screen.Height - form.Height) / 2);
        }

        /// <summary>
        /// Reads "T", "1", "Y" and "true" as true.
        /// </summary>
        public static bool ConvertToBoolean(string sValue)
        {
            // Null and "" give false, and so does any other text such as "N", "0" or "yes".
            if (string.IsNullOrEmpty(sValue))
            {
                return false;
            }
            string sTrimmed = sValue.Trim().ToUpper();
            return sTrimmed == "T" || sTrimmed == "1" || sTrimmed == "Y" || sTrimmed == "TRUE";
        }

        /// <summary>
        /// Gets the free bytes on the disk that holds the folder.
        /// </summary>
        /// <returns>false if it could not be found out.</returns>
        public static bool GetDiskFreeBytes(string sDirectory, out ulong nFreeBytes)
        {
            nFreeBytes = 0;
            try
            {
                // A relative folder resolves against the current directory before its root is
                // taken. On failure, nFreeBytes stays 0.
                nFreeBytes = (ulong)new DriveInfo(Path.GetPathRoot(Path.GetFullPath(sDirectory))).AvailableFreeSpace;
                return true;
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "GetDiskFreeBytes: " + ex.Message);
                return false;
            }
        }
    }
}
