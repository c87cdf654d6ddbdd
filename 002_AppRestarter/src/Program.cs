/*
 * Relaunches SwitcherProDT.exe from this program's own folder after a one-second pause, then kills
 * its own process.
 */
using System;

namespace AppRestarter
{
    class Program
    {
        static void Main(string[] args)
        {
            // find location of switcherprodesktop
            string thePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // Keeps the path through its last backslash, so C:\Apps\AppRestarter.exe becomes
            // C:\Apps\ and the target is found beside this executable.
            thePath = thePath.Substring(0, thePath.LastIndexOf("\\") + 1);
            Console.WriteLine(thePath);
            Console.WriteLine("Restarting SwitcherProDesktop ...");
            string exeFile = thePath + "SwitcherProDT.exe";
            System.Diagnostics.Process TheApp = new System.Diagnostics.Process();
            TheApp.StartInfo.FileName = exeFile;
            System.Threading.Thread.Sleep(1000);    // allow 1 second for the ssw to close
            TheApp.Start();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }
}
