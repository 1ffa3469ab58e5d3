// Stand-in for the Compact Framework's Microsoft.WindowsCE.Forms: the members the program calls. The host is a
// desktop, so there is no soft input panel to show; the platform reported is the Pocket PC the program was made for.
namespace Microsoft.WindowsCE.Forms
{
    public enum WinCEPlatform
    {
        WinCEGeneric = 0,
        PocketPC = 1,
        Pocket_PC = PocketPC,
        Unknown = -1,
        DeviceStyle = -2
    }

    public static class SystemSettings
    {
        public static WinCEPlatform Platform
        {
            get { return WinCEPlatform.PocketPC; }
        }
    }

    /// <summary>The soft input panel (on-screen keyboard); on this host it only keeps its state.</summary>
    public class InputPanel
    {
        public bool Enabled { get; set; }
    }
}
