namespace Pelmevia.Mobile.PPC
{
    /// <summary>
    /// The mobile printer the screens print labels on, through the printer driver in use
    /// (WtPrinterCommandNoPrinter: no printer attached).
    /// </summary>
    public static class WtPrinterCommand
    {
        private static IWtPrinterCommand m_Printer = new WtPrinterCommandNoPrinter();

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
