/*
 * xUnit tests for CallSteuerberechnung's result and for the IOException messages it raises when
 * the library or its export is missing.
 */
using System;
using System.IO;
using Rendazo.MeinGeld.Services.Unsafe;
using Xunit;

namespace Rendazo.MeinGeld.Services.Tests
{
    public class UnsafeCodeTests
    {
        [Fact]
        public void CallSteuerberechnungLiefertSteuer()
        {
            var dllName = Path.Combine(AppContext.BaseDirectory, "libsteuer.so");
            // Needs libsteuer.so in the test output directory; expects 10691 for "50000".
            Assert.Equal(10691, UnsafeCode.CallSteuerberechnung("50000", dllName));
        }

        [Fact]
        public void CallSteuerberechnungMeldetFehlendeBibliothekUndExport()
        {
            var dllName = Path.Combine(AppContext.BaseDirectory, "fehlt.so");
            var fehler = Assert.Throws<IOException>(() => UnsafeCode.CallSteuerberechnung("50000", dllName));
            Assert.Equal($"DLL {dllName} nicht gefunden", fehler.Message);
            // libm.so.6 loads on glibc systems but lacks Steuerberech, reaching the export-lookup
            // failure.
            fehler = Assert.Throws<IOException>(() => UnsafeCode.CallSteuerberechnung("50000", "libm.so.6"));
            Assert.Equal("ProcAddress Steuerberech nicht gefunden.", fehler.Message);
        }
    }
}
