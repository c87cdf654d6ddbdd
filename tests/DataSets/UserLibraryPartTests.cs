/*
 * Adds parts to a user parts library and deletes them again, checking that the adapters' lookups
 * and the Elements table follow each change. The constructor registers the library with
 * LibraryManager and creates a manufacturer and a package in it, whose ids every part below needs.
 * xUnit builds a new instance for each test, so each test repeats that setup.
 */
using System;
using JalroBex.ProTools.PartsLibrary;
using SwitcherPro.Tests.PartsLibrary;
using SwitcherPro2008.DataSets.CapacitorDataSetTableAdapters;
using SwitcherPro2008.DataSets.DiodeDataSetTableAdapters;
using SwitcherPro2008.DataSets.ElementDataSetTableAdapters;
using SwitcherPro2008.DataSets.InductorDataSetTableAdapters;
using SwitcherPro2008.DataSets.MosFETDataSetTableAdapters;
using Xunit;

namespace SwitcherPro.Tests.DataSets
{
    [Collection("PartsLibrary")]
    public class UserLibraryPartTests
    {
        /// <summary>
        /// These are set in the constructor through ref arguments and used by every add call.
        /// </summary>
        private readonly Library library;
        private readonly int manufacturerID;
        private readonly int packageID;

        public UserLibraryPartTests()
        {
            DesignDatabase.Ensure();
            PartsLibraryFiles.Ensure();
            library = LibraryManager.Instance.AddUserLibrary(PartsLibraryFiles.NewUserLibrary("DataSets.plib"));
            // The add methods report through result and hand the new id back through their last
            // ref argument.
            OperationalResult result = null;
            library.AddManufacturer("Maker", null, null, ref result, ref manufacturerID);
            library.AddPackage("1210", 0, 0, 8m, 2.7m, 3.2m, 2.5m, null, 2, null, null, -40, 125, ref result, ref packageID);
        }

        [Fact]
        public void CapacitorAndInductorAreAddedAndDeletedThroughTheAdaptersCaches()
        {
            OperationalResult result = null;
            var capacitors = new CapacitorViewTableAdapter();
            var inductors = new InductorViewTableAdapter();
            // The views are read once before adding, so the lookups by id below must see parts
            // added after the views were first loaded.
            capacitors.GetData();
            inductors.GetData();
            Guid capacitor = Guid.Empty, inductor = Guid.Empty;

            Assert.True(capacitors.AddCapacitor(manufacturerID, packageID, 9, "DS-C-22U", 0.000022m, "22uF 16V X5R", 7, 0m, 0.002m, 0.005m, 16m, 3m, 10, 0m, true, ref result, ref capacitor, library));
            Assert.True(inductors.AddInductor(manufacturerID, packageID, "DS-L-2U2", 0.0000022m, "2.2uH", 0.05m, 3.5m, 3m, ref result, ref inductor, library));

            Assert.Equal("DS-C-22U", capacitors.GetDataByID(capacitor)[0].ElementPartNumber);
            Assert.Equal("DS-L-2U2", inductors.GetDataByID(inductor)[0].ElementPartNumber);

            // The two deletes take the library and the id in opposite orders.
            Assert.True(capacitors.DeleteCapacitor(capacitor, library, ref result));
            Assert.True(inductors.DeleteInductor(library, inductor, ref result));

            Assert.Equal(0, capacitors.GetDataByID(capacitor).Count);
            Assert.Equal(0, inductors.GetDataByID(inductor).Count);
        }

        [Fact]
        public void MosfetAndDiodeAreDeletedAndLeaveTheElementCache()
        {
            OperationalResult result = null;
            Guid mosfet = Guid.Empty, diode = Guid.Empty;
            // The MOSFET and diode go in through the library itself, not an adapter, and each then
            // has one row in the Elements table.
            Assert.True(library.AddMosfet(manufacturerID, packageID, "DS-Q-30V", null, "N-channel 30V", true, 1, 30, 10m, 0.012m, 0.008m, 0.006m,
                50m, 5m, 2.5m, 0.000000012m, 0.000000003m, 0.000000004m, 0.000000005m, 1.8m, 1.2m, 0.0000000003m, 0.00000002m, 30m, 10, 20, 1.5m, ref result, ref mosfet));
            Assert.True(library.AddDiode(manufacturerID, packageID, "DS-D-40V", null, "Schottky 40V 3A", 1, 1, 0.3m, 0.5m, 3m, 0.0005m, 40m, 0m, 0m,
                80m, 20m, 1.5m, 0.0000000002m, ref result, ref diode));
            var elements = new ElementsTableAdapter();
            Assert.Equal(1, elements.GetData(mosfet).Count);
            Assert.Equal(1, elements.GetData(diode).Count);

            // Deleting through the view adapter also removes the part from the Elements table and
            // from the view's own lookup.
            Assert.True(new MosFETViewTableAdapter().DeleteMosfet(library, mosfet, ref result));
            Assert.Equal(0, elements.GetData(mosfet).Count);
            Assert.Equal(0, new MosFETViewTableAdapter().GetDataByID(mosfet).Count);

            Assert.True(new DiodeViewTableAdapter().DeleteDiode(library, diode, ref result));
            Assert.Equal(0, elements.GetData(diode).Count);
            Assert.Equal(0, new DiodeViewTableAdapter().GetDataByID(diode).Count);
        }
    }
}
