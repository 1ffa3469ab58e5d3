/*
 * Sets the COREDLL_BATTERY and COREDLL_DEVICE_ID environment variables that the device information
 * is read from, opens DeviceInfo modally, reads its label and presses OK. Both variables are then
 * restored in finally, so later tests see the prior values even when an assert fails. One test
 * supplies both settings; the other clears the device id and checks that the battery lines remain
 * while the platform line disappears.
 */
using System;
using System.Windows.Forms;
using Pelmevia.Mobile.PPC;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Tools > Device Info: the battery figures and the device id as the coredll stand-in answers them from its settings.
    /// </summary>
    public class DeviceInfoTests
    {
        [Fact]
        public void ShowsTheBatteryFiguresAndTheDeviceIdOfTheSettings()
        {
            // Saved before the change. If a variable was unset this is null, and setting null back
            // removes it again.
            string sBattery = Environment.GetEnvironmentVariable("COREDLL_BATTERY");
            string sDeviceId = Environment.GetEnvironmentVariable("COREDLL_DEVICE_ID");
            // The first number is the main battery percentage and the second the backup, as the
            // asserts below read them.
            Environment.SetEnvironmentVariable("COREDLL_BATTERY", "87,42");
            // The part after the hyphen shows as the platform and the part before it as the unit
            // id, each on its own line below its label.
            Environment.SetEnvironmentVariable("COREDLL_DEVICE_ID", "SERIAL0001-WPA1200");
            try
            {
                string sText = null;
                TestSupport.WhenShown<DeviceInfo>(form =>
                {
                    sText = TestSupport.Field<Label>(form, "DeviceInfoLabel").Text;
                    TestSupport.Click(form, "OKButton_Click");
                }, () => new DeviceInfo().ShowDialog());

                Assert.Contains("Battery Life:  87%", sText);
                Assert.Contains("Backup Battery Life: 42%", sText);
                Assert.Contains("Device Platform: \nWPA1200", sText);
                Assert.Contains("Unique Unit ID: \nSERIAL0001", sText);
            }
            finally
            {
                Environment.SetEnvironmentVariable("COREDLL_BATTERY", sBattery);
                Environment.SetEnvironmentVariable("COREDLL_DEVICE_ID", sDeviceId);
            }
        }

        [Fact]
        public void ADeviceThatCannotTellItsIdStillShowsTheBatteryFigures()
        {
            string sBattery = Environment.GetEnvironmentVariable("COREDLL_BATTERY");
            string sDeviceId = Environment.GetEnvironmentVariable("COREDLL_DEVICE_ID");
            Environment.SetEnvironmentVariable("COREDLL_BATTERY", "87,42");
            // Setting null removes the variable, so the device has no id to report.
            Environment.SetEnvironmentVariable("COREDLL_DEVICE_ID", null);
            try
            {
                string sText = null;
                TestSupport.WhenShown<DeviceInfo>(form =>
                {
                    sText = TestSupport.Field<Label>(form, "DeviceInfoLabel").Text;
                    TestSupport.Click(form, "OKButton_Click");
                }, () => new DeviceInfo().ShowDialog());

                Assert.Contains("Battery Life:  87%", sText);
                // Without an id the whole platform entry is left out of the label, not shown
                // blank.
                Assert.DoesNotContain("Device Platform", sText);
            }
            finally
            {
                Environment.SetEnvironmentVariable("COREDLL_BATTERY", sBattery);
                Environment.SetEnvironmentVariable("COREDLL_DEVICE_ID", sDeviceId);
            }
        }
    }
}
