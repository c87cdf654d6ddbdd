using System;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Web.Caching;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Security;

namespace JalroBex.ProTools.PartsLibrary
{
    internal partial class LibraryManagerWeb : ILibraryManager
    {
        /// <summary>
        /// This field is not read in the code here. The checks use the IsUnitTest property, which
        /// reads configuration.
        /// </summary>
        internal Boolean isUnitTest;
        internal LibraryManagerWeb()
        {
            // in the web scenario we signal the sqlce dll that were running in the ASP.NET sandbox
            AppDomain currentDomain = AppDomain.CurrentDomain;
            // Must run before any SqlCe connection is opened in this AppDomain. Without this flag,
            // SQL Server Compact refuses to load under ASP.NET.
            currentDomain.SetData("SQLServerCompactEditionUnderWebHosting", true);
            
        }
        /// <summary>
        /// One static lock for all requests. It serialises lookup and creation, so two requests
        /// cannot build two managers for the same key.
        /// </summary>
        private static object locker = new object();
        public LibraryManager LibraryManger
        {
            get
            {
                LibraryManager libraryManager = null;
                lock (locker)
                {
                    // Outside a web context the key stays empty, so every unit-test call shares
                    // the single cache entry under that empty key.
                    String sessionkey = String.Empty;
                    if (HttpContext.Current != null) { sessionkey = "LibraryManger_" + HttpContext.Current.Profile.UserName; }

                    libraryManager = null; //  default to creating on demand

                    // get the object if it already exists in the session or cache. 
                    if (IsUnitTest && HttpContext.Current == null)
                    {
                        libraryManager = (LibraryManager)HttpRuntime.Cache[sessionkey];
                    }
                    else if (!IsUnitTest && HttpContext.Current != null)
                    {
                        libraryManager = (LibraryManager)HttpContext.Current.Session[sessionkey];
                    }

                    // if its null its not there so we must create and initialize it
                    if (libraryManager == null)
                    {
                        // Test managers skip the user folder scan in InitializeLibraryManager, so
                        // they hold only the system library.
                        if (IsUnitTest)
                        {
                            libraryManager = new LibraryManager();
                            libraryManager.isDesktop = false;
                            libraryManager.tag = sessionkey + "; Created at : " + DateTime.Now.ToLongDateString() + ":" + DateTime.Now.ToLongTimeString();
                            // any initialization that needs to happen to the libraries [s] do it here. using ILibraryManager --> ConcreteLibraryFactory.  
                            InitializeLibraryManager(ref libraryManager);
                            // store in cache with a sliding expiration
                            HttpRuntime.Cache.Insert(sessionkey,
                                                     libraryManager,
                                                     null,
                                                     Cache.NoAbsoluteExpiration,
                                                     new TimeSpan(0, 20, 0));
                        }
                        else
                        {
                            // were not a test so we are an actual site running
                            libraryManager = new LibraryManager();
                            libraryManager.isDesktop = false;
                            libraryManager.tag = sessionkey + "; Created at : " + DateTime.Now.ToLongDateString() + ":" + DateTime.Now.ToLongTimeString();
                            // any initialization that needs to happen to the libraries [s] do it here. using ILibraryManager --> ConcreteLibraryFactory.
                            InitializeLibraryManager(ref libraryManager);
                            // Storing in the session gives each user a private manager and library
                            // list, released when the session ends.
                            HttpContext.Current.Session[sessionkey] = libraryManager;
                        }
                    }
                }
                // Returned after the lock is released; the manager itself is not guarded by this
                // lock.
                return libraryManager;
            }
        }
        /// <summary>
        /// The SQL Server system library is always added first. Because SimpleControllerRepository
        /// returns the first non-null result, this order makes the system library win there.
        /// </summary>
        internal void InitializeLibraryManager(ref LibraryManager libManager)
        {
            // so we need a parts library in sql server always (for the website)
            // get my connection string from the appsettings
            if (ConfigurationManager.ConnectionStrings["SystemPartsLibrary"] == null) { throw new Exception("System Parts Library connection string not defined"); }
            String sqlServerConnection = ConfigurationManager.ConnectionStrings["SystemPartsLibrary"].ConnectionString;
            // create the library object and set the provider and connect them together.
            Library systemPartsLibrary;

            SqlConnection systemPartsLibraryConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["SystemPartsLibrary"].ConnectionString);
            systemPartsLibrary = new Library(systemPartsLibraryConnection, LibraryType.SystemPartsLibrary); 
            systemPartsLibrary._isSQLServerLibrary = true;
            // now add it to the manager
            libManager.AddLibrary(systemPartsLibrary);

