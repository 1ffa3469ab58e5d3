using System;


namespace Pelmevia.Mobile.Utility
{
    /// <summary>
    /// Mobile/Handheld Devices
    /// </summary>
    public enum WtMobileDevices
    {
        /// <summary>
        /// Lets us know we haven't set the enum variable
        /// </summary>
        NO_MOBILE_DEVICE,   // 0
        /// <summary>
        /// Palm PDA (this is the basic data collector)
        /// </summary>
        PDA_PALM_OS,        // 1
        /// <summary>
        /// Hhand WDT2200 PDT
        /// </summary>
        PDT_WDT2200,        // 2
        /// <summary>
        /// Hhand FALCON_3xx PDT
        /// </summary>
        PDT_FALCON_3xx,     // 3
        /// <summary>
        /// Point Mobile PT2000 PDT
        /// </summary>
        PDT_PT_2000,        // 4
        /// <summary>
        /// Symbol PocketPC (1xxx - 3xxx)
        /// </summary>
        PPC_Symbol_PocketPC,// 5
        /// <summary>
        /// Symbol WinCE
        /// </summary>
        PPC_Symbol_Win_CE,  // 6
        /// <summary>
        /// Symbol Unknown Type
        /// </summary>
        PPC_Symbol_Unknown, // 7
        /// <summary>
        /// Unitech WinCE
        /// </summary>
        PPC_Unitech_Win_CE,  // 8
        /// <summary>
        /// PSC WinCE
        /// </summary>
        PPC_PSC_Win_CE,     // 9
        /// <summary>
        /// Generic PPC
        /// </summary>
        PPC_Generic,        // 10
        /// <summary>
        /// Generic WinCE
        /// </summary>
        PPC_CE_GENERIC,     // 11
        /// <summary>
        /// Generic Pocket PC
        /// </summary>
        PPC_POCKET_PC,      // 12
    }
    /// <summary>
    /// Field order and types follow the Win32 MEMORYSTATUS layout, so reordering or widening a
    /// field breaks native marshalling.
    /// </summary>
    public struct MEMORYSTATUS
    {
        /// <summary>
        /// Must be set to the struct size, 8 uints or 32 bytes, before the native call fills in the
        /// rest.
        /// </summary>
        public uint dwLength;
        /// <summary>
        /// Percentage of physical memory in use, from 0 to 100.
        /// </summary>
        public uint dwMemoryLoad;
        /// <summary>
        /// Byte counts are 32-bit, so sizes of 4 GB or more cannot be represented.
        /// </summary>
        public uint dwTotalPhys;
        public uint dwAvailPhys;
        public uint dwTotalPageFile;
        public uint dwAvailPageFile;
        public uint dwTotalVirtual;
        public uint dwAvailVirtual;
    }

}
