/*
 * Declares the printer operations the mobile code calls: connecting and disconnecting, sending
 * bytes or strings with an explicit length, printing lines, and setting serial-port parameters.
 * Most methods return an int whose meaning is left to each implementation.
 */
namespace Pelmevia.Mobile.PPC
{
    public interface IWtPrinterCommand
    {
        int ConnectPrinter();

        int DisconnectPrinter();

        int PrintBytes(byte[] sData, int nLen);

        int PrintWString(string sData, int nLen);

        int prnConnect(int nLicenseCode);

        void prnNewLine();

        void prnPrintLine(string sText, int nLen);

        void prnClosePrinter();

        void PrintTest();

        int SerialPort(string sPort);

        int SerialBaud(int nBaud);

        int SerialDataBits(int nBits);

        int SerialParity(string sParity);

        int SerialStopBits(string sBits);

        int SerialHandshake(string sHandshake);
    }
}
