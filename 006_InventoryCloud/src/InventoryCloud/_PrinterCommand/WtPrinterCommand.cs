namespace Pelmevia.Mobile.PPC
{
    public static class WtPrinterCommand
    {
        public static bool AllowMobilePrinting { get; set; }
    }
}
