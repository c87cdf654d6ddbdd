using System;
using System.IO;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro2008.DataSets.ElementDataSetTableAdapters;
using VistaDB.Provider;
using Xunit;

// Mono's class loader can crash or fail to load when test classes start loading the program's
// assemblies on several threads at once, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SwitcherPro.Tests.DataSets
{
    /// <summary>
    /// Makes the design database in the test output folder (|DataDirectory|) from the shipped
    /// SwitcherPro.sql, as the program does when the file is missing: the stand-in's connection
    /// creates the file and the whole script runs as one command. Once per test run.
    /// The DataSets tests share the "PartsLibrary" collection: they use the same parts libraries
    /// and the same HttpRuntime caches.
    /// </summary>
    public static class DesignDatabase
    {
        public static readonly Guid DesktopUser = new Guid("5f0c1a2e-8d4b-4c1e-9a7f-2b6d3e4f5a61");

        private static readonly object locker = new object();
        private static bool made;

        public static void Ensure()
        {
            lock (locker)
            {
                if (made)
                    return;
                string folder = AppDomain.CurrentDomain.BaseDirectory;
                File.Delete(Path.Combine(folder, "SwitcherPro.db"));
                VistaDBConnection connection = new VistaDBConnection("Data Source=|DataDirectory|/SwitcherPro.db");
                connection.Open();
                VistaDBCommand command = new VistaDBCommand(File.ReadAllText(Path.Combine(folder, "SwitcherPro.sql")));
                command.Connection = connection;
                command.ExecuteNonQuery();
                connection.Close();
                made = true;
            }
        }

        /// <summary>A new design of the controller, saved in the desktop user's home folder: its id.</summary>
        public static int NewDesign(string controller, DesignInputNullable spec)
        {
            DesignEngine engine = new DesignEngine();
            int folder = engine.GetUsersHomeFolder(DesktopUser);
            DesignPreference preference = null;
            return engine.CreateNewDesign(controller + " test", new ElementsTableAdapter().GetDataByPartNumber(controller)[0].GUID,
                ref folder, DesktopUser, ref spec, ref preference).DesignId;
        }
    }
}
