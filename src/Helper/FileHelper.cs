/*
 * Decides whether two files hold identical contents. FileCompare first treats two paths that
 * resolve to the same full path, ignoring case, as equal without opening anything. Otherwise it
 * reads both files wholly into memory and passes the byte arrays to Compare, which checks the
 * lengths and then walks both arrays with pinned pointers.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Security;
using Microsoft.Win32.SafeHandles;
using System.IO;

namespace Vector.DaVinci.Helper
{
    internal class FileHelper
    {
        internal static bool FileCompare(string file1, string file2)
        {
            // Resolving both to full paths lets a relative path and an absolute path to the same
            // file match in the string check below.
            file1 = Path.GetFullPath(file1);
            file2 = Path.GetFullPath(file2);

            if (file1 == file2 || (file1 != null &&
                file1.Equals(file2, StringComparison.InvariantCultureIgnoreCase)))
            {
                return true;
            }
            else if (file2 == null)
            {
                return false;
            }

            // Both files are loaded entirely, and a missing or unreadable file makes ReadAllBytes
            // throw to the caller.
            byte[] bytes1 = File.ReadAllBytes(file1);
            byte[] bytes2 = File.ReadAllBytes(file2);

            return Compare(bytes1, bytes2);
        }
        
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.MayFail)]
        internal static unsafe bool Compare(byte[] data1, byte[] data2)
        {
            int requiredBytesToBeCompared = data1.Length;

            // first shortcut
            if (requiredBytesToBeCompared != data2.Length)
            {
                return false;
            }
            // Pinning stops the garbage collector from moving the arrays while raw pointers into
            // them are in use.
            fixed (byte* p1 = data1)
            fixed (byte* p2 = data2)
            {
                byte* p_data1 = p1;
                byte* p_data2 = p2;
                // Compares ten bytes per pass as five 16-bit reads, and the loop after it checks
                // the rest one byte at a time. For example, 23 bytes take two passes covering 20
                // bytes, then three single-byte checks.
                while (requiredBytesToBeCompared >= 10)
                {
                    if (*((short*)(p_data1)) != *((short*)(p_data2)) || *((short*)(p_data1 + 2)) != *((short*)(p_data2 + 2))
                    || *((short*)(p_data1 + 4)) != *((short*)(p_data2 + 4)) || *((short*)(p_data1 + 6)) != *((short*)(p_data2 + 6))
                    || *((short*)(p_data1 + 8)) != *((short*)(p_data2 + 8)))
                    {
                        return false;
                    }
                    p_data1 += 10;
                    p_data2 += 10;
                    requiredBytesToBeCompared -= 10;
                }
                while (requiredBytesToBeCompared > 0)
                {
                    if (*p_data1 != *p_data2)
                    {
                        return false;
                    }
                    p_data1++;
                    p_data2++;
                    requiredBytesToBeCompared--;
                }
                return true;
            }
        }
    }
}
