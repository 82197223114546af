/*
 * Declares the shared state for reading registry values through the managed RegistryKey type and
 * through direct advapi32 calls. All fields are static, so every caller shares one set of values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace DotNetCheck
{
    public class RegistryReader 
    {
        private static int status;
        private static int errorCode;

        private static string[] subKeyNames;

        private static string keyPath;
        private static string valueName;

        private static RegistryKey baseKey;
        private static int release;
        private static int servicePack;
        private static Dictionary<long, string> releaseVersions;

        /// <summary>
        /// The Unicode entry point. lpcbData gives the buffer size in bytes on input and gets the
        /// data length on return. The return value is a Win32 error code, zero on success.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueExW", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern int RegQueryValueEx(UIntPtr hKey, string lpValueName, int lpReserved, out uint lpType, byte[] lpData, ref int lpcbData);

        /// <summary>
        /// samDesired is the access mask, and phkResult receives the opened key handle.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyExW", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, uint ulOptions, int samDesired, out UIntPtr phkResult);
        private static UIntPtr hiveHandle;
        private static UIntPtr keyHandle;

        private static int bufferSize;
        private static int majorVersion;
        private static int minorVersion;
        private static int buildNumber;
        private static int revisionNumber;
        private static int install;
    }
}
