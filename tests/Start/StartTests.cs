/*
 * Runs the built program and the restarter under mono as child processes and checks what they
 * print and which files they leave. Each run gets a new temporary HOME, so the program's user
 * folder starts empty. Input is written to standard input and closed before output is read to the
 * end, and only then is the exit awaited. ProgramFolder maps the test's own output folder onto the
 * program's output folder for the same configuration and framework.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace SwitcherPro.Tests.Start
{
    /// <summary>
    /// Runs the program and AppRestarter as processes from the program's output folder, each on a
    /// fresh user folder (HOME), as a user starts them.
    /// </summary>
    public class StartTests
    {
        // tests/bin/<configuration>/<framework> -> 009_SwitcherProDT/bin/<configuration>/<framework>
        private static readonly string ProgramFolder = ProgramOutputFolder();

        /// <summary>
        /// With a base folder of tests/bin/Release/fw, the trimmed path names fw, its parent names
        /// Release, and four parent steps (Release, bin, tests, then their container) reach the
        /// folder that holds the program's project folder.
        /// </summary>
        private static string ProgramOutputFolder()
        {
            DirectoryInfo testFolder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
            return Path.Combine(testFolder.Parent.Parent.Parent.Parent.FullName, "009_SwitcherProDT", "bin", testFolder.Parent.Name, testFolder.Name);
        }

        private static Process Run(string exe, string home, string input)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(ProgramFolder, exe) + "\"")
            {
                WorkingDirectory = ProgramFolder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            // HOME sends the program's user files to the fresh folder, and MONO_IOMAP=all makes
            // mono match file paths without regard to case or separator style.
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process process = Process.Start(start);
            // Closing standard input after the whole script gives the program end of input after
            // its last command. Reading all output before WaitForExit keeps a full output pipe
            // from blocking the child.
            process.StandardInput.Write(input);
            process.StandardInput.Close();
            return process;
        }

        private static string NewHome()
        {
            string home = Path.Combine(Path.GetTempPath(), "switcherprodt-" + Path.GetRandomFileName());
            Directory.CreateDirectory(home);
            return home;
        }

        [Fact]
        public void AppRestarterStartsTheProgramFromItsFolder()
        {
            string home = NewHome();
            string userFolder = Path.Combine(home, "SwitcherProDT");

            Process restarter = Run("AppRestarter.exe", home, "");
            string output = restarter.StandardOutput.ReadToEnd();
            Assert.True(restarter.WaitForExit(30000));
            Assert.Contains("Restarting SwitcherProDesktop", output);

            // The program, started by AppRestarter, makes the user's database files at first start.
            string[] made = { "SwitcherPro.db", "SystemParts.sdf", "MyParts.plib" };
            // Polls up to 600 times at 100 ms, about one minute, because the program that the
            // restarter starts is not the process this test waits on.
            for (int i = 0; i < 600 && !made.All(f => File.Exists(Path.Combine(userFolder, f))); i++)
                Thread.Sleep(100);
            Assert.All(made, f => Assert.True(File.Exists(Path.Combine(userFolder, f)), f + " missing in " + userFolder));
        }

        [Fact]
        public void NewDesignThenItsLoopResponse()
        {
            // The input creates a design from the command line, asks for its loop response and
            // exits; the design number and the crossover line are then searched for in the output.
            Process program = Run("SwitcherProDT.exe", NewHome(), "new TPS54620 10 14 3.3 4 first design\nloop\nexit\n");
            string output = program.StandardOutput.ReadToEnd();
            Assert.True(program.WaitForExit(120000));

            Match design = Regex.Match(output, @"^design (\d+)", RegexOptions.Multiline);
            Assert.True(design.Success, output);
            Assert.True(int.Parse(design.Groups[1].Value) > 0, output);
            Assert.Contains("TPS54620", output);
            Match loop = Regex.Match(output, @"crossover ([0-9.E+-]+) Hz, phase margin ([0-9.E+-]+) deg");
            Assert.True(loop.Success, output);
            // InvariantCulture parses the dot-decimal number that the regex accepts, whatever the
            // test machine's locale is.
            Assert.True(double.Parse(loop.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) > 0, output);
            Assert.DoesNotContain("error:", output);
        }
    }
}
