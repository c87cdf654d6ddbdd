/*
 * Builds and caches the desktop LibraryManager. It first registers the system parts library from a
 * configured connection string. Next it registers the user's own parts library file, which is
 * written from an embedded template when it is missing. Finally it registers every other .plib
 * file found in the user parts folder. The manager is stored in the ASP.NET runtime cache under a
 * fixed key, so later reads of the property return that same instance for as long as the cache
 * keeps it.
 */
using System.Data.Common;
using System.Configuration;
using System.Data.SqlServerCe;
using System.IO;
using System.Web;
using System;
using System.Collections.Generic;

namespace JalroBex.ProTools.PartsLibrary
{
    internal class LibraryManagerDesktop : ILibraryManager
    {
        internal LibraryManagerDesktop() { }

        /// <summary>
        /// On the first access this builds a manager flagged as desktop, fills it and caches it; on
        /// later accesses it casts the cached object back.
        /// </summary>
        public LibraryManager LibraryManger
        {
            get
            {
                LibraryManager libManager = null;
                String cacheLibraryManager = "DesktopLibrayManager";
                if (HttpRuntime.Cache[cacheLibraryManager] == null)
                {
                    libManager = new LibraryManager();
                    libManager.isDesktop = true;
                    InitializeLibraryManager(ref libManager);
                    HttpRuntime.Cache.Insert(cacheLibraryManager, libManager);
                }
                else 
                {
                    libManager = (LibraryManager)HttpRuntime.Cache[cacheLibraryManager];
                }

                return libManager;
            }
        }

        /// <summary>
        /// Adds the libraries in a fixed order: the system library first, then the user library
        /// file, then the remaining .plib files in the order Directory.GetFiles returns them.
        /// Throws if either the connection string or the folder setting is missing from
        /// configuration.
        /// </summary>
        internal void InitializeLibraryManager(ref LibraryManager libManager)
        {
            if (ConfigurationManager.ConnectionStrings["SystemPartsLibrary"] == null)
                throw new Exception("System Parts Library connection string not defined");
            Library library;
            SqlCeConnection sysConn;
            string connStr = ConfigurationManager.ConnectionStrings["SystemPartsLibrary"].ConnectionString;
            sysConn = new SqlCeConnection(connStr);
            library = new Library(sysConn, true, LibraryType.SystemPartsLibrary);
            // The system library is marked as a SQL Server Compact library rather than a full SQL
            // Server one.
            library._isSQLServerLibrary = false;
            libManager.AddLibrary(library);

            // check to see if the user parts library has been created, if not create the file
            if (ConfigurationManager.AppSettings["UserPartsLibraryRootFolder"] == null)
                throw new Exception("User Parts Library Root Folder AppSetting Key not defined");
            // The folder is relative to the user's Personal (Documents) folder. For example, a
            // setting of ProTools\Parts resolves to Documents\ProTools\Parts.
            string userPartsFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), ConfigurationManager.AppSettings["UserPartsLibraryRootFolder"]);
            if (!Directory.Exists(userPartsFolder))
            {
                Directory.CreateDirectory(userPartsFolder);
                System.Threading.Thread.Sleep(100);
            }                
            SqlCeConnection userConn;
            string userLibraryFileName = Path.Combine(userPartsFolder, LibraryManager.MyPartsSQLCeFileName);
            // The embedded PartsTemplateFile bytes are written only when no file exists yet, so an
            // existing user library is never overwritten.
            if (Directory.Exists(userPartsFolder) && !System.IO.File.Exists(userLibraryFileName))
            {
                FileStream fs = new FileStream(userLibraryFileName, FileMode.Create, FileAccess.ReadWrite);
                BinaryWriter bw = new BinaryWriter(fs);
                bw.Write(Properties.Resources.PartsTemplateFile);
                bw.Close();
            }
            // The path is wrapped in quotes inside Data Source so that folder names with spaces
            // still parse as a single value.
            userConn = new SqlCeConnection("Data Source = \"" + userLibraryFileName + "\" ");
            library = new Library(userConn, false, LibraryType.UserPartsLibrary);
            libManager.AddLibrary(library);
            // add every other parts library file found in the user parts folder
            string[] files = Directory.GetFiles(userPartsFolder, "*.plib");
            for (int i = 0; i < files.Length; i++)
            {
                // Full paths are compared as plain strings to skip the user library already added
                // above; both come from the same userPartsFolder root.
                if (files[i] != userLibraryFileName)
                {
                    userConn = new SqlCeConnection("Data Source = \"" + files[i] + "\" ");
                    library = new Library(userConn, false, LibraryType.UserPartsLibrary);
                    libManager.AddLibrary(library);
                }
            }
        }


        public List<string> GetLibraryPathOrderedByPreferenceLevels()
        {
            throw new NotImplementedException();
        }
    }
}
