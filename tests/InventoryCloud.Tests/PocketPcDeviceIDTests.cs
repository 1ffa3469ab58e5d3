/*
 * Runs the device-ID tool as a child process under mono with a preset device ID and checks the
 * PlatformID value it leaves under a registry key. The key is created or removed around each test.
 * Parallel test runs are switched off for the whole assembly, because tests share this key,
 * process-wide environment variables such as PRINTER_PORT and static program state.
 */
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InventoryCloud.Tests
{
    public class PocketPcDeviceIDTests
    {
        const string KEY = @"SOFTWARE\Apps\Pelmevia InventoryCloud";

        static int RunPocketPcDeviceID()
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "PocketPcDeviceID.exe");
            start.WorkingDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
            // Environment variables set on the start info reach the child only when
            // UseShellExecute is false.
            start.UseShellExecute = false;
            start.EnvironmentVariables["COREDLL_DEVICE_ID"] = "PRESET01-WPA1200";
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        static object ReadPlatformId()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KEY))
            {
                return key.GetValue("PlatformID");
            }
        }

        [Fact]
        public void StoresDecodedPlatformIdWhenKeyExists()
        {
            Registry.LocalMachine.CreateSubKey(KEY).Close();
            try
            {
                Assert.Equal(0, RunPocketPcDeviceID());
                Assert.Equal("WPA1200", ReadPlatformId());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(KEY, false);
            }
        }

        [Fact]
        public void ChangesNothingWhenKeyIsAbsent()
        {
            // The key is removed first, and the run must not create it again.
            Registry.LocalMachine.DeleteSubKeyTree(KEY, false);
            Assert.Equal(0, RunPocketPcDeviceID());
            Assert.Null(Registry.LocalMachine.OpenSubKey(KEY));
        }
    }
}
