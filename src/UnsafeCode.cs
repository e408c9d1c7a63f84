/*
 * Loads a native library by name, calls its exported Steuerberech function with the input string,
 * and returns the double it produces. If the library also exports releaseString, that function is
 * called afterwards, and the library is unloaded before the result is returned.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.Unsafe
{
    public static class UnsafeCode
    {
        /// <summary>
        ///     Ruft Steuerberech aus der Steuer-Bibliothek auf.
        /// </summary>
        public static double CallSteuerberechnung(string data, string dllName)
        {
            var ptrLib = Win32.LoadLibrary(dllName);
            // A zero handle means the load failed.
            if (ptrLib == IntPtr.Zero) throw new IOException($"DLL {dllName} nicht gefunden");

            var procAddress = Win32.GetProcAddress(ptrLib, "Steuerberech");
            if (procAddress == IntPtr.Zero)
            {
                // The library is unloaded before throwing, so this failure path does not leave it
                // loaded.
                Win32.FreeLibrary(ptrLib);
                throw new IOException("ProcAddress Steuerberech nicht gefunden.");
            }
            var procDelegate = (SteuerberechDelegate)Marshal.GetDelegateForFunctionPointer(procAddress, typeof(SteuerberechDelegate));

            // Only the returned double is used as the result.
            var berech = procDelegate(data, out var resultString);

            procAddress = Win32.GetProcAddress(ptrLib, "releaseString");
            // releaseString is optional; when it is not exported, this step is skipped.
            if (procAddress != IntPtr.Zero)
            {
                var releaseStringDelegate =
                    (ReleaseStringDelegate)Marshal.GetDelegateForFunctionPointer(procAddress, typeof(ReleaseStringDelegate));
                releaseStringDelegate(out resultString);
            }

            // After unloading, neither delegate may be called again.
            Win32.FreeLibrary(ptrLib);

            return berech;
        }

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate double SteuerberechDelegate(string input, out IntPtr ptr);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool ReleaseStringDelegate(out IntPtr ptr);
    }
}
