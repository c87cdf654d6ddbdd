/*
 * Exercises Library objects obtained from the shared LibraryManager. It covers lookups and part
 * counts on the system library at index 0, adding and deleting parts in a fresh user library,
 * refused writes, and library files whose schema version differs. Write methods report through a
 * bool result and an OperationalResult passed by ref, and new IDs and GUIDs also come back through
 * ref arguments. The version tests build their files by editing the text of the shipped
 * PartsLibrary.sql before it is run into a new file.
 */
using System;
using System.IO;
using System.Linq;
using JalroBex.ProTools.Elements;
using JalroBex.ProTools.Elements.Enums;
using JalroBex.ProTools.PartsLibrary;
using Xunit;

namespace SwitcherPro.Tests.PartsLibrary
{
    [Collection("PartsLibrary")]
    public class LibraryTests
    {
        /// <summary>
        /// Set after Ensure in the constructor, so every test uses the same singleton as the other
        /// classes in the collection.
        /// </summary>
        private readonly LibraryManager manager;

        public LibraryTests()
        {
            PartsLibraryFiles.Ensure();
            manager = LibraryManager.Instance;
        }

        [Fact]
        public void ALibraryListsItsLookupsAndCountsItsParts()
        {
            Library system = manager[0];
            Assert.Contains(system.GetManufacturers(), m => m.Name == "Murata");
            // The expected counts and names below come from the system library script, so a change
            // to that data changes these numbers.
            Assert.Equal(6, system.GetDiodeTypes().Count);
            Assert.Contains(system.GetCapacitorSubTypes(), t => t.ID == 7 && t.Name == "Ceramic");
            Assert.Equal(new[] { "Surface Mount", "Through Hole" }, system.GetMountTypes().Select(t => t.Name));
            Assert.Equal(4, system.GetRegions().Count);
            Package package = system.GetPackages(0, 0).Single(p => p.Name == "0805");
            // UIDescription is compared as exact text built from the name, area, pin count and
            // three dimensions, so any change in that format or its units fails here.
            Assert.Equal("0805(Area:2.5mm²,PinCount:2,Height:1.35mmLength:2mmWidth:1.25mm)", package.UIDescription);
            // The same package that appears under arguments (0, 0) is expected to be missing under
            // (1, 0).
            Assert.DoesNotContain(system.GetPackages(1, 0), p => p.Name == "0805");

            // Counts leave out the special and internal parts.
            Assert.Equal(22, system.GetCapacitorCount());
            Assert.Equal(29, system.GetInductorCount());
            Assert.Equal(6, system.GetDiodeCount());
            Assert.Equal(8, system.GetMosfetCount());
        }

        [Fact]
        public void AUserLibraryTakesNewPartsAndDeletesThem()
        {
            // Each writing test makes its own library file in a new temporary folder, so its
            // counts start from zero whatever other tests have added elsewhere.
            Library library = manager.AddUserLibrary(PartsLibraryFiles.NewUserLibrary("Writes.plib"));
            // Arguments are evaluated left to right, so op.Message, used as the failure text, is
            // read only after the Add call has filled op.
            OperationalResult op = null;
            int maker = 0, package = 0;
            // maker and package receive the new IDs, and the four part inserts below reference
            // both of them.
            Assert.True(library.AddManufacturer("Acme Passives", "", "", ref op, ref maker), op.Message);
            Assert.True(library.AddPackage("Acme 0805", 0, 0, 2.5m, 1.25m, 2.0m, 1.25m, null, 2, null, null, -55, 125, ref op, ref package), op.Message);

            Guid cap = Guid.Empty, inductor = Guid.Empty, diode = Guid.Empty, fet = Guid.Empty;
            // The element type byte must name a capacitor; a later test expects an exception when
            // it names an inductor. Subtype 7 is the Ceramic entry that the lookup test checks in
            // the system library.
            Assert.True(library.AddCapacitor(maker, package, (byte)ElementType.Capacitor, "ACME-C10U", 10e-6m, "10 uF 16 V", 7,
                0.5m, 0.002m, 0.004m, 16m, 3m, 10, 0.1m, true, ref op, ref cap), op.Message);
            Assert.True(library.AddInductor(maker, package, "ACME-L2U2", 2.2e-6m, "2.2 uH", 0.05m, 2.5m, 2.0m, ref op, ref inductor), op.Message);
            Assert.True(library.AddDiode(maker, package, "ACME-D1", null, "Schottky", 3, 1, 0.3m, 0.5m, 1m, 50m, 40m, 0m, 0m, 100m, 30m, 1m, 80m, ref op, ref diode), op.Message);
            Assert.True(library.AddMosfet(maker, package, "ACME-Q1", null, "N-channel", true, 1, 30, 10m, 0m, 0.02m, 0.015m, 60m, 5m, 2m,
                8m, 2m, 3m, 3m, 1.5m, 1m, 200m, 10m, 20m, 5000, 20000, 1.5m, ref op, ref fet), op.Message);

            Capacitor found = manager.CapacitorRepository.GetDataByPartNumber("ACME-C10U").Single();
            Assert.Equal(cap, found.GUID);
            Assert.Equal("Acme Passives", found.ManufacturerName);
            Assert.Equal("Acme 0805", found.PackageName);
            Assert.Equal(10e-6m, found.ElementValue);
            Assert.Equal(0.05m, manager.InductorRepository.GetDataByID(inductor).Single().InductorDCR);
            // Each count is 1 because the file held no parts before this test added one of each
            // kind.
            Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { library.GetCapacitorCount(), library.GetInductorCount(), library.GetDiodeCount(), library.GetMosfetCount() });

