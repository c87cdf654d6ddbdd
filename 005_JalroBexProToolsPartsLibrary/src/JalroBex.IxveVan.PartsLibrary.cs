/*
 * Keeps the list of open parts libraries and hands out per-part-type repositories that read from
 * that list. Instance reads the IsDesktopVersion app setting under a lock, picks a web ("0") or
 * desktop ("1") manager and returns the LibraryManager it wraps, with isDesktop set to match.
 * Libraries enter through AddUserLibrary or AddLibrary, which append to libraryList and initialize
 * each one. Repositories are built on first access and are given this manager so they read that
 * same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalroBex.ProTools.PartsLibrary.Provider;
using System.Configuration;
using System.Data.SqlServerCe;
using System.Data.SqlClient;

namespace JalroBex.ProTools.PartsLibrary
{
    public class LibraryManager
    {
        /// <summary>
        /// Shared with the repositories, which take this list when they are constructed; the order
        /// of addition is the index used by the indexer and IndexOf.
        /// </summary>
        internal List<Library> libraryList;
        internal bool isDesktop;
        /// <summary>
        /// Compared against Library.Name in AddLibrary to find the library whose position is
        /// recorded in MyPartsLibraryIndex.
        /// </summary>
        internal static readonly string MyPartsSQLCeFileName = "MyParts.plib";
        /// <summary>
        /// Static, so every read of Instance, from any manager, serializes on this one object.
        /// </summary>
        private static Object lockThis = new Object();

        private ICapacitorRepository _capacitorRepository = null;
        private IDiodeRepository _diodeRepository = null;
        private IElementRepository _elementRepository = null;
        private IMosFETRepository _mosfetRepository = null;
        private IInductorRepository _inductorRepository = null;
        private IControllerRepository _controllerRepository = null;
        private ISimpleControllerRepository _simpleControllerRepository = null;

        public String tag;
        /// <summary>
        /// Stays -1 until a library named MyParts.plib is added; a later library with that name
        /// overwrites the index.
        /// </summary>
        private int MyPartsLibraryIndex = -1;
        internal LibraryManager()
        {
            libraryList = new List<Library>();
        }

        public Library this[int index]
        {
            get
            {
                return libraryList[index];
            }
        }

        public Library[] Libraries
        {
            get
            {
                // Returns a copy, so changing the returned array does not change libraryList.
                return libraryList.ToArray();
            }
        }

        public ISimpleControllerRepository SimpleControllerRepository
        {
            get
            {
                // Created on first read and reused by later reads of this manager; every
                // repository property below follows the same pattern.
                if (_simpleControllerRepository == null)
                {
                    _simpleControllerRepository = new SimpleControllerRepository(this);
                }
                return _simpleControllerRepository;
            }
        }

        public IControllerRepository ControllerRepository
        {
            get
            {
                if (_controllerRepository == null)
                {
                    _controllerRepository = new ControllerRepository(this);
                }
                return _controllerRepository;
            }
        }

        public int IndexOf(Library library)
        {
            return libraryList.IndexOf(library);
        }


        /// <summary>
        /// Scans only non-system libraries and compares each whole connection string to the
        /// argument; if several match, the last one wins, and null comes back when none does.
        /// </summary>
        public Library GetLibrary(String libraryFilePath)
        {
            Library libraryToReturn = null;

            foreach (Library library in libraryList)
            {
                if (!(library.IsSystemLibrary))
                {
                    if (library._connection.ConnectionString == libraryFilePath)
                    {
                        libraryToReturn = library;
                    }
                }
            }

            return libraryToReturn;
        }

        public IInductorRepository InductorRepository
        {
            get
            {
                if (_inductorRepository == null)
                {
                    _inductorRepository = new InductorRepository(this);
                }
                return _inductorRepository;
            }
        }

        public ICapacitorRepository CapacitorRepository
        {
            get
            {
                if (_capacitorRepository == null)
                {
                    _capacitorRepository = new CapacitorRepository(this);
                }
                return _capacitorRepository;
            }
        }

        public IDiodeRepository DiodeRepository
        {
            get
            {
                if (_diodeRepository == null)
                {
                    _diodeRepository = new DiodeRepository(this);
                }
                return _diodeRepository;
            }
        }

        public IMosFETRepository MosFETRepository
        {
            get
            {
                if (_mosfetRepository == null)
                {
                    _mosfetRepository = new MosFETRepository(this);
                }
                return _mosfetRepository;
            }
        }

        public IElementRepository ElementRepository
        {
            get
            {
                if (_elementRepository == null)
                {
                    _elementRepository = new ElementRepository(this);
                }
                return _elementRepository;
            }
        }

        /// <summary>
        /// Each read builds a new web or desktop wrapper. A missing setting throws Exception, and
        /// any value other than "0" or "1", such as "true", leaves libraryManager null and throws
        /// InvalidCastException.
        /// </summary>
        public static LibraryManager Instance
        {
            get
            {
                ILibraryManager libraryManager = null;
                lock (lockThis)
                {
                    if (ConfigurationManager.AppSettings["IsDesktopVersion"] == null)
                    {
                        throw new System.Exception("ConfigurationSettings: IsDesktopVersion not found.");
                    }

                    if (ConfigurationManager.AppSettings["IsDesktopVersion"] == "0")
                    {
                        libraryManager = new LibraryManagerWeb();
                        libraryManager.LibraryManger.isDesktop = false;
                    }
                    else if (ConfigurationManager.AppSettings["IsDesktopVersion"] == "1")
                    {
                        libraryManager = new LibraryManagerDesktop();
                        libraryManager.LibraryManger.isDesktop = true;
                    }

                    if (libraryManager == null)
                    {
                        throw new System.InvalidCastException("Invalid value for ConfigurationSettings: IsDesktopVersion");
                    }
                }

                return libraryManager.LibraryManger;
            }
        }

        /// <summary>
        /// The path follows "Data Source =" to form the SQL Server Compact connection string, and
        /// the new Library goes through AddLibrary, so it is already listed and initialized when
        /// returned.
        /// </summary>
        public Library AddUserLibrary(String libraryFilePath)
        {
            SqlCeConnection connection = new SqlCeConnection("Data Source =" + libraryFilePath);

            Library lib = new Library(connection, false, LibraryType.UserPartsLibrary);
            AddLibrary(lib);

            return lib;
        }

        /// <summary>
        /// The library is appended before InitializeLibrary runs, so it stays listed even if
        /// initialization throws. IndexOf finds the first equal entry, so adding the same library
        /// twice records the earlier index.
        /// </summary>
        public void AddLibrary(Library library)
        {
            libraryList.Add(library);
            if (library.Name == MyPartsSQLCeFileName)
            {
                MyPartsLibraryIndex = libraryList.IndexOf(library);
            }
            library.InitializeLibrary();
        }
    }
}
