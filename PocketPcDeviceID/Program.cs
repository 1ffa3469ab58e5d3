/*
 * Reads the Windows CE HAL device ID through KernelIoControl and hex-encodes its preset ID and
 * device ID parts, joined by a dash. It then decodes each part back to text. Main stores the
 * decoded device ID part as the PlatformID value under one of two HKEY_LOCAL_MACHINE application
 * keys, and tries the second key only when the first does not open.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

using Pelmevia.Utility;

namespace PocketPcDeviceID
{
    class Program
    {
        static int FILE_DEVICE_HAL = 0x00000101;
        static int FILE_ANY_ACCESS = 0;
        static int METHOD_BUFFERED = 0;
        /// <summary>
        /// Builds the I/O control code from device type, access, function 21 and method, which
        /// gives 0x01010054.
        /// </summary>
        static int IOCTL_HAL_GET_DEVICEID = (FILE_DEVICE_HAL << 16) | (FILE_ANY_ACCESS << 14) | (21 << 2) | METHOD_BUFFERED;
        /// <summary>
        /// These are the Win32 error codes that the retry loop in GetDeviceID handles before it
        /// falls back to a generic Win32Exception.
        /// </summary>
        const int ERROR_NOT_SUPPORTED = 50;
        const int ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// SetLastError lets GetDeviceID read the failure reason through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        static extern bool KernelIoControl(int IoControlCode, IntPtr InputBuffer, int InputBufferSize, [Out] byte[] OutputBuffer, int OutputBufferSize, ref int BytesReturned);

        /// <summary>
        /// Reads the device ID and decodes its hex-encoded parts into text
        /// </summary>
        /// <param name="terminal">Receives the decoded device ID part</param>
        /// <param name="serial">Receives the decoded preset ID part</param>
        static public void DecodeHardwareProductID(ref string terminal, ref string serial)
        {
            string code;
            code = GetDeviceID();

            // The hex text before the dash is the preset ID. Each pair of digits becomes one
            // character, so "4142" yields "AB". NUL characters are dropped, and an odd trailing
            // digit is ignored.
            char[] values = code.Substring(0, code.IndexOf('-')).ToCharArray();
            serial = String.Empty;
            for (int idx = 0; idx < values.Length // less 1 because we add 2 per loop
                - 1; idx += 2)
            {
                char letter;
                letter = (char)Convert.ToInt32(values[idx].ToString() + values[idx + 1].ToString(), 16);
                if (letter != '\0')
                {
                    serial += letter;
                }
            }

            // The text after the dash is the device ID, decoded the same way into terminal.
            values = code.Substring(code.IndexOf('-')+1).ToCharArray();

            terminal = String.Empty;
            for (int idx = 0; idx < values.Length // less 1 because we add 2 per loop
                - 1; idx += 2)
            {
                char letter;
                letter = (char)Convert.ToInt32(values[idx].ToString() + values[idx + 1].ToString(), 16);
                if (letter != '\0')
                {
                    terminal += letter;
                }
            }
        }

        private static string GetDeviceID()
        {
            // Twenty bytes hold the five 32-bit fields read below. The first field passes the
            // buffer size into the call.
            byte[] bytes = new byte[20];
            int bytesReturned;
            bool moreData = false;
            int outBufferSize = bytes.Length;

            BitConverter.GetBytes(outBufferSize).CopyTo(bytes, 0);
            bytesReturned = 0;

            // The loop ends only on success, which is the one place moreData is set to true. Any
            // other error throws.
            while (!moreData)
            {
                if (KernelIoControl(IOCTL_HAL_GET_DEVICEID, IntPtr.Zero, 0, bytes, outBufferSize, ref bytesReturned))
                {
                    moreData = true;
                }
                else
                {
                    int lastError;
                    lastError = Marshal.GetLastWin32Error();
                    switch (lastError)
                    {
                        case ERROR_NOT_SUPPORTED:
                            throw new NotSupportedException("IOCTL_HAL_GET_DEVICEID is not supported on this device", new Win32Exception(lastError));
                        case ERROR_INSUFFICIENT_BUFFER:
                            // When the buffer is too small, the first four bytes are read as the
                            // needed size. The buffer is reallocated to that size, and the size is
                            // written back into it before the retry.
                            outBufferSize = BitConverter.ToInt32(bytes, 0);
                            bytes = new byte[outBufferSize];
                            BitConverter.GetBytes(outBufferSize).CopyTo(bytes, 0);
                            break;
                        default:
                            throw new Win32Exception(lastError, "Unexpected error");
                    }
                }
            }
            int presetIdOffset;
            int presetIdSize;
            int deviceIdOffset;
            int deviceIdSize;
            // These offsets index directly into bytes, so each part lies inside the returned
            // buffer.
            presetIdOffset = BitConverter.ToInt32(bytes, 4);
            presetIdSize = BitConverter.ToInt32(bytes, 8);
            deviceIdOffset = BitConverter.ToInt32(bytes, 12);
            deviceIdSize = BitConverter.ToInt32(bytes, 16);

            StringBuilder ret = new StringBuilder();
            // Each byte becomes two uppercase hex digits, so 0x0A gives "0A" and each part's text
            // is twice its byte size.
            for (int idx = presetIdOffset; idx < (presetIdOffset + presetIdSize); idx++)
            {
                ret.Append(String.Format("{0:X2}", bytes[idx]));
            }

            ret.Append("-");
            for (int idx = deviceIdOffset; idx < (deviceIdOffset + deviceIdSize); idx++)
            {
                ret.Append(String.Format("{0:X2}", bytes[idx]));
            }

            return ret.ToString();
        }

        static void Main(string[] args)
        {
            string terminal = "";
            string serial = "";
            // terminal, decoded from the device ID part, is the value stored below.
            DecodeHardwareProductID(ref terminal, ref serial);
            string value = "PlatformID";
            PelmeviaRegistry.RootKey key = PelmeviaRegistry.RootNameToValue("HKEY_LOCAL_MACHINE");
            // A handle of 0 means the key did not open, which triggers the fallback path. If
            // neither key opens, nothing is written.
            int hKey = PelmeviaRegistry.OpenKey(key, "\\SOFTWARE\\Apps\\Pelmevia InventoryCloud");
            if (hKey == 0)
            {
                hKey = PelmeviaRegistry.OpenKey(key, "\\SOFTWARE\\Apps\\Pelmevia Barcode Technologies InventoryCloud");
            }
            if (hKey != 0)
            {
                // Writes the decoded device ID text as PlatformID and then closes the handle.
                PelmeviaRegistry.SetValue(hKey, value, terminal);
                PelmeviaRegistry.CloseKey(ref hKey);
            }
        }
    }
}