            // Only real requests have a user profile and membership record, so unit tests stop
            // after the system library.
            if (!IsUnitTest)
            {
                // check to see if we have a my parts library for this user !
                // note mypartslibrary may exists with zero parts
                // we then load all possible libraries for a variety of sources
                String folderPath = null; // folder

                folderPath = GetUserFolderPath();

                if (folderPath != null)
                {
                    // ok we found the folder for this user so now we have to get all the plib files
                    String[] libraryFileList = Directory.GetFiles(folderPath, "*.plib");
                    // Each .plib file is opened as its own SQL CE user library, so a user can have
                    // several.
                    if (libraryFileList.Length != 0)
                    {
                        foreach (String libraryFileName in libraryFileList)
                        {
                            SqlCeConnection myFile = new SqlCeConnection("Data Source = \"" + libraryFileName + "\" ");
                            Library myLibrary = new Library(myFile, false,LibraryType.UserPartsLibrary);
                            libManager.AddLibrary(myLibrary);
                        }
                    }
                    else
                    {
                        // no libraries were found !
                        Library virtualLibrary = GetNewVirtualLibrary(LibraryManager.MyPartsSQLCeFileName);
                        libManager.AddLibrary(virtualLibrary);
                    }
                }
                else
                {
                    // folder not found, use a virtual library
                    Library virtualLibrary = GetNewVirtualLibrary(LibraryManager.MyPartsSQLCeFileName);
                    libManager.AddLibrary(virtualLibrary);
                }
            }
        }

        /// <summary>
        /// Returns the user's library folder, or null if none exists yet; nothing is created here.
        /// Names shorter than 3 characters make Substring throw ArgumentOutOfRangeException. The
        /// root setting is joined by plain concatenation, so it must end in a path separator.
        /// </summary>
        internal string GetUserFolderPath()
        {
            string folderPath = null;
            if (ConfigurationManager.AppSettings["UserPartsLibraryRootFolder"] == null) { throw new Exception("User Parts Library Root Folder AppSetting Key not defined"); }
            String UserPartsLibraryRootFolder = ConfigurationManager.AppSettings["UserPartsLibraryRootFolder"].ToString();
            // strip the domain prefix from the user name
            String userName = HttpContext.Current.Profile.UserName.ToLower().Replace("ent\\", "");

            // the group parts are the last two and last three characters of the user name
            String firstGroup = userName.Substring(userName.Length - 2);
            // Example: for the user name "jsmith" the bins are IDX_th and IDX_ith. The folder is
            // looked up at root\IDX_th\USR_<email>, then at root\IDX_th\IDX_ith\USR_<email>.
            String secondGroup = userName.Substring(userName.Length - 3);
            String bin1folderName = "IDX_" + firstGroup;
            String bin2folderName = "IDX_" + secondGroup;

            // find the user record from the username
            MembershipUser membershipUser = Membership.GetUser(userName);
            // Membership.GetUser returns null for an unknown user, which makes this line throw
            // NullReferenceException.
            String email = membershipUser.Email;
            String usrFolderName = "USR_" + email;

            // deterime if the current folder location is already defined.
            if (Directory.Exists(UserPartsLibraryRootFolder + bin1folderName + "\\" + usrFolderName))
            {
                // found the folder .. assign the path
                folderPath = UserPartsLibraryRootFolder + bin1folderName + "\\" + usrFolderName;
            }
            else if (Directory.Exists(UserPartsLibraryRootFolder + bin1folderName + "\\" + bin2folderName + "\\" + usrFolderName))
            {
                // the user folder is in the bin 2 folder
                folderPath = UserPartsLibraryRootFolder + bin1folderName + "\\" + bin2folderName + "\\" + usrFolderName;
            }
            else
            {
                //okay this user doesnt have a folder .. 
                folderPath = null;
            }
            return folderPath;
        }

