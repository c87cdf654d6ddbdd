/*
 * Works the typed table adapters directly against the test database: inserting a design and its
 * channels and reading them back, marking a design for deletion, and inserting and changing a
 * design's parts. The helpers look up the desktop user's home folder and a schematic by base part.
 * They also insert one channel row in which every value is fixed except the design, the channel
 * index and Vout.
 */
using System;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;
using SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters;
using SwitcherPro2008.DataSets.ElementDataSetTableAdapters;
using SwitcherPro2008.DataSets.ResistorDataSetTableAdapters;
using SwitcherPro2008.DataSets.DesignInformationTableAdapters;
using SwitcherPro2008.DataSets.DesignInputDataSetTableAdapters;
using Xunit;

namespace SwitcherPro.Tests.DataSets
{
    [Collection("PartsLibrary")]
    public class DesignTests
    {
        public DesignTests()
        {
            DesignDatabase.Ensure();
            SwitcherPro.Tests.PartsLibrary.PartsLibraryFiles.Ensure();
        }

        /// <summary>
        /// These are the user's folders with no parent; the first is the home folder every design
        /// here goes into.
        /// </summary>
        private static int HomeFolder()
        {
            var folders = new SwitcherPro2008.DataSets.FolderDataSetTableAdapters.FoldersTableAdapter().GetData(null, DesignDatabase.DesktopUser);
            return folders[0].ID;
        }

        /// <summary>
        /// The id comes back through the ref argument and stays null when no schematic has that
        /// base part, as the asserts below show.
        /// </summary>
        private static int? SchematicOf(string basePart)
        {
            int? schematicID = null;
            new SchematicsTableAdapter().GetDataByBasePartReference(basePart, ref schematicID);
            return schematicID;
        }

        private static void InsertChannel(int? designID, int channel, decimal vout)
        {
            new DesignInputsTableAdapter().Insert(designID, channel, 2, vout, 10.8m, 13.2m, 3, 3, 6m, 0.6m, 7m, 0.033m, 0.25m, 10, 45,
                1, 9, false, true, true, true, 0.004m, true, 0m, 3, 480000, 0, 1);
        }

        [Fact]
        public void SavedDesignIsReadBackWithItsSchematicAndChannels()
        {
            int? schematicID = SchematicOf("TPS54620");
            Assert.True(schematicID.HasValue);
            Assert.Equal("WebControls/SchematicControls/Xaml/TPS54620.xaml", new SchematicsTableAdapter().GetData(schematicID)[0].DiagramFileName);
            Assert.Null(SchematicOf("NoSuchPart"));

            int? designID = null;
            // InsertDesignReturnID hands the new id back through its last argument.
            new DesignsTableAdapter().InsertDesignReturnID("Buck 12V to 3.3V", DesignDatabase.DesktopUser, HomeFolder(), schematicID, 2, ref designID);
            Assert.True(designID.HasValue);
            // Channel 1 goes in before channel 0, yet the rows read back come ordered by channel
            // index, not by insertion.
            InsertChannel(designID, 1, 1.8m);
            InsertChannel(designID, 0, 3.3m);

            var design = new DesignsTableAdapter().GetDataByID(designID);
            Assert.Equal("Buck 12V to 3.3V", design[0].Name);
            Assert.Equal(schematicID.Value, design[0].SchematicID);
            Assert.Equal("Buck 12V to 3.3V", new DesignInfoTableAdapter().GetData(designID)[0].DesignName);
            var inputs = new DesignInputsTableAdapter().GetData(designID);
            Assert.Equal(2, inputs.Count);
            // Vout reads back as a double, so it is compared to six decimal places.
            Assert.Equal(3.3, inputs[0].Vout, 6);
            Assert.Equal(1.8, inputs[1].Vout, 6);
            Assert.Equal(480000, inputs[0].FrequencySwitching);
        }

        [Fact]
        public void DesignMarkedForDeletionLeavesItsFolder()
        {
            int folder = HomeFolder();
            int? designID = null;
            var designs = new DesignsTableAdapter();
            designs.InsertDesignReturnID("Old design", DesignDatabase.DesktopUser, folder, SchematicOf("TPS54331"), 2, ref designID);
            // Select filters the returned table on the new id; exactly one row means the folder
            // lists the design.
            Assert.Single(designs.GetData(DesignDatabase.DesktopUser, folder).Select("ID = " + designID));

            designs.UpdateDesignMarkForDeletion(designID);

            Assert.False(designs.GetDataByID(designID)[0].IsMarkedForDeletionNull());
            // The row still exists by id; only the folder listing leaves it out.
            Assert.Empty(designs.GetData(DesignDatabase.DesktopUser, folder).Select("ID = " + designID));
        }

        [Fact]
        public void DesignElementsAreSavedWithTheirCatalogueCopyAndChanged()
        {
            int? designID = null;
            new DesignsTableAdapter().InsertDesignReturnID("Parts", DesignDatabase.DesktopUser, HomeFolder(), SchematicOf("TPS54620"), 2, ref designID);
            Guid controller = new ElementsTableAdapter().GetDataByPartNumber("TPS54620")[0].GUID;
            var resistors = new ResistorViewTableAdapter();
            Guid r1 = resistors.GetDataByValueAndWattsAndTolerance(100000m, 0.05m, 1)[0].GUID;
            Guid r2 = resistors.GetDataByValueAndWattsAndTolerance(22100m, 0.05m, 1)[0].GUID;
            var elements = new DesignElementsTableAdapter();

            // The third argument is the position, the fourth the quantity and the sixth the locked
            // flag. The eighth is the socket type that the lookup below filters on.
            elements.Insert(designID, controller, 0, 1, "U1", false, true, 0, false);
            elements.Insert(designID, r1, 7, 1, "R1", false, true, 1, false);

            var saved = elements.GetData(designID);
            Assert.Equal(2, saved.Count);
            Assert.Equal("TPS54620", saved[0].ElementPartNumber);
            // The resistor's value of 100000 comes from the catalogue part, not from the insert.
            Assert.Equal("Standard", saved[1].ElementPartNumber);
            Assert.Equal(100000m, saved[1].ElementValue);
            Guid? controllerID = null;
            // The design was inserted without any controller, yet the query returns the part
            // inserted as U1.
            new DesignsTableAdapter().SelectDesignControllerIDbyDesignID(designID, ref controllerID);
            Assert.Equal(controller, controllerID);
            Assert.Equal(r1, elements.GetDataBySocketType(designID, 1)[0].ElementGUID);

            // The row is found by design and position 7, and its value follows the new resistor,
            // 22100.
            elements.UpdateDesignElementByDesignID(designID, r2, 7, 2, "R1", true, true, 1, false);

            var changed = elements.GetDataByPosition(designID, 7)[0];
            Assert.Equal(r2, changed.ElementGUID);
            Assert.Equal(22100m, changed.ElementValue);
            Assert.Equal(2, changed.Quantity);
            Assert.True(changed.IsElementLocked);
        }
    }
}
