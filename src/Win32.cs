/*
 * Wraps NativeLibrary's Try methods in Win32-style calls that return IntPtr.Zero instead of
 * throwing when loading or export lookup fails.
 */
using System;
using System.Runtime.InteropServices;

namespace Rendazo.Utils.Classes
{
    public static class Win32
    {
        public static IntPtr LoadLibrary(string dllName)
        {
            // A failed load leaves handle as IntPtr.Zero, so callers must check it.
            NativeLibrary.TryLoad(dllName, out var handle);
            return handle;
        }

        public static IntPtr GetProcAddress(IntPtr hModule, string procName)
        {
            NativeLibrary.TryGetExport(hModule, procName, out var address);
            return address;
        }

        public static void FreeLibrary(IntPtr hModule)
        {
            NativeLibrary.Free(hModule);
        }
    }
}
