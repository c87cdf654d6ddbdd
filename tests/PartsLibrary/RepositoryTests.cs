/*
 * Queries the part repositories that LibraryManager exposes and checks their rows against the data
 * of the system library script. Parts are fetched by part number and by GUID, and the placeholder
 * element properties are matched to their elements. Filtered and recommended lists are checked for
 * content and order, and controller queries are followed to their internal MOSFETs. The last test
 * makes one added user library unreadable and expects queries across the libraries still to return
 * system parts.
 */
using System;
using System.IO;
using System.Linq;
using JalroBex.ProTools.Elements;
using JalroBex.ProTools.PartsLibrary;
using Xunit;

namespace SwitcherPro.Tests.PartsLibrary
{
    [Collection("PartsLibrary")]
    public class RepositoryTests
    {
        private readonly LibraryManager manager;

        public RepositoryTests()
        {
            PartsLibraryFiles.Ensure();
            manager = LibraryManager.Instance;
        }

        [Fact]
        public void PartsAreFoundByPartNumberAndByGuid()
        {
            Capacitor cap = manager.CapacitorRepository.GetDataByPartNumber("JMK105BJ475MV-F").Single();
            Assert.Equal(4.7e-6m, cap.ElementValue);
            Assert.Equal(6.3m, cap.CapacitorVoltageRating);
            Assert.Equal("Ceramic", cap.SubTypeName);
            Assert.Equal("0402", cap.PackageName);
            Assert.Equal("Taiyo Yuden", cap.ManufacturerName);
            // Looking the part up again by its GUID must give the same part number, so both query
            // paths reach the same row.
            Assert.Equal(cap.ElementPartNumber, manager.CapacitorRepository.GetDataByID(cap.GUID).Single().ElementPartNumber);

            Element element = manager.ElementRepository.GetDataByPartNumber("MDT2012-CH1R0AN").Single();
            Inductor inductor = manager.InductorRepository.GetDataByID(element.GUID).Single();
            Assert.Equal(1.0e-6m, inductor.ElementValue);
            Assert.Equal(1.25m, inductor.InductorRMSCurrentRating);

            Assert.Equal("Schottky", manager.DiodeRepository.GetDataByPartNumber("BAT54").Single().DiodeTypeName);
            MosFET fet = manager.MosFETRepository.GetDataByPartNumber("Si4866DY").Single();
            Assert.Equal(0.0055m, fet.MosFETRDson4_5);
            Assert.Equal("Si4866DY", manager.MosFETRepository.GetDataByID(fet.GUID).Single().ElementPartNumber);
            // ElementRepository also returns controller elements; this one is expected to have
            // TypeID 1.
            Assert.Equal(1, manager.ElementRepository.GetData(manager.ElementRepository.GetDataByPartNumber("TPS54620").Single().GUID).Single().TypeID);
        }

        [Fact]
        public void TheSpecialElementsAreFoundByTheirType()
        {
            // Each placeholder property must equal the GUID of the element whose part number
            // carries the same name, which GuidOf requires to match exactly one row.
            Assert.Equal(GuidOf("EmptyResistor"), manager.ElementRepository.EmptyResistor);
            Assert.Equal(GuidOf("EmptyCapacitor"), manager.ElementRepository.EmptyCapacitor);
            Assert.Equal(GuidOf("OptionalLine"), manager.ElementRepository.OptionalLine);
            Assert.Equal(GuidOf("OpenResistor"), manager.ElementRepository.OpenResistor);
        }

        [Fact]
        public void FiltersAndRecommendedListsKeepOnlyThePartsThatFit()
        {
            // 22 uF ceramics rated for at least 16 V; Asia (2) also gets the parts sold world wide.
            var caps = manager.CapacitorRepository.GetDataBySelectCapacitorOutput(25e-6m, 20e-6m, 9, 16m, 0m, 0m, 1m, 20, 10, 2);
            // The value window of 20 to 25 uF holds the 22 uF parts, and the order of the two part
            // numbers is part of the check.
            Assert.Equal(new[] { "C3225X5R1E226M250AB", "GRM31CR61E226KE15L" }, caps.Select(c => c.ElementPartNumber));

            // An inductance window of 2.0 to 2.5 uH admits 2.2 uH parts. Four are expected, and
            // the variant with a DCR limit of 0.01 narrows them to one.
            var inductors = manager.InductorRepository.GetDataByValueAndRmsAndSATandHeightAndRegion(2.5e-6m, 2.0e-6m, 5m, 100m, 5m, 100m, 5, 0);
            Assert.Equal(4, inductors.Count);
            var lowDcr = manager.InductorRepository.GetDataByValueAndRmsAndSATandHeightAndRegionAndDCR(2.5e-6m, 2.0e-6m, 5m, 100m, 5m, 100m, 5, 0, 0.01m);
            Assert.Equal("IHLP4040DZER2R2M01", lowDcr.Single().ElementPartNumber);

            var fets = manager.MosFETRepository.GetDataByTypeAndVoltageAndGateChargeAndForwardCurrentAndHeightAndMount(true, 40m, 30m, 40m, null, 0);
            Assert.Equal(new[] { "BSC100N06LS3 G", "BSC123N08NS3 G" }, fets.Select(f => f.ElementPartNumber));
            // At 4.5 V of gate drive only the parts specified there are recommended.
            Assert.Equal("BSC100N06LS3 G", manager.MosFETRepository.GetDataByRecommendedMosfets(60m, 4.5m).Single().ElementPartNumber);
            // With the same first argument of 60, raising the gate drive from 4.5 V to 10 V is
            // expected to widen the list from one part to three.
            Assert.Equal(3, manager.MosFETRepository.GetDataByRecommendedMosfets(60m, 10m).Count);

            // Priority 1 sorts the Schottky diodes by forward voltage, any other by package area.
            var byVoltage = manager.DiodeRepository.GetDataByVinCurrentMountAndPriority(15m, 0.1m, 3, 0, 1);
            Assert.Equal(new[] { "B220A", "B340A", "B360A", "BAT54" }, byVoltage.Select(d => d.ElementPartNumber));
            var bySize = manager.DiodeRepository.GetDataByVinCurrentMountAndPriority(15m, 0.1m, 3, 0, 2);
            Assert.Equal("BAT54", bySize.First().ElementPartNumber);
            // Assert.All passes on an empty collection, so these two checks bound each returned
            // part but do not require any results.
            Assert.All(manager.DiodeRepository.GetDataByRecommendedDiodes(50m), d => Assert.True(d.DiodeBreakdownVoltage >= 50m));
            Assert.All(manager.InductorRepository.GetDataByRecommendedInductors(10m, 20m), l => Assert.InRange(l.InductorRMSCurrentRating, 10m, 20m));
        }

