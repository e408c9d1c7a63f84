/*
 * Prints CallSteuerberechnung's result for the first argument and library path second.
 */
using System;
using Rendazo.MeinGeld.Services.Unsafe;

Console.WriteLine(UnsafeCode.CallSteuerberechnung(args[0], args[1]));
