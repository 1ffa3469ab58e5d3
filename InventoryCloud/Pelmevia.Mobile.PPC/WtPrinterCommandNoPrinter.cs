/*
 * Implements IWtPrinterCommand with a body that does nothing: every int method returns 0 and every
 * void method returns at once, so callers can run the connect, print and serial setup sequence
 * without touching any port or device.
 */
namespace Pelmevia.Mobile.PPC
{
    public class WtPrinterCommandNoPrinter : IWtPrinterCommand
    {

             /// <summary>
             /// The license code is ignored, so any value gives 0.
             /// </summary>
             public int prnConnect(int nLicenseCode)
        {
            return 0;
        }

        public int ConnectPrinter()
        {
            return 0;
        }

        public int DisconnectPrinter()
        {
            return 0;
        }

        /// <summary>
        /// Neither the buffer nor the length is read, so a null or short array still gives 0.
        /// </summary>
        public int PrintBytes(byte[] sData, int nLen)
        {
            return 0;
        }

        public int PrintWString(string sData, int nLen)
        {
            return 0;
        }

        public void prnNewLine()
        {
        }

        public void prnPrintLine(string sText, int nLen)
        {
        }

        public void prnClosePrinter()
        {
        }

        public void PrintTest()
        {
        }


        /// <summary>
        /// Serial settings are not checked or stored.
        /// </summary>
        public int SerialPort(string sPort)
        {
            return 0;
        }

        public int SerialBaud(int nBaud)
        {
            return 0;
        }

        public int SerialDataBits(int nBits)
        {
            return 0;
        }

        public int SerialParity(string sParity)
        {
            return 0;
        }

        public int SerialStopBits(string sBits)
        {
            return 0;
        }

        public int SerialHandshake(string sHandshake)
        {
            return 0;
        }

      }
}
