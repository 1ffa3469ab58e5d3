namespace Pelmevia.Mobile.PPC
{
    /// <summary>
    /// The label printer the screens print to. No printer is connected: ConnectPrinter answers 0, as
    /// WtPrinterCommandNoPrinter does, so a screen shows its connect-failure message.
    /// </summary>
    public static class WtPrinterCommand
    {
        /// <summary>
        /// Connects to the printer; above 0 when connected.
        /// </summary>
        public static int ConnectPrinter()
        {
            return 0;
        }

        /// <summary>
        /// Disconnects from the printer.
        /// </summary>
        public static void DisconnectPrinter()
        {
        }

        /// <summary>
        /// Sends the first nLen characters of sData to the printer.
        /// </summary>
        public static void PrintWString(string sData, int nLen)
        {
        }
    }
}
