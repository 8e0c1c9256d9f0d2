/*
 * Tests LaunchNorrimex.Program by handing it a shell script named acad.exe that records its
 * arguments. StartAutocad must write the start script beside the test assembly only when none
 * exists, then launch with "/b" and that script. InizializeLanguage must keep the culture name
 * while changing how numbers are formatted on the calling thread. Both launch checks share one
 * script path, deleting it before and after use.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests
{
    public class LaunchNorrimexTests
    {
        /// <summary>
        /// The script lives beside the assembly holding Program, so the test reads the same path
        /// the launcher writes; each test must delete it to keep runs independent.
        /// </summary>
        static readonly string Script = Path.Combine(Path.GetDirectoryName(typeof(LaunchNorrimex.Program).Assembly.Location), "an_startcmd.scr");

        /// <summary>A stand-in acad.exe: a shell script that writes its arguments to a file.</summary>
        static string FakeAcad(out string argsFile)
        {
            // A new GUID-named directory per call gives each launch its own args file, so a read
            // never sees an earlier run's output.
            string dir = Path.Combine(Path.GetTempPath(), "acad_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            argsFile = Path.Combine(dir, "args.txt");
            string exe = Path.Combine(dir, "acad.exe");
            // printf repeats '%s|' for each argument, so the arguments "/b" and the script path
            // are recorded as "/b|path|".
            File.WriteAllText(exe, "#!/bin/sh\nprintf '%s|' \"$@\" > '" + argsFile + "'\n");
            // chmod must finish before returning, otherwise starting the file could fail because
            // it is not yet executable.
            Process.Start("chmod", "+x '" + exe + "'").WaitForExit();
            return exe;
        }

        static string WaitRead(string file)
        {
            // Polls up to 200 times at 25 ms, about 5 s, for the launched process to create the
            // file; on timeout ReadAllText throws.
            for (int i = 0; i < 200 && !File.Exists(file); i++) Thread.Sleep(25);
            // The file can exist before printf has finished writing, so a short pause precedes the
            // read.
            Thread.Sleep(50);
            return File.ReadAllText(file);
        }

        [Fact]
        public void StartAutocad_WritesScriptBesideExeAndStartsAcadWithIt()
        {
            // Deleting first forces StartAutocad to create the script instead of keeping a
            // leftover.
            File.Delete(Script);
            string args;
            LaunchNorrimex.Program.StartAutocad(FakeAcad(out args));
            Assert.Equal("_NORRIMEX " + Environment.NewLine, File.ReadAllText(Script));
            Assert.Equal("/b|" + Script + "|", WaitRead(args));

            // An existing script is kept as it is.
            File.WriteAllText(Script, "_NORRIMEX _QUIT\n");
            LaunchNorrimex.Program.StartAutocad(FakeAcad(out args));
            // Waiting for the launch ensures StartAutocad has finished before the script is
            // compared.
            WaitRead(args);
            Assert.Equal("_NORRIMEX _QUIT\n", File.ReadAllText(Script));
            File.Delete(Script);
        }

        [Fact]
        public void InizializeLanguage_FixesNumberFormatOfTheCulture()
        {
            string name = null, number = null;
            // A separate thread keeps the culture change off the test runner's own thread.
            var t = new Thread(() =>
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
                LaunchNorrimex.Program.InizializeLanguage();
                name = Thread.CurrentThread.CurrentUICulture.Name;
                number = 1234.5.ToString("N");
            });
            t.Start();
            t.Join();
            Assert.Equal("it-IT", name);
            // it-IT's own "N" format would give "1.234,50"; "1234.500000" shows no group
            // separator, a '.' decimal and six decimals.
            Assert.Equal("1234.500000", number);
        }
    }
}