            // DeleteElement takes only the GUID; afterwards the manager's capacitor repository is
            // expected to find nothing for it, and the library count drops back to 0.
            Assert.True(library.DeleteElement(cap, ref op), op.Message);
            Assert.Empty(manager.CapacitorRepository.GetDataByID(cap));
            Assert.Equal(0, library.GetCapacitorCount());
        }

        [Fact]
        public void TheSystemLibraryRefusesWritesAndACapacitorNeedsACapacitorType()
        {
            Library system = manager[0];
            OperationalResult op = null;
            int id = -1;
            // id starts at -1. The system library is expected to return false and set op to a
            // failed result, without adding the name.
            Assert.False(system.AddManufacturer("Nobody", "", "", ref op, ref id));
            Assert.False(op.IsSuccess);
            Assert.DoesNotContain(system.GetManufacturers(), m => m.Name == "Nobody");

            Library user = manager.AddUserLibrary(PartsLibraryFiles.NewUserLibrary("Types.plib"));
            Guid guid = Guid.Empty;
            // xUnit's Assert.Throws<Exception> requires exactly System.Exception, not a subclass,
            // so the library must throw a plain Exception when the type byte names an inductor.
            Assert.Throws<Exception>(() => user.AddCapacitor(1, 1, (byte)ElementType.Inductor, "X", 1m, "", 7, 0m, 0m, 0m, 1m, 1m, 10, 0m, true, ref op, ref guid));
        }

        [Fact]
        public void AUserLibraryOfVersion10IsUpgradedTo11WhenOpened()
        {
            string schema = File.ReadAllText(Path.Combine(PartsLibraryFiles.SqlFolder, "PartsLibrary.sql"));
            const string columns11 = ",\n  ElementNotRecommendForNewDesign bit NOT NULL DEFAULT 0, NewElementGUID uniqueidentifier";
            const string version11 = "VALUES (1, 1)";
            // Both strings are checked before they are edited out, so if the shipped script
            // changes, the test fails here instead of quietly producing a 1.1 file.
            Assert.Contains(columns11, schema);
            Assert.Contains(version11, schema);
            string path = Path.Combine(Path.GetTempPath(), "partslib-" + Path.GetRandomFileName(), "Old.plib");
            // Removing the two 1.1 columns and rewriting the version row from (1, 1) to (1, 0)
            // gives a 1.0 file. The second script inserts one element row using only 1.0 columns,
            // which the inductor count after opening is expected to include.
            PartsLibraryFiles.MakeLibraryFileFromText(path, schema.Replace(columns11, "").Replace(version11, "VALUES (1, 0)"),
                "INSERT INTO Elements (GUID, ElementType, ElementManufacturerID, ElementManufacturerName, ElementPartNumber, ElementPackageID, " +
                "ElementPackageName, ElementPackageRegionID, ElementPackageRegionName, ElementPackageMountTypeID, ElementPackageMountTypeName) " +
                "VALUES ('0f8fad5b-d9cb-469f-a165-70867728950e', 2, 1, 'Acme', 'OLD-L1', 1, '0805', 0, 'World Wide', 0, 'Surface Mount')");

            // Opening the file through AddUserLibrary is where the 1.0 file must reach minor
            // version 1 and become readable and writable, with its row still there.
            Library library = manager.AddUserLibrary(path);

            Assert.Equal(LibraryConnectionStatus.ConnectedToTheDatabase, library.LibraryConnectionStatus);
            Assert.Equal(1, library.DBSchemaMinorVersion);
            Assert.Equal(LibraryFileFormatCompatibilityStatus.CurrentReadWrite, library.LibraryFileFormatCompatibilityStatus);
            Assert.Equal(1, library.GetInductorCount());
        }

        [Fact]
        public void ALibraryOfAnotherMajorVersionIsNeitherReadNorWritten()
        {
            string path = Path.Combine(Path.GetTempPath(), "partslib-" + Path.GetRandomFileName(), "Future.plib");
            string schema = File.ReadAllText(Path.Combine(PartsLibraryFiles.SqlFolder, "PartsLibrary.sql"));
            // Only the version row changes, to major 2, so the tables match a current file and the
            // refusal rests on the version number alone.
            PartsLibraryFiles.MakeLibraryFileFromText(path, schema.Replace("VALUES (1, 1)", "VALUES (2, 0)"));

            Library library = manager.AddUserLibrary(path);

            Assert.Equal(LibraryConnectionStatus.IncompatibleLibrary, library.LibraryConnectionStatus);
            Assert.Equal(LibraryFileFormatCompatibilityStatus.NewerUnSupported, library.LibraryFileFormatCompatibilityStatus);
            OperationalResult op = null;
            int id = 0;
            // With the status IncompatibleLibrary, writes are expected to fail and the count to
            // read 0, rather than throw.
            Assert.False(library.AddManufacturer("Acme", "", "", ref op, ref id));
            Assert.Equal(0, library.GetInductorCount());
        }
    }
}
