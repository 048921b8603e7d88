/*
 * Finds the Windows device path of a present HID interface whose path contains a vendor/product
 * text built from a resource format string. GetPath gets the HID interface class GUID, asks
 * SetupAPI for the set of present interfaces of that class, and walks the set by index. For each
 * interface, GetDevicePath reads the path with the two-call SetupDiGetDeviceInterfaceDetail
 * pattern. The first path that contains the text is returned; otherwise null. The info set is
 * destroyed in a finally block on every path out.
 */
using System;
using System.Runtime.InteropServices;
using EvmeVia.ShoutInterface.Properties;

namespace EvmeVia.ShoutInterface
{
    public static class USBPathGenerator
    {
        struct DevInfoData
        {
            public Int32 cbSize;
            public Guid ClassGuid;
            public Int32 DevInst;
            public IntPtr Reserved;
        }

        // Interface structures;
        [StructLayout(LayoutKind.Sequential)]
        struct DeviceInterfaceData
        {
            public Int32 cbSize;
            public Guid InterfaceClassGuid;
            public Int32 Flags;
            public IntPtr Reserved;
        }

        /// <summary>
        /// With Pack = 1 the layout is a 4-byte Size followed directly by 256 inline ANSI
        /// characters, which is where SetupAPI writes the path.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct DeviceInterfaceDetailData
        {
            public UInt32 Size;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string DevicePath;
        }

        // Device string manipulation stuf;
        const Int32 DIGCF_PRESENT = 0x02;
        /// <summary>
        /// Together with DIGCF_PRESENT, makes SetupDiGetClassDevs treat the GUID as an interface
        /// class and list only devices now attached.
        /// </summary>
        const Int32 DIGCF_DEVICEINTERFACE = 0x10;

        [DllImport("setupapi.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr SetupDiGetClassDevs(ref Guid classGuid, IntPtr enumerator, IntPtr hwndParent, uint flags);

        [DllImport("setupapi.dll", SetLastError = true)]
        static extern Int32 SetupDiDestroyDeviceInfoList(IntPtr infoSet);

        [DllImport("hid.dll", CharSet = CharSet.Ansi)]
        static extern void HidD_GetHidGuid(ref Guid hidGuid);

        [DllImport("setupapi.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        static extern bool SetupDiEnumDeviceInterfaces(
            IntPtr hDeviceInfo,
            IntPtr devInfoData,
            ref Guid interfaceClassGuid,
            uint memberIndex,
            ref DeviceInterfaceData deviceInterfaceData);

        /// <summary>
        /// This overload passes no buffer and is used only to learn the required size.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        static extern bool SetupDiGetDeviceInterfaceDetail(
            IntPtr hDeviceInfo,
            ref DeviceInterfaceData deviceInterfaceData,
            IntPtr deviceInterfaceDetailData,
            uint deviceInterfaceDetailDataSize,
            ref uint requiredSize,
            IntPtr deviceInfoData);

        [DllImport("setupapi.dll", SetLastError = true)]
        static extern bool SetupDiGetDeviceInterfaceDetail(
            IntPtr hDeviceInfo,
            ref DeviceInterfaceData deviceInterfaceData,
            ref DeviceInterfaceDetailData deviceInterfaceDetailData,
            uint deviceInterfaceDetailDataSize,
            ref uint requiredSize,
            IntPtr deviceInfoData);

        // Generates Device path for comparison, no need to modify
        public static string GetPath(string vid, string pid)
        {
            var vidpidStr = string.Format(Resources.USBDevicePathFormatStr, vid, pid);

            // First step - aquire device information set;
            var hidGuid = new Guid();
            HidD_GetHidGuid(ref hidGuid);
            var deviceInfoSet = SetupDiGetClassDevs(ref hidGuid, IntPtr.Zero, IntPtr.Zero, DIGCF_DEVICEINTERFACE | DIGCF_PRESENT);
            try
            {
                // Go through all the intefaces in device information set;
                var deviceInterfaceData = new DeviceInterfaceData();

                // Marshal.SizeOf gives 28 in a 32-bit process and 32 in a 64-bit one, because the
                // IntPtr field grows and is aligned to 8 bytes.
                deviceInterfaceData.cbSize = Marshal.SizeOf(deviceInterfaceData);

                var memberIndex = 0;
                // Enumeration stops at the first index for which the call returns false, whether
                // past the last interface or on an error.
                while (SetupDiEnumDeviceInterfaces(deviceInfoSet, IntPtr.Zero, ref hidGuid, (uint)memberIndex, ref deviceInterfaceData))
                {
                    // Get the device path, check for match
                    var devicePath = GetDevicePath(deviceInfoSet, ref deviceInterfaceData);
                    // string.Contains is an ordinal, case-sensitive match, so the formatted text
                    // must match the letter case of the path as the system returns it.
                    if (devicePath != null && devicePath.Contains(vidpidStr))
                    {
                        // Match, return this device path;
                        return devicePath;
                    }

                    // Not a match, move on to the next device;
                    memberIndex++;
                }
            }
            finally
            {
                // Close the device information handle - prevent memory leak.
                SetupDiDestroyDeviceInfoList(deviceInfoSet);
            }

            // No match found, return null;
            return null;
        }

        // Leave the body of this function alone;
        // We need this magic of Win32 interface functions to obtain Device string;
        static string GetDevicePath(IntPtr hInfoSet, ref DeviceInterfaceData deviceInterface)
        {
            uint requiredSize = 0;
            // The size query is expected to fail while filling requiredSize; if it returns true,
            // no path is read and null is returned.
            if (!SetupDiGetDeviceInterfaceDetail(hInfoSet, ref deviceInterface, IntPtr.Zero, 0, ref requiredSize, IntPtr.Zero))
            {
                var detailData = new DeviceInterfaceDetailData();
                // cbSize must be the size of the native header SetupAPI expects, not the size of
                // this managed struct: 8 in a 64-bit process and 5 in a 32-bit ANSI one.
                detailData.Size = (UInt32)(IntPtr.Size == 8 ? 8 : 5);
                // requiredSize from the first call is passed as the buffer size and is also
                // rewritten by this call.
                if (SetupDiGetDeviceInterfaceDetail(hInfoSet, ref deviceInterface, ref detailData, requiredSize, ref requiredSize, IntPtr.Zero))
                {
                    return detailData.DevicePath;
                }

            }
            return null;
        }
    }
}
