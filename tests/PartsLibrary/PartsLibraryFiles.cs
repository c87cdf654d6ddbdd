using System;
using System.Configuration;
using System.Data.SqlServerCe;
using System.IO;

namespace SwitcherPro.Tests.PartsLibrary
{
    /// <summary>
    /// Makes the parts library files a test run needs, the way the program's files are made: the
    /// shipped SQL (copied to PartsLibrary/ of the output folder) run on a new empty file through a
    /// SqlCeConnection. Call Ensure() before the first use of LibraryManager.Instance.
    /// </summary>
    public static class PartsLibraryFiles
    {
        private static readonly object locker = new object();
        private static bool made;

        public static string SqlFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PartsLibrary"); }
        }

        /// <summary>The system parts library file the SystemPartsLibrary connection string names.</summary>
        public static string SystemLibraryPath
        {
            get { return new SqlCeConnection(ConfigurationManager.ConnectionStrings["SystemPartsLibrary"].ConnectionString).Database.Replace("|DataDirectory|", AppDomain.CurrentDomain.BaseDirectory); }
        }

        /// <summary>The desktop user folder: UserPartsLibraryRootFolder under the user's documents.</summary>
        public static string UserFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ConfigurationManager.AppSettings["UserPartsLibraryRootFolder"]); }
        }

        /// <summary>
        /// Once per test run: makes the system parts library, and empties the user folder but for one
        /// other user library (Extra.plib), so LibraryManager.Instance finds the system library, makes
        /// MyParts.plib and adds Extra.plib.
        /// </summary>
        public static void Ensure()
        {
            lock (locker)
            {
                if (made)
                    return;
                MakeLibraryFile(SystemLibraryPath, "PartsLibrary.sql", "SystemPartsLibrary.sql");
                if (Directory.Exists(UserFolder))
                    Directory.Delete(UserFolder, true);
                Directory.CreateDirectory(UserFolder);
                MakeLibraryFile(Path.Combine(UserFolder, "Extra.plib"), "PartsLibrary.sql");
                made = true;
            }
        }

        /// <summary>Makes a new user library file (the schema alone) at a path of its own.</summary>
        public static string NewUserLibrary(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "partslib-" + Path.GetRandomFileName(), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            MakeLibraryFile(path, "PartsLibrary.sql");
            return path;
        }

        /// <summary>Makes a library file at path from the named scripts of the SQL folder.</summary>
        public static void MakeLibraryFile(string path, params string[] scripts)
        {
            string[] texts = Array.ConvertAll(scripts, s => File.ReadAllText(Path.Combine(SqlFolder, s)));
            MakeLibraryFileFromText(path, texts);
        }

        /// <summary>Makes a library file at path by running each SQL text on a new empty file.</summary>
        public static void MakeLibraryFileFromText(string path, params string[] sqlTexts)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[0]);
            using (SqlCeConnection connection = new SqlCeConnection("Data Source=" + path))
            {
                connection.Open();
                foreach (string sql in sqlTexts)
                {
                    SqlCeCommand command = connection.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
