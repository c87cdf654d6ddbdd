/*
 * Asks the resistor and capacitor views for values with no matching catalogue part, which makes a
 * virtual part. The tests check its package and type, that the Core view lists it once, and that
 * asking again returns the same GUID. A request that no package can carry gives an empty table.
 * The last test repeats a capacitor lookup under a culture with a decimal comma.
 */
using System;
using SwitcherPro2008.DataSets.CapacitorDataSetTableAdapters;
using SwitcherPro2008.DataSets.ResistorDataSetTableAdapters;
using Xunit;

namespace SwitcherPro.Tests.DataSets
{
    [Collection("PartsLibrary")]
    public class VirtualPartTests
    {
        public VirtualPartTests()
        {
            DesignDatabase.Ensure();
            SwitcherPro.Tests.PartsLibrary.PartsLibraryFiles.Ensure();
        }

        [Fact]
        public void VirtualResistorIsMadeOnceInTheSmallestPackageThatCarriesItsPower()
        {
            var resistors = new ResistorViewTableAdapter();

            // 10 kohm at 0.11 W and tolerance 1 is expected in an 0805 package with element type
            // 6.
            var made = resistors.GetDataByValueAndWattsAndTolerance(10000m, 0.11m, 1);
            Assert.Equal("0805", made[0].PackageName);
            Assert.Equal(6, made[0].ElementType);
            Assert.Single(new SwitcherPro2008.DataSets.Core.ResistorDataSetTableAdapters.ResistorViewTableAdapter().GetData().Select("GUID = '" + made[0].GUID + "'"));

            Assert.Equal(made[0].GUID, resistors.GetDataByValueAndWattsAndTolerance(10000m, 0.11m, 1)[0].GUID);
            // A 5 W request at the same value returns no row.
            Assert.Equal(0, resistors.GetDataByValueAndWattsAndTolerance(10000m, 5m, 1).Count);
        }

        [Fact]
        public void VirtualCeramicCapacitorIsMadeOnceInTheSmallestPackageForItsVoltageAndValue()
        {
            var capacitors = new CapacitorViewTableAdapter();

            // 10 uF at 6.3 V is expected in 0603 with type 7; 1 mF at the same voltage, below,
            // finds nothing.
            var made = capacitors.GetDataBySelectCapacitorVirtualByValueAndVoltageAndTolerance(0.00001m, 6.3m, 10);
            Assert.Equal("0603", made[0].PackageName);
            Assert.Equal(7, made[0].TypeID);
            Assert.Single(new SwitcherPro2008.DataSets.Core.CapacitorDataSetTableAdapters.CapacitorViewTableAdapter().GetData().Select("GUID = '" + made[0].GUID + "'"));

            Assert.Equal(made[0].GUID, capacitors.GetDataBySelectCapacitorVirtualByValueAndVoltageAndTolerance(0.00001m, 6.3m, 10)[0].GUID);
            Assert.Equal(0, capacitors.GetDataBySelectCapacitorVirtualByValueAndVoltageAndTolerance(0.001m, 6.3m, 10).Count);
        }

        [Fact]
        public void VirtualCeramicCapacitorIsFoundUnderACultureWithADecimalComma()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var made = new CapacitorViewTableAdapter().GetDataBySelectCapacitorVirtualByValueAndVoltageAndTolerance(0.0000047m, 6.3m, 10);
                Assert.Equal(7, made[0].TypeID);
                // The value must come back as exactly 4.7 uF under the comma culture.
                Assert.Equal(0.0000047m, made[0].ElementValue);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
