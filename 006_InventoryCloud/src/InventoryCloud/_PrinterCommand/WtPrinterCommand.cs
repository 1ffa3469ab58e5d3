namespace Pelmevia.Mobile.PPC
{
    /// <summary>
    /// The mobile label printer as the screens reach it: whether mobile printing is allowed, and the printer
    /// driver's connect, print and disconnect (the driver without a printer, WtPrinterCommandNoPrinter).
    /// </summary>
    public static class WtPrinterCommand
    {
        private static IWtPrinterCommand m_Printer = new WtPrinterCommandNoPrinter();

        public static bool AllowMobilePrinting { get; set; }

        public static int ConnectPrinter()
        {
            return m_Printer.ConnectPrinter();
        }

        public static int DisconnectPrinter()
        {
            return m_Printer.DisconnectPrinter();
        }

        public static int PrintWString(string sData, int nLen)
        {
            return m_Printer.PrintWString(sData, nLen);
        }
    }
}
