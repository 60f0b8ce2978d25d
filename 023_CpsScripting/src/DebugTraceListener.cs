/*
 * Echoes every piece of trace text straight to the console, with no prefix, indentation or
 * buffering.
 */
using System;
using System.Diagnostics;

namespace Cps.Scripting
{
    public class DebugTraceListener : TraceListener
    {
        public override void Write(string text)
        {
            Console.Write(text);
        }

        public override void WriteLine(string text)
        {
            Console.WriteLine(text);
        }
    }
}
