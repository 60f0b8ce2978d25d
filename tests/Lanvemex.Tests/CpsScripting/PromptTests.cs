using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Lanvemex.Tests.CpsScripting
{
    /// <summary>
    /// The scripting console's prompt behind its licence steps: Run(args) reads the commands from the console and runs
    /// the C# lines on Roslyn with the ScriptingHostStub as globals. The lines run one after the other; each waits
    /// for what the one before printed, as a user at the prompt does.
    /// </summary>
    public class PromptTests
    {
        private static string Prompt(string line, string expected, params string[] args)
        {
            var input = new StringReader(line + Environment.NewLine + "!exit" + Environment.NewLine);
            var output = new StringWriter();
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            Console.SetIn(input);
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                Task.Run(() => typeof(global::Cps.Scripting.Program).GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args })).Wait();
                var clock = Stopwatch.StartNew();
                while (!output.ToString().Contains(expected) && clock.Elapsed < TimeSpan.FromSeconds(60))
                {
                    Thread.Sleep(50);
                }
                return output.ToString();
            }
            finally
            {
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
        }

        // The licence step before the prompt: with no serial number stored and no card checker that
        // answers yes, the console does not start.
        [Fact]
        public void WithoutSerialNumberOrCardCheckTheConsoleDoesNotStart()
        {
            Assert.False((bool)typeof(global::Cps.Scripting.Program).GetMethod("SmartcardInit", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
        }

        [Fact]
        public void HelpListsTheCommands()
        {
            Assert.Contains("!run  <path>     Runs the scripting file given as parameter.", Prompt("help", "!trace"));
        }

        /// <summary>
        /// Repeats a command until its output holds what is expected (a script file runs without printing).
        /// </summary>
        private static string Until(string line, string expected, params string[] args)
        {
            var clock = Stopwatch.StartNew();
            string output;
            do
            {
                output = Prompt(line, expected, args);
            }
            while (!output.Contains(expected) && clock.Elapsed < TimeSpan.FromSeconds(60));
            return output;
        }

        [Fact]
        public void ScriptFilesAndLinesShareTheirVariablesAndAutomationLinesAreRefused()
        {
            string script = Path.GetTempFileName();
            File.WriteAllLines(script, new[] { "IAutomation automation = null;", "var width = 3;", "var height = width * 4;" });
            try
            {
                Prompt("!run " + script, "Script> ");
                string trace = Until("!trace", "height = 12 of type System.Int32");
                Assert.Contains("width = 3 of type System.Int32", trace);
                Assert.DoesNotContain("automation", trace);

                Assert.Contains("36", Prompt("width * height", "36"));

                Prompt("IAutomation refused = null;", "Script> ");
                Assert.DoesNotContain("refused", Until("!trace", "height = 12"));
            }
            finally
            {
                File.Delete(script);
            }
        }

        // Piped input: when the input ends, the console stops instead of prompting for ever.
        [Fact]
        public void TheConsoleStopsWhenItsInputEnds()
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            Console.SetIn(new StringReader("var piped = 1;" + Environment.NewLine));
            Console.SetOut(TextWriter.Null);
            try
            {
                Task run = Task.Run(() => typeof(global::Cps.Scripting.Program).GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] }));
                Assert.True(run.Wait(TimeSpan.FromSeconds(60)));
            }
            finally
            {
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
        }

        // CpsScripting.exe [script]: a script file given at the start runs before the first prompt; a script file
        // that isn't there is reported.
        [Fact]
        public void AScriptGivenAtTheStartRunsFirstAndAMissingScriptIsReported()
        {
            string script = Path.GetTempFileName();
            File.WriteAllLines(script, new[] { "var startDepth = 7;" });
            try
            {
                Assert.Contains("startDepth = 7 of type System.Int32", Until("!trace", "startDepth = 7", script));
            }
            finally
            {
                File.Delete(script);
            }

            Assert.Contains("Script file not found", Prompt("!run " + script, "Script file not found"));
        }
    }
}