        /// <summary>
        /// Reuses an existing folder, otherwise creates one under the same bin scheme
        /// GetUserFolderPath searches, so the folder can be found again later. Unlike
        /// GetUserFolderPath, a missing root setting throws NullReferenceException here rather than
        /// the descriptive exception.
        /// </summary>
        internal string CreateUserFolderInTheUserShareIfNotExistsAndReturnFolderPath()
        {
            string folderPath = null;
            folderPath = GetUserFolderPath();
            if (folderPath == null)
            {
                String UserPartsLibraryRootFolder = ConfigurationManager.AppSettings["UserPartsLibraryRootFolder"].ToString();
                // strip the domain prefix from the user name
                String userName = HttpContext.Current.Profile.UserName.ToLower().Replace("ent\\", "");

                // the group parts are the last two and last three characters of the user name
                String firstGroup = userName.Substring(userName.Length - 2);
                String secondGroup = userName.Substring(userName.Length - 3);
                String bin1folderName = "IDX_" + firstGroup;
                String bin2folderName = "IDX_" + secondGroup;

                // find the user record from the username
                MembershipUser membershipUser = Membership.GetUser(userName);
                String email = membershipUser.Email;
                String usrFolderName = "USR_" + email;

                String firstFolderPath = UserPartsLibraryRootFolder + bin1folderName + "\\" + usrFolderName;
                String secondFolderPath = UserPartsLibraryRootFolder + bin1folderName + "\\" + bin2folderName + "\\" + usrFolderName;
                String firstBinPath = UserPartsLibraryRootFolder + bin1folderName;
                String secondBinPath = UserPartsLibraryRootFolder + bin1folderName + "\\" + bin2folderName;
                if (Directory.Exists(firstBinPath))
                {
                    // found the folder .. and check for number of user folders .. if less than 100 then create the user folder in the first bin folder.
                    if (Directory.GetDirectories(firstBinPath, "USR_*").Length < 100)
                    {
                        // safe to manage the number of folders in this bin 
                        Directory.CreateDirectory(firstFolderPath);
                        folderPath = firstFolderPath;
                    }
                    else
                    {
                        // the first bin is full, so use the bin 2 folder
                        if (!Directory.Exists(secondBinPath))
                        {
                            // CreateDirectory does nothing if the folder already exists, so this
                            // existence check only skips that call.
                            Directory.CreateDirectory(secondBinPath);
                        }
                        Directory.CreateDirectory(secondFolderPath);
                        folderPath = secondFolderPath;

                    }
                }
                else
                {
                    // ok there were no bin folders .. so create the bin1 folder and the user folder in it.
                    Directory.CreateDirectory(firstBinPath);
                    Directory.CreateDirectory(firstFolderPath);
                    folderPath = firstFolderPath;
                }
            }
            return folderPath;
        }
        /// <summary>
        /// Builds a user library whose connection points at a bare file name with no folder and no
        /// quotes. It is marked DataBaseDoesNotExist so that callers can tell no file was opened.
        /// </summary>
        private Library GetNewVirtualLibrary(String libraryfileName)
        {
            // in this case were dealing with the case where we cannot find my mylibrary at all, even for defaults.
            SqlCeConnection myVirtualFile = new SqlCeConnection("Data Source = " + libraryfileName + " ");
            Library virtualLibrary = new Library(myVirtualFile, false,LibraryType.UserPartsLibrary);
            virtualLibrary._libraryConnectionStatus = LibraryConnectionStatus.DataBaseDoesNotExist;
            return virtualLibrary;
        }

        /// <summary>
        /// Read from configuration on every access. A missing key or the value "0" means a live
        /// site, and any other value turns on test mode.
        /// </summary>
        internal Boolean IsUnitTest
        {
            // we wont the library manager to know which type is auto initializes on the first request.
            // when we test the manager we need to somehow signal that we need to work with the httpcache object when not in context

            get
            {
                if (ConfigurationManager.AppSettings["LibraryMangerUnitTesting"] == null || ConfigurationManager.AppSettings["LibraryMangerUnitTesting"] == "0") { return false; }
                return true;
            }
        }
    }
}
