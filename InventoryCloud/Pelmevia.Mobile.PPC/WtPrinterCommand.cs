using System;
using System.IO;
using System.Text;

namespace Pelmevia.Mobile.PPC
{
    /// <summary>
    /// The mobile printer the screens print receipts and labels on: a ZPL printer reached on the serial port named by
    /// the setting PRINTER_PORT (an environment variable: e.g. COM5: on the device, /dev/rfcomm0, or the printer
    /// stand-in's port). Printing is offered only when a port is set; with no port, or none answering, connecting fails.
    /// </summary>
    public static class WtPrinterCommand
    {
        /// <summary>
        /// The open port set by ConnectPrinter. PrintWString and DisconnectPrinter need a
        /// successful connect first.
        /// </summary>
        private static Stream m_Port;

        /// <summary>
        /// Gets whether the screens offer printing (a printer port is set).
        /// </summary>
        public static bool AllowMobilePrinting
        {
            get { return !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PRINTER_PORT")); }
        }

        /// <summary>
        /// Opens the printer's port; the printer id, 0 when none could be connected.
        /// </summary>
        public static int ConnectPrinter()
        {
            // Any failure returns 0 instead of throwing, including an unset PRINTER_PORT or a port
            // that cannot be opened.
            try
            {
                m_Port = new FileStream(Environment.GetEnvironmentVariable("PRINTER_PORT"), FileMode.Open, FileAccess.Write);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static void DisconnectPrinter()
        {
            m_Port.Close();
        }

        /// <summary>
        /// Sends the first nLen characters of sData to the printer.
        /// </summary>
        public static void PrintWString(string sData, int nLen)
        {
            // nLen must not exceed sData.Length. ASCII encoding writes each non-ASCII character as
            // '?'.
            byte[] data = Encoding.ASCII.GetBytes(sData.Substring(0, nLen));
            m_Port.Write(data, 0, data.Length);
            // Flushed on every call so each label goes out without waiting for more data.
            m_Port.Flush();
        }
    }
}