        [Fact]
        public void ControllersAndTheirInternalMosfetsComeFromTheSystemLibrary()
        {
            ControllerDataSet.ControllerViewRow row = manager.ControllerRepository.GetDataByPartNumber("TPS54620")[0];
            Assert.Equal(0.8, row.Vref);
            Assert.Equal(6.0, row.IoutMax);
            Assert.Equal("SWIFT", row.ControllerFamilyTypeName);
            Assert.True(row.InternalHighSideMosFET);
            Assert.Equal(14, row.PackagePinCount);
            Assert.Equal("TPS54620", manager.ControllerRepository.GetDataSelectControllersByID(row.ElementGUID)[0].ElementPartNumber);
            Assert.Equal(8, manager.ControllerRepository.GetDataControllerView().Count);

            // Position 1 with channel 0 is expected to give the part named with the LS suffix, and
            // the controller is expected to have two internal parts in all.
            MosFET lowSide = manager.MosFETRepository.GetInternalMosFETsDataByControllerIDAndPositionAndChannel(row.ElementGUID, 1, 0).Single();
            Assert.Equal("TPS54620 LS", lowSide.ElementPartNumber);
            Assert.Equal(2, manager.MosFETRepository.GetInternalMosFETsDataByControllerID(row.ElementGUID).Count);
            // A controller without internal parts at position 0 is expected to give an empty
            // result rather than throw.
            Assert.Empty(manager.MosFETRepository.GetInternalMosFETsDataByControllerIDAndPosition(GuidOf("TPS40170"), 0));

            var fit = manager.SimpleControllerRepository.GetDataBy(3.3m, 5m, 8m, 17m);
            // The simple repository returns an untyped table, so rows are cast before their part
            // numbers are read, and the names are sorted so the query order is not part of the
            // check.
            Assert.Equal(new[] { "TPS40055", "TPS40170", "TPS54620" }, fit.Cast<ControllerSimpleDataSet.ControllerSimpleRow>().Select(r => r.ElementPartNumber).OrderBy(n => n));
            Assert.Equal(5m, manager.SimpleControllerRepository.GetDataByNumber("TPS61240")[0].VoutMax);
        }

        [Fact]
        public void AUserLibraryWhoseFileIsGoneIsSkippedAndTheSystemLibraryStillAnswers()
        {
            // The library was connected when added; its file is moved away afterwards, so every
            // query on it throws on its pool thread.
            string path = PartsLibraryFiles.NewUserLibrary("Gone.plib");
            // The file must exist when the library is added so that it connects; moving the file
            // afterwards makes only its later queries fail.
            manager.AddUserLibrary(path);
            File.Move(path, path + ".gone");
            try
            {
                // Each repository kind is queried in turn, because each one has to cope with the
                // failing library on its own.
                Assert.Equal("Schottky", manager.DiodeRepository.GetDataByPartNumber("BAT54").Single().DiodeTypeName);
                Assert.Equal(4.7e-6m, manager.CapacitorRepository.GetDataByPartNumber("JMK105BJ475MV-F").Single().ElementValue);
                Assert.Equal(0.0055m, manager.MosFETRepository.GetDataByPartNumber("Si4866DY").Single().MosFETRDson4_5);
                Element element = manager.ElementRepository.GetDataByPartNumber("MDT2012-CH1R0AN").Single();
                Assert.Equal(1.25m, manager.InductorRepository.GetDataByID(element.GUID).Single().InductorRMSCurrentRating);
                Assert.Contains(manager.SimpleControllerRepository.GetData().Cast<ControllerSimpleDataSet.ControllerSimpleRow>(), r => r.ElementPartNumber == "TPS54620");
            }
            finally
            {
                // Moving the file back restores the library the singleton keeps, for tests that
                // run later in the collection.
                File.Move(path + ".gone", path);
            }
        }

        /// <summary>
        /// Single throws when the part number matches no element or several, so a missing or
        /// duplicate row fails the calling test at once.
        /// </summary>
        private Guid GuidOf(string partNumber)
        {
            return manager.ElementRepository.GetDataByPartNumber(partNumber).Single().GUID;
        }
    }
}
