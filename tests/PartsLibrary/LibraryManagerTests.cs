/*
 * Checks which libraries the LibraryManager singleton opens and how it adds user libraries.
 * PartsLibraryFiles.Ensure writes the system library and an Extra.plib into the user folder. After
 * that, the manager is expected to hold the system library at index 0, followed by MyParts.plib
 * and Extra.plib, all connected. A library added by path is expected to be found again through
 * GetLibrary by its connection string. A path with no file behind it is still added, but with a
 * failed status.
 */
using System.IO;
using System.Linq;
using JalroBex.ProTools.PartsLibrary;
using Xunit;

namespace SwitcherPro.Tests.PartsLibrary
{
    [Collection("PartsLibrary")]
    public class LibraryManagerTests
    {
        public LibraryManagerTests()
        {
            PartsLibraryFiles.Ensure();
        }

        [Fact]
        public void DesktopManagerOpensTheSystemLibraryMyPartsAndEveryUserLibrary()
        {
            LibraryManager manager = LibraryManager.Instance;

            Library system = manager[0];
            Assert.True(system.IsSystemLibrary);
            Assert.Equal(LibraryType.SystemPartsLibrary, system.LibraryType);
            Assert.Equal(LibraryConnectionStatus.ConnectedToTheDatabase, system.LibraryConnectionStatus);
            Assert.Equal(LibraryFileFormatCompatibilityStatus.CurrentReadWrite, system.LibraryFileFormatCompatibilityStatus);

            // MyParts.plib is made from the parts template the first time; Extra.plib was already there.
            string myParts = Path.Combine(PartsLibraryFiles.UserFolder, "MyParts.plib");
            Assert.True(File.Exists(myParts));
            Library[] user = manager.Libraries.Where(l => !l.IsSystemLibrary).ToArray();
            // Take(2) limits the check to the first two user libraries, because libraries that
            // other tests in the collection add may follow them in the same singleton list.
            Assert.Equal(new[] { "MyParts.plib", "Extra.plib" }, user.Select(l => Path.GetFileName(l.Name)).Take(2));
            Assert.All(user.Take(2), l => Assert.Equal(LibraryConnectionStatus.ConnectedToTheDatabase, l.LibraryConnectionStatus));
            // A newly made MyParts.plib is expected to carry schema version 1.1.
            Assert.Equal(1, user[0].DBSchemaMajorVersion);
            Assert.Equal(1, user[0].DBSchemaMinorVersion);
            Assert.Same(manager, LibraryManager.Instance);

            string path = PartsLibraryFiles.NewUserLibrary("Added.plib");
            Library added = manager.AddUserLibrary(path);
            Assert.Equal(LibraryConnectionStatus.ConnectedToTheDatabase, added.LibraryConnectionStatus);
            // The key passed to GetLibrary is "Data Source =" (with a space before the equals
            // sign) followed by the file path, and it must give back the same instance that
            // AddUserLibrary returned.
            Assert.Same(added, manager.GetLibrary("Data Source =" + path));
        }

        [Fact]
        public void AMissingLibraryFileIsAddedButCannotBeOpened()
        {
            LibraryManager manager = LibraryManager.Instance;
            // The random folder is not created here, so the path names no file.
            string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Missing.plib");
            Assert.Equal(LibraryConnectionStatus.CannotOpenDatabase, manager.AddUserLibrary(missing).LibraryConnectionStatus);
        }
    }
}
