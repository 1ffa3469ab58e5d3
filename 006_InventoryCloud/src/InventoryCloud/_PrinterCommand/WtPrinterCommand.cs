namespace Pelmevia.Mobile.PPC
{
    /// <summary>
    /// The mobile printer the screens print receipts and labels on, through the printer driver in use
    /// (WtPrinterCommandNoPrinter: no printer attached). Printing is offered only when AllowMobilePrinting is set.
    /// </summary>
    public static class WtPrinterCommand
    {
        private static IWtPrinterCommand m_Printer = new WtPrinterCommandNoPrinter();

        /// <summary>
        /// Gets or sets whether the screens offer printing (false: no printer).
        /// </summary>
        public static bool AllowMobilePrinting { get; set; }

        /// <summary>
        /// Connects to the printer; the printer id, 0 when none could be connected.
        /// </summary>
        public static int ConnectPrinter()
        {
            return m_Printer.ConnectPrinter();
        }

        public static void DisconnectPrinter()
        {
            m_Printer.DisconnectPrinter();
        }

        public static void PrintWString(string sData, int nLen)
        {
            m_Printer.PrintWString(sData, nLen);
        }
    }
}
