/*
 * P/Invoke declarations for the native shrink library that CompressionWorker drives. It calls
 * Setup with a mode and input path, then SetVtsSize for each title set, then Shrink, which its
 * thread waits on. ViewSD polls GetProgress, and Cancel calls CancelShrink. Strings are marshalled
 * as ANSI.
 */
using System.Runtime.InteropServices;

namespace Core
{
    public class NativeMethods
    {
        [DllImport("CompressTest3.dll", EntryPoint = "Shrink")]
        public static extern void Shrink([MarshalAs(UnmanagedType.LPStr)] string input, [MarshalAs(UnmanagedType.LPStr)] string output);

        [DllImport("CompressTest3.dll", EntryPoint = "Setup")]
        public static extern void Setup(int mode, [MarshalAs(UnmanagedType.LPStr)] string path);

        [DllImport("CompressTest3.dll", EntryPoint = "SetVtsSize")]
        public static extern void SetVtsSize(int titleSet, int size);

        [DllImport("CompressTest3.dll", EntryPoint = "GetProgress")]
        public static extern int GetProgress();

        [DllImport("CompressTest3.dll", EntryPoint = "CancelShrink")]
        public static extern void CancelShrink();
    }
}
