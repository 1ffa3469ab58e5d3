/*
 * Shows a Windows CE form listing battery status and a decoded hardware identity. On load it calls
 * GetSystemPowerStatusEx and GetSystemPowerStatusEx2 from coredll and appends the main and backup
 * battery percentages, or an N/A string, to the label text. It then calls DecodeHardwareProductID,
 * which gets a hex string from GetDeviceID. GetDeviceID calls KernelIoControl with
 * IOCTL_HAL_GET_DEVICEID and retries with a larger buffer when the driver asks for one. The
 * platform and serial lines are added only when the decoded terminal name matches one of four
 * known names. The OK button closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Microsoft.WindowsCE.Forms;

namespace Pelmevia.Mobile.PPC
{
    public class DeviceInfo : ScannableBaseForm
    {
        /// <summary>
        /// Builds the control code the same way as the CTL_CODE layout: device type in bits 16 and
        /// up, access in bits 14–15, function 21 in bits 2 and up, and method in bits 0–1. That
        /// gives 0x01010000 | 0x54 = 0x01010054.
        /// </summary>
        private static int
            FILE_DEVICE_HAL = 0x00000101,
            FILE_ANY_ACCESS = 0,
            METHOD_BUFFERED = 0,
            IOCTL_HAL_GET_DEVICEID = ((FILE_DEVICE_HAL) << 16) | ((FILE_ANY_ACCESS) << 14) | ((21) << 2) | (METHOD_BUFFERED);
        /// <summary>
        /// These are the Win32 error codes that GetDeviceID's retry loop handles specially. Any
        /// other code throws.
        /// </summary>
        private const Int32 ERROR_NOT_SUPPORTED = 50, ERROR_INSUFFICIENT_BUFFER = 122;

        public DeviceInfo()
        {
            InitializeComponent();
        }

        #region Imported Functions and Structures

        /// <summary>
        /// The struct is declared as a class, so it is passed by reference and the native call
        /// fills it in. The caller treats a return value of exactly 1 as success.
        /// </summary>
        [DllImport("coredll", EntryPoint = "GetSystemPowerStatusEx")]
        private static extern UInt32 GetSystemPowerStatusEx(SYSTEM_POWER_STATUS_EX lpSystemPowerStatus, Boolean fUpdate);

        /// <summary>
        /// Sequential layout keeps the fields in the declared order, which must match the native
        /// structure the call fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SYSTEM_POWER_STATUS_EX
        {
            public Byte ACLineStatus;
            public Byte BatteryFlag;
            public Byte BatteryLifePercent;
            public Byte Reserved1;
            public UInt32 BatteryLifeTime;
            public UInt32 BatteryFullLifeTime;
            public Byte Reserved2;
            public Byte BackupBatteryFlag;
            public Byte BackupBatteryLifePercent;
            public Byte Reserved3;
            public UInt32 BackupBatteryLifeTime;
            public UInt32 BackupBatteryFullLifeTime;
        }

        /// <summary>
        /// The caller treats the call as successful only when the returned value equals
        /// Marshal.SizeOf of the struct, which is also the length passed in.
        /// </summary>
        [DllImport("coredll", EntryPoint = "GetSystemPowerStatusEx2")]
        private static extern uint GetSystemPowerStatusEx2(SYSTEM_POWER_STATUS_EX2 lpSystemPowerStatus, uint dwLen, bool fUpdate);

        [StructLayout(LayoutKind.Sequential)]
        public class SYSTEM_POWER_STATUS_EX2
        {
            public Byte ACLineStatus;
            public Byte BatteryFlag;
            public Byte BatteryLifePercent;
            public Byte Reserved1;
            public UInt32 BatteryLifeTime;
            public UInt32 BatteryFullLifeTime;
            public Byte Reserved2;
            public Byte BackupBatteryFlag;
            public Byte BackupBatteryLifePercent;
            public Byte Reserved3;
            public UInt32 BackupBatteryLifeTime;
            public UInt32 BackupBatteryFullLifeTime;
            public UInt32 BatteryVoltage;
            public UInt32 BatteryCurrent;
            public UInt32 BatteryAverageCurrent;
            public UInt32 BatteryAverageInterval;
            public UInt32 BatterymAHourConsumed;
            public UInt32 BatteryTemperature;
            public UInt32 BackupBatteryVoltage;
            public Byte BatteryChemistry;
        }

        /// <summary>
        /// GetDeviceID does not marshal this class. It reads the same five header integers straight
        /// from its byte buffer at offsets 0, 4, 8, 12 and 16.
        /// </summary>
        public class DEVICE_ID
        {
            private int dwSize;
            private int dwPresetIDOffset;
            private int dwPresetIDBytes;
            private int dwPlatformIDOffset;
            private int dwPlatformIDBytes;
        }
        /// <summary>
        /// SetLastError is set so that Marshal.GetLastWin32Error in GetDeviceID returns the error
        /// from this call after it returns false.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool KernelIoControl(int IoControlCode, IntPtr InputBuffer, int InputBufferSize, byte[] OutputBuffer, int OutputBufferSize, ref int BytesReturned);

        #endregion

        #region Device Setup
        private Label DeviceInfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton OKButton;
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the whole label text as a single string, then assigns it once to DeviceInfoLabel.
        /// </summary>
        private void DeviceInfo_Load(object sender, EventArgs e)
        {
            Text = WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_MENU_DEVICE_INFO;
            OKButton.Text = WtLanguageStrings.OK_BUTTON;

            WtMobileUtility.InitializeForm(this);

            SYSTEM_POWER_STATUS_EX powerStatus = new SYSTEM_POWER_STATUS_EX();
            SYSTEM_POWER_STATUS_EX2 powerStatusEx = new SYSTEM_POWER_STATUS_EX2();

            string text = WtLanguageStrings.MOBILEINVENTORY_PPC_DEVICE_INFO_POWER_STATUS;
            // Add statuses
            try
            {
                // Each power query has its own try block, so an exception in one still lets the
                // other line be produced. Either failure path appends the N/A text, and an
                // exception is also reported through HandleException.
                if (GetSystemPowerStatusEx(powerStatus, false) == 1)
                {
                    text += String.Format("   " + WtLanguageStrings.MOBILEINVENTORY_PPC_DEVICE_INFO_BATTERY_LIFE + " {0}%", powerStatus.BatteryLifePercent);
                }
                else
                {
                    text += "   " + WtLanguageStrings.MOBILEINVENTORY_PPC_DEVICE_INFO_BATTERY_LIFE + WtLanguageStrings.MOBILEINVENTORY_PPC_DEVICE_INFO_NA;
                }
            }
            catch (Exception exception)
            {
                text += "   " + WtLanguageStrings.MOBILEINVENTORY_PPC_DEVICE_INFO_BATTERY_LIFE + WtLanguageStrings.MOBILEINVENTORY_PPC_DEVICE_INFO_NA;
                WtMobileUtility.HandleException(exception.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
            text += "\n";
            try
            {
                // For example, if Marshal.SizeOf gives 64, the call must also return 64; any other
                // value, including 0, shows N/A for the backup battery.
                if (GetSystemPowerStatusEx2(powerStatusEx, (uint) Marshal.SizeOf(powerStatusEx), false) == Marshal.SizeOf(powerStatusEx))
                {
                    text += String.Format("   " + WtLanguageStrings.MOBILEINVENTORY_PPC_DEVICE_INFO_BACKUP_BATTERY_LIFE + "{0}%", powerStatusEx.BackupBatteryLifePercent);
                }
                else
                {
                    text += "   " + WtLanguageStrings.MOBILEINVENTORY_PPC_DEVICE_INFO_BACKUP_BATTERY_LIFE + WtLanguageStrings.MOBILEINVENTORY_PPC_DEVICE_INFO_NA;
                }
            }
            catch (Exception exception)
            {
                text += "   " + WtLanguageStrings.MOBILEINVENTORY_PPC_DEVICE_INFO_BACKUP_BATTERY_LIFE + WtLanguageStrings.MOBILEINVENTORY_PPC_DEVICE_INFO_NA;
                WtMobileUtility.HandleException(exception.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
            
            string strTerminal = string.Empty;
            string strSerial = string.Empty;
            bool bFoundTerminal = false;
            // Unlike the power queries, errors while reading or decoding the device ID are not
            // reported. The platform and UUID lines are simply left out.
            try
            {
                bFoundTerminal = DecodeHardwareProductID(ref strTerminal, ref strSerial);
            }
            catch (Exception)
            {
                bFoundTerminal = false;
            }
            if (bFoundTerminal)
            {
                text += "\n\n";
                text += WtLanguageStrings.MOBILEINVENTORY_PPC_DEVICE_INFO_PLATFORM;
                text += strTerminal;
                text += "\n\n";
                text += WtLanguageStrings.MOBILEINVENTORY_PPC_DEVICE_INFO_UUID;
                text += strSerial;
            }

            text += "\n\n";
            DeviceInfoLabel.Text = text;
            OKButton.Text = WtLanguageStrings.OK_BUTTON;
            
            // The form is maximized only on DeviceStyle platforms. On other platforms it keeps the
            // designer size.
            if (SystemSettings.Platform == WinCEPlatform.DeviceStyle)
            {
                WindowState = FormWindowState.Maximized;
            }
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// The label is anchored on all sides so it stretches with the form, and the OK button
        /// stays at the bottom-right. The placeholder text "* OK" is replaced during Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceInfo));
            this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.DeviceInfoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Image = ((System.Drawing.Image)(resources.GetObject("OKButton.Image")));
            this.OKButton.Location = new System.Drawing.Point(203, 264);
            this.OKButton.Name = "OKButton";
            this.OKButton.NotificationNumber = 0;
            this.OKButton.Size = new System.Drawing.Size(28, 28);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "* OK";
            this.OKButton.ToolTip = "";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // DeviceInfoLabel
            // 
            this.DeviceInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DeviceInfoLabel.Location = new System.Drawing.Point(3, 3);
            this.DeviceInfoLabel.Name = "DeviceInfoLabel";
            this.DeviceInfoLabel.Size = new System.Drawing.Size(228, 258);
            // 
            // DeviceInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 295);
            this.ControlBox = false;
            this.Controls.Add(this.DeviceInfoLabel);
            this.Controls.Add(this.OKButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceInfo";
            this.Load += new System.EventHandler(this.DeviceInfo_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Reverses GetDeviceID's hex encoding. Each pair of hex digits becomes one character, and
        /// zero characters are dropped. For example, "31320000-5041363030" gives serial "12" and
        /// terminal "PA600", so the method returns true. If the string has no hyphen, IndexOf
        /// returns -1 and Substring throws ArgumentOutOfRangeException.
        /// </summary>
        public static bool DecodeHardwareProductID(ref string terminal, ref string serial)
        {
            // The decoded terminal must equal one of these names exactly, using ordinal,
            // case-sensitive Equals.
            const string C_WDT_TERMINAL = "WDT3200";
            const string C_WPA_206_TERMINAL = "WPA206";
            const string C_POCKET_A600_TERMINAL = "PA600";
            const string C_WPA1200_TERMINAL = "WPA1200";

            bool foundTerminal = false;

            // Get the hardware product id
            string hardwareProductID = GetDeviceID();

            // extract serial number from the hexed up string before the hyphen            
            char[] serialChar = hardwareProductID.Substring(0, hardwareProductID.IndexOf('-')).ToCharArray();
            // When the hex text has an odd length, the last character is skipped because the loop
            // stops before Length - 1.
            serial = string.Empty;
            // step through the string lenght 2 at a time (hex size formatting)
            for (int i = 0; i < serialChar.Length - 1; i = i + 2)
            {
                // populate unhexed char from the hexed characters
                char tempChar = (char)Convert.ToInt32(serialChar[i].ToString() + serialChar[i + 1].ToString(), 16);
                // add character to the string
                if (tempChar != 0)
                {
                    serial = serial + tempChar;
                }
            }
            // extract terminal id from the hexed up string after the hyphen 
            char[] terminalChar = hardwareProductID.Substring(hardwareProductID.IndexOf('-') + 1).ToCharArray();
            terminal = string.Empty;
            // step through the string lenght 2 at a time (hex size formatting)
            for (int i = 0; i < terminalChar.Length - 1; i = i + 2)
            {
                // populate unhexed char from the hexed characters
                char tempChar = (char)Convert.ToInt32(terminalChar[i].ToString() + terminalChar[i + 1].ToString(), 16);
                // add character to the string
                if (tempChar != 0)
                {
                    terminal = terminal + tempChar;
                }
            }

            if (terminal.Equals(C_WDT_TERMINAL) ||
                terminal.Equals(C_WPA_206_TERMINAL) ||
                terminal.Equals(C_POCKET_A600_TERMINAL) ||
                terminal.Equals(C_WPA1200_TERMINAL))
            {
                foundTerminal = true;
            }

            return foundTerminal;
        }

        /// <summary>
        /// Returns the preset ID bytes and the platform ID bytes as uppercase hex, joined by a
        /// hyphen. The 20-byte starting buffer holds only the five-integer header that DEVICE_ID
        /// mirrors.
        /// </summary>
        public static string GetDeviceID()
        {                        
            // Static buffer for the return value
            byte[] buffer = new byte[20];

            // number of bytes returned from IOCTL_HAL_GET_DEVICEID
            int SizeOut_ = 0;

            // indicates if call succeeded
            bool success = false;

            // number of bytes IOCTL returns 
            int outsize = buffer.Length;
            // The first four bytes carry the buffer size (dwSize) into the call. The driver
            // overwrites them with the size it needs when the buffer is too small.
            BitConverter.GetBytes(outsize).CopyTo(buffer, 0);
            SizeOut_ = 0;
            while (!success)
            {
                success = KernelIoControl(IOCTL_HAL_GET_DEVICEID, IntPtr.Zero, 0,
                   buffer, outsize, ref SizeOut_);
                if ((success))
                    break;

                int error = Marshal.GetLastWin32Error();
                switch (error)
                {
                    case ERROR_NOT_SUPPORTED:
                        throw new
                         NotSupportedException(
                            "IOCTL_HAL_GET_DEVICEID is not supported on this device",
                             new Win32Exception(error));

                    case ERROR_INSUFFICIENT_BUFFER:
                        // Reads the size the driver asked for, allocates a buffer of that size,
                        // and writes the new size back at offset 0 before the loop calls again.
                        outsize = BitConverter.ToInt32(buffer, 0);
                        buffer = new byte[outsize];
                        BitConverter.GetBytes(outsize).CopyTo(buffer, 0);
                        break;

                    // Any error other than the two handled codes ends the loop with a
                    // Win32Exception.
                    default:
                        throw new
                            Win32Exception(error, "Unexpected error");
                }
            }

            // The offsets read here count from the start of the buffer, so the ID bytes are
            // indexed directly within the same array.
            int PresetIDOffset_ = BitConverter.ToInt32(buffer, 4);
            int PresetIDBytes_ = BitConverter.ToInt32(buffer, 8);
            int PlatformIDOffset_ = BitConverter.ToInt32(buffer, 12);
            int PlatformIDBytes_ = BitConverter.ToInt32(buffer, 16);

            StringBuilder sb;


            sb = new StringBuilder();
            // Each byte becomes two uppercase hex digits. For example, bytes 0x12 and 0x0A become
            // "120A".
            for (int i = PresetIDOffset_; i < PresetIDOffset_ + PresetIDBytes_; i++)
                sb.Append(String.Format("{0:X2}", buffer[i]));

            sb.Append("-");

            for (int i = PlatformIDOffset_; i < PlatformIDOffset_ + PlatformIDBytes_; i++)
                sb.Append(String.Format("{0:X2}", buffer[i]));

            return sb.ToString();
        }

        /// <summary>
        /// Uses a fixed 256-byte buffer without writing dwSize, and returns null on any failure
        /// instead of retrying or throwing. The first ten preset bytes are formatted as 8-4-4-4 hex
        /// groups from one 32-bit read and three 16-bit reads, using BitConverter's byte order.
        /// PresetIDBytes is not read, and the platform bytes follow as plain hex.
        /// </summary>
        public static string GetDeviceID2()
        {
            // Create the buffer for the return value.
            byte[] OutputBuffer = new byte[256];

            int OutputBufferSize = OutputBuffer.Length;

            // Indicates the number of bytes returned in OutputBuffer.
            int BytesReturned = 0;

            // KernelIoControl returns true if the call succeeds,
            // false if it doesn't

            bool result =
                     KernelIoControl(IOCTL_HAL_GET_DEVICEID,
                     IntPtr.Zero, // No Input data
                     0, // No input buffer
                     OutputBuffer, // Output buffer
                     OutputBufferSize, // Size of OutputBuffer
                     ref BytesReturned); // Number of bytes returned

            if (!result)
            {
                return null;
            }

            int PresetIDOffset_ = BitConverter.ToInt32(OutputBuffer, 4);
            int PlatformIDOffset_ = BitConverter.ToInt32(OutputBuffer, 12);
            int PlatformIDBytes_ = BitConverter.ToInt32(OutputBuffer, 16);

            StringBuilder result2 = new StringBuilder();

            result2.Append(
                String.Format(
                    "{0:X8}-{1:X4}-{2:X4}-{3:X4}-",

                    BitConverter.ToInt32(OutputBuffer, PresetIDOffset_),
                    BitConverter.ToInt16(OutputBuffer, PresetIDOffset_ + 4),
                    BitConverter.ToInt16(OutputBuffer, PresetIDOffset_ + 6),
                    BitConverter.ToInt16(OutputBuffer, PresetIDOffset_ + 8)
                    ));

            // Append the platform id bytes as hex.
            for (int i = PlatformIDOffset_; i < PlatformIDOffset_ + PlatformIDBytes_; i++)
                result2.Append(String.Format("{0:X2}", OutputBuffer[i]));

            return result2.ToString();
        }

        #endregion

        #region Button Handlers
        /// <summary>
        /// The button only closes the form and does not return a result.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
