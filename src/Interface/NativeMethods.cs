using System;
using System.Runtime.InteropServices;

namespace Vector.DaVinci.Interface
{
    /// <summary>
    /// The library loader of Windows' kernel32. The name is given without ".dll" so that Mono
    /// takes a libkernel32.so in its place on other systems.
    /// </summary>
    internal static class NativeMethods
    {
        [Flags]
        public enum LoadLibraryFlags : uint
        {
            LOAD_WITH_ALTERED_SEARCH_PATH = 0x00000008
        }

        [DllImport("kernel32", SetLastError = true)]
        public static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hReservedNull, LoadLibraryFlags dwFlags);

        [DllImport("kernel32", ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool FreeLibrary(IntPtr hModule);
    }
}
