/*
 * Runs the design engine's jobs end to end against a real design database and parts library. The
 * constructor makes sure both are present before each test. NewDesign creates and saves a design
 * through CreateNewDesign, and each test then calls one engine job by the saved id and checks what
 * it returns, or reloads the design to see what was stored. Load drops the cached design object
 * before reading, so checks see the database rather than an in-memory copy. Parts are found by
 * part number in the elements table. Tests that add library parts or damage a saved design undo
 * that in finally blocks.
 */
using System;
using System.Data;
using System.Linq;
using JalroBex.ProTools.PartsLibrary;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.Tests.DataSets;
using SwitcherPro.Tests.PartsLibrary;
using SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters;
using SwitcherPro2008.DataSets.ElementDataSetTableAdapters;
using SwitcherPro2008.DataSets.MosFETDataSetTableAdapters;
using Xunit;

namespace SwitcherPro.Tests.BusinessLayer.Core
{
    /// <summary>
    /// The design jobs of DesignEngine, as the program calls them: a new design for a controller of
    /// the system parts library (TPS54620: 8-14 V to 3.3 V at 4 A) is saved in the design database,
    /// and each job then loads it by its id.
    /// </summary>
    [Collection("PartsLibrary")]
    public class DesignEngineTests
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for every test method, so each test gets
        /// its own engine and no engine state carries from one test to the next.
        /// </summary>
        private readonly DesignEngine engine = new DesignEngine();

        /// <summary>
        /// Runs before every test, so the database and library files these Ensure calls set up must
        /// be ready for each test, not just the first one.
        /// </summary>
        public DesignEngineTests()
        {
            DesignDatabase.Ensure();
            PartsLibraryFiles.Ensure();
        }

        /// <summary>
        /// Takes the GUID of the first row with this part number. If the library has no such part,
        /// the [0] index throws and the test fails there instead of in the engine.
        /// </summary>
        private static Guid PartOf(string partNumber)
        {
            return new ElementsTableAdapter().GetDataByPartNumber(partNumber)[0].GUID;
        }

        /// <summary>
        /// Builds a one-phase, one-channel nullable spec and sets only the input voltage range,
        /// output voltage and maximum load. Every other field stays unset. Other test classes can
        /// reuse it because it is internal and static.
        /// </summary>
        internal static DesignInputNullable Spec(double vinMin, double vinMax, double vout, double ioutMax)
        {
            DesignInputNullable spec = new DesignInputNullable(1);
            spec.NumberOfPhases = 1;
            DesignInputChannelNullable channel = new DesignInputChannelNullable();
            channel.VinMin = vinMin;
            channel.VinMax = vinMax;
            channel.Vout = vout;
            channel.IoutMax = ioutMax;
            spec.SetChannel(0, channel);
            return spec;
        }

        private DesignOutput Create(Guid controller, DesignInputNullable spec)
        {
            // Designs are filed in the desktop user's home folder. The engine takes the folder,
            // spec and preference by ref, so it may change them; the preference starts as null.
            int folder = engine.GetUsersHomeFolder(DesignDatabase.DesktopUser);
            DesignPreference preference = null;
            // Returns the engine's DesignOutput as it is. A refused design comes back with
            // DesignId -1 and its messages, which the refusal test relies on.
            return engine.CreateNewDesign("Core test", controller, ref folder, DesignDatabase.DesktopUser, ref spec, ref preference);
        }

        /// <summary>A saved TPS54620 design, 8-14 V to 3.3 V at 4 A.</summary>
        private int NewDesign()
        {
            DesignOutput output = Create(PartOf("TPS54620"), Spec(8, 14, 3.3, 4));
            // A failed create shows every engine message as the assertion text, primary ones
            // first.
            Assert.True(output.DesignId > 0, output.AllMessagesWithPrimaryOnTop);
            return output.DesignId;
        }

        /// <summary>The design as saved: the cached object is dropped, so it is read from the database.</summary>
        private Design Load(int designID)
        {
            // The engine caches designs under "DesignObject" plus the id. Removing that entry
            // makes the next load rebuild the design from what was written to the database.
            System.Web.HttpRuntime.Cache.Remove("DesignObject" + designID);
            ControllerTypes type;
            Design design;
            // The controller type that comes out is not used here; only the success of the load
            // and the design itself matter.
            Assert.True(engine.LoadDesignObjectFromDatabase(designID, out type, out design).Success);
            return design;
        }

        private static DataRow Row(DataTable table, string column, string value)
        {
            // Single throws if no row or more than one row has this value, so a missing or
            // repeated label also fails the test. Cells are compared through ToString, so
            // formatted text is compared exactly.
            return table.Rows.Cast<DataRow>().Single(r => r[column].ToString() == value);
        }

        [Fact]
        public void CreateNewDesignSavesADesignWithItsParts()
        {
            int designID = NewDesign();

            Design design = Load(designID);
            // Each part is read through its socket role on channel 0 and cast to its concrete
            // type. A part of another type in that role makes the cast throw.
            Assert.Equal("TPS54620", design.Channels.getSocketComponent(0, ElementRoles.Controller).PartNumber);
            Inductor inductor = (Inductor)design.Channels.getSocketComponent(0, ElementRoles.Inductor);
            Assert.Equal(ElementTypes.Inductor, inductor.ElementType);
            Assert.Equal(4.7e-6, inductor.Value, 9);
            Capacitor outputCap = (Capacitor)design.Channels.getSocketComponent(0, ElementRoles.CapacitorOutBulk);
            Assert.Equal(ElementTypes.CapCeramic, outputCap.ElementType);
            // The output capacitor must be rated for at least the 3.3 V output it sits on.
            Assert.True(outputCap.VoltageRating >= 3.3);
            Assert.Equal(ElementTypes.InternalMosFET, design.Channels.getSocketComponent(0, ElementRoles.MosFETHighSide).ElementType);
            // Reads the spec back from the saved design, not from the object just built.
            Assert.Equal(3.3, engine.GetDesignSpecFromDesign(designID).GetChannel(0).Vout);
        }

        [Fact]
        public void CreateNewDesignRefusesAnUnsupportedControllerAndInputsOutsideTheControllersRange()
        {
            // A capacitor part number passed as the controller. The engine refuses it as an
            // unsupported controller and saves nothing.
            DesignOutput notAController = Create(PartOf("GRM31CR60J107ME39L"), Spec(8, 14, 3.3, 4));
            Assert.Equal(-1, notAController.DesignId);
            Assert.Contains("Selected Controller isn't supported by the Designer at this time.", notAController.AllMessages);

            // 30 V is above the controller's input range. The refusal message names the field, its
            // value and the part, and it sits among the primary messages.
            DesignOutput vinTooHigh = Create(PartOf("TPS54620"), Spec(8, 30, 3.3, 4));
            Assert.Equal(-1, vinTooHigh.DesignId);
            Assert.Contains("VinMax = 30 Volt(s) does not fit the range for TPS54620", vinTooHigh.PrimaryMessages);

            // Likewise for a 20 A load, which is above the controller's current range.
            DesignOutput ioutTooHigh = Create(PartOf("TPS54620"), Spec(8, 14, 3.3, 20));
            Assert.Equal(-1, ioutTooHigh.DesignId);
            Assert.Contains("IoutMax = 20 Amp(s) does not fit the range for TPS54620", ioutTooHigh.PrimaryMessages);
        }

        [Fact]
        public void ReDesignWithNewInputSavesANewDesignForTheNewOutput()
        {
            int designID = NewDesign();
            // As DesignOptionFormPresenter does: a copy, since loading the design refills the spec it holds.
            DesignInputNullable spec = (DesignInputNullable)engine.GetDesignSpecFromDesign(designID).Clone();
            // Only the output voltage changes; the input range and load stay as they were saved.
            spec.GetChannel(0).Vout = 1.8;
            int folder = engine.GetUsersHomeFolder(DesignDatabase.DesktopUser);
            DesignPreference preference = null;

            DesignOutput output = engine.ReDesignWithNewInput(designID, "Core test 1.8 V", ref folder, DesignDatabase.DesktopUser, spec, ref preference);

            // A redesign saves a new design with a new id and leaves the original untouched.
            Assert.True(output.DesignId > 0 && output.DesignId != designID, output.AllMessagesWithPrimaryOnTop);
            double vout, voutMin, voutMax;
            // The new output voltage is read through the divider job, which confirms that the
            // redesign stored 1.8 V for channel 0.
            Assert.True(engine.OutputVoltageGet(output.DesignId, 0, out vout, out voutMin, out voutMax).Success);
            Assert.Equal(1.8, vout);
        }

        [Fact]
        public void ValidatePartChangeRequestKeepsTheBulkOutputCapacitor()
        {
            int designID = NewDesign();
            // The socket position of the bulk output capacitor. Validation works by position, not
            // by role.
            int position = Load(designID).GetPartPositionByRole(0, ElementRoles.CapacitorOutBulk);

            // Replacing the bulk output capacitor with the empty capacitor placeholder is refused
            // outright, with a fixed message.
            ValidationResult empty = engine.ValidatePartChangeRequest(designID, position, EmptyElementGUIDs.EmptyCapacitor);
            Assert.Equal(ValidationResult.DialogType.DontAllowChange, empty.Type);
            Assert.Equal("You must have a cap for your bulk output filter.", empty.MessageText);

            ValidationResult other100uF = engine.ValidatePartChangeRequest(designID, position, PartOf("GRM32ER61A107ME20L"));
            // Another capacitor from the library passes. It may still come with a warning dialog;
            // the test only excludes an outright refusal.
            Assert.NotEqual(ValidationResult.DialogType.DontAllowChange, other100uF.Type);
        }

        [Fact]
        public void GetDesignLoopResponseCurvesGivesTheBodePlotWithItsMargins()
        {
            int designID = NewDesign();

            LoopResponseCurve[] curves;
            LoopDetails details;
            // The four curves come back through the out parameter, together with the margins and
            // crossover in details.
            Assert.True(engine.GetDesignLoopResponseCurves(designID, 0, out curves, out details).Success);

            // Each of the four curves has 150 frequency points.
            Assert.Equal(4, curves.Length);
            Assert.All(curves, c => Assert.Equal(150, c.NumberOfPoints));
            // Crossover well below the 480 kHz switching frequency, phase margin above the 60 deg asked.
            Assert.InRange(details.CrossOverFreq, 5e3, 60e3);
            // InRange includes both bounds, so a margin of exactly 60 degrees still passes.
            Assert.InRange(details.PhaseMargin, 60, 90);
        }

        [Fact]
        public void GetDesignEfficiencyCurveGivesEfficiencyOverTheLoadRange()
        {
            int designID = NewDesign();

            // The efficiency curve is computed for channel 0 over the load range.
            EfficiencyCurve curve = engine.GetDesignEfficiencyCurve(designID, 0);

            EfficiencyGraphData[] points = curve.GetEfficiencyData();
            // 40 load points. The last one lands at the 4 A maximum load, with a 0.1 A tolerance
            // either way.
            Assert.Equal(40, points.Length);
            Assert.InRange(points.Last().Current, 3.9, 4.1);
            // Every efficiency at the minimum input voltage is a percentage between 1 and 100, and
            // the best point reaches at least 80 %.
            Assert.All(points, p => Assert.InRange(p.PercentageForVinMin, 1, 100));
            Assert.InRange(points.Max(p => p.PercentageForVinMin), 80, 100);
        }

        [Fact]
        public void GetAnalysisInformationTabulatesTheDesign()
        {
            int designID = NewDesign();

            DataTable analysis;
            Assert.True(engine.GetAnalysisInformation(designID, out analysis).Success);

            // The table holds formatted text: the output voltage with three decimals, the input
            // voltage with two, and the switching frequency with none. A change in number
            // formatting fails these checks even when the value is right.
            Assert.Equal("3.300", Row(analysis, "Parameter", "Output Voltage")["User Input Nominal"]);
            Assert.Equal("480", Row(analysis, "Parameter", "Switching Frequency")["Default Input Nominal"]);
            Assert.Equal("8.00", Row(analysis, "Parameter", "Input Voltage")["User Input Minimum"]);
        }

        [Fact]
        public void GetStressInformationComparesEachPartsRatingWithItsStress()
        {
            int designID = NewDesign();

            DataTable stress;
            Assert.True(engine.GetStressInformation(designID, out stress).Success);

            // Rows are found by their device label, so the labels must match the engine's text
            // exactly.
            DataRow inductor = Row(stress, "Device", "L1 (Output Inductor)");
            Assert.Equal("4.02A", inductor["Calculated Current (RMS)"]);
            // The inductor's row is expected to carry an empty error message.
            Assert.Equal("", inductor["Error Message"]);
            Assert.Equal("14.1V", Row(stress, "Device", "U1 (Converter)")["Calculated Voltage"]);
        }

        [Fact]
        public void OutputVoltageGetAndCalculateNewWorkOnTheDivider()
        {
            int designID = NewDesign();

            double vout, voutMin, voutMax;
            Assert.True(engine.OutputVoltageGet(designID, 0, out vout, out voutMin, out voutMax).Success);
            // The output voltage read from the divider equals the 3.3 V the spec asked for.
            Assert.Equal(3.3, vout);
            // The lowest settable output is 0.8 V. The highest lies above the present output and
            // below the 8 V minimum input.
            Assert.Equal(0.8, voutMin, 6);
            Assert.True(voutMax > vout && voutMax < 8);

            double resistor, newVout, watts;
            // Asks for 2.5 V on channel 0. The job returns the new top resistor, the output that
            // resistor really gives, and a power figure that is not checked here.
            Assert.True(engine.OutputVoltageCalculateNew(designID, 0, 2.5, out resistor, out newVout, out watts).Success);
            // The top resistor is the standard value that gives 2.5 V with the bottom one and Vref.
            Assert.Equal(21500, resistor);
            // The output is checked within 50 mV, not exactly, because the top resistor is rounded
            // to a standard value.
            Assert.InRange(newVout, 2.45, 2.55);

            // 30 V is above what the controller can put out, so the job fails with a message
            // instead of returning a resistor.
            OperationResult tooHigh = engine.OutputVoltageCalculateNew(designID, 0, 30, out resistor, out newVout, out watts);
            Assert.False(tooHigh.Success);
            Assert.Contains("Controller doesn't support Vout greater than", tooHigh.UserMessage);
        }

        [Fact]
        public void GetDesignWhatIfAnalysisReadsTheDesignAndRecalculatesWithNewComponents()
        {
            int designID = NewDesign();
            // The test case, component table and frequency table start empty. The first call fills
            // them, and they are passed by ref so the second call works on the same, edited
            // objects.
            DesignEngine.WhatIfTestCase testCase = new DesignEngine.WhatIfTestCase();
            DesignEngine.ComponentTable components = new DesignEngine.ComponentTable();
            DesignEngine.FrequencyTable frequencies = new DesignEngine.FrequencyTable();
            bool locked = false;
            LoopResponseCurve[] curves;
            double ilpp, duty, minL;
            LoopDetails real, changed;

            // This mode reads the saved design's operating conditions and components into the
            // tables.
            Assert.True(engine.GetDesignWhatIfAnalysis(designID, DesignEngine.WhatIfMode.GetDataFromRealDesign, ref testCase, ref components,
                ref frequencies, ref locked, out curves, out ilpp, out duty, out minL, out real, 0).Success);
            // The conditions are the minimum input voltage, the full load and the design's
            // switching frequency in hertz.
            Assert.Equal(8, ((DesignEngine.WhatIfCondition)testCase.Conditions["Vin"]).Value);
            Assert.Equal(4, ((DesignEngine.WhatIfCondition)testCase.Conditions["Load"]).Value);
            Assert.Equal(480000, ((DesignEngine.WhatIfCondition)testCase.Conditions["SwitchingFreq"]).Value);
            // An ideal buck's duty cycle is Vout / Vin = 3.3 / 8, about 0.41, which lies inside
            // this range.
            Assert.InRange(duty, 0.2, 0.5);
            DataRow r3 = Row(components, "Name", "R3");

            // Component values are held as text, so R3 is parsed, doubled and written back as a
            // string.
            r3["Value"] = (2 * double.Parse(r3["Value"].ToString())).ToString();
            // This mode recalculates the loop from the edited component table instead of the saved
            // design.
            Assert.True(engine.GetDesignWhatIfAnalysis(designID, DesignEngine.WhatIfMode.GetDataBasedOnNewComponents, ref testCase, ref components,
                ref frequencies, ref locked, out curves, out ilpp, out duty, out minL, out changed, 0).Success);
            // Twice the compensation gain moves the crossover up.
            Assert.True(changed.CrossOverFreq > real.CrossOverFreq * 1.5, real.CrossOverFreq + " -> " + changed.CrossOverFreq);
        }

        [Fact]
        public void SaveChangesToCompensationComponentsStoresTheNewValues()
        {
            int designID = NewDesign();
            DesignEngine.WhatIfTestCase testCase = new DesignEngine.WhatIfTestCase();
            DesignEngine.ComponentTable components = new DesignEngine.ComponentTable();
            DesignEngine.FrequencyTable frequencies = new DesignEngine.FrequencyTable();
            bool locked = false;
            LoopResponseCurve[] curves;
            double ilpp, duty, minL;
            LoopDetails details;
            // The first what-if call only fills the component table; its result is not checked.
            engine.GetDesignWhatIfAnalysis(designID, DesignEngine.WhatIfMode.GetDataFromRealDesign, ref testCase, ref components,
                ref frequencies, ref locked, out curves, out ilpp, out duty, out minL, out details, 0);
            // R3 and C7 are found by their names in the table. Their SocketID column ties each one
            // back to the design's component.
            DataRow r3 = Row(components, "Name", "R3");
            DataRow c7 = Row(components, "Name", "C7");
            r3["Value"] = "4990";
            // The table holds capacitors in picofarads: "680" is stored as 680e-12 F, as the last
            // assertion shows.
            c7["Value"] = "680";

            // Saves the table's values into channel 0 of the design. The true flag locks the
            // changed parts, and the assertion on isLocked checks that.
            Assert.True(engine.SaveChangesToCompensationComponents(0, designID, components, true).Success);

            // Reloading from the database shows the saved values, not the table the test edited.
            Design design = Load(designID);
            Resistor newR3 = (Resistor)design.GetComponent((int)r3["SocketID"]);
            Assert.Equal(4990, newR3.Value, 6);
            Assert.True(newR3.isLocked);
            Assert.Equal(680e-12, ((Capacitor)design.GetComponent((int)c7["SocketID"])).Value, 15);
        }
        [Fact]
        public void GetDesignSchematicImageDrawsTheSchematicsBaseImage()
        {
            int designID = NewDesign();

            // TPS54620 has no schematic art: its diagram falls back to the placeholder XAML and base image.
            System.Drawing.Bitmap schematic = engine.GetDesignSchematicImage(designID);

            // The fallback image has a fixed size of 400 by 300 pixels.
            Assert.Equal(400, schematic.Width);
            Assert.Equal(300, schematic.Height);
        }

        [Fact]
        public void MeasuredCurvesComeFromTheControllersEvaluationBoard()
        {
            int designID = NewDesign();

            // Measured efficiency and loop data come from tables, not from calculation. The loop
            // call also returns the measured crossover and margins.
            JalroBex.ProTools.Elements.BoardMeasurementsDataSet efficiency = engine.GetMeasuredEfficiencyCurve(designID, 0);
            double crossover, gainMargin, phaseMargin;
            JalroBex.ProTools.Elements.BoardMeasurementsDataSet loop = engine.GetMeasuredLoopCurve(designID, 0, out crossover, out gainMargin, out phaseMargin);

            // The engine reports efficiency as calculated for this design.
            Assert.True(engine.IsEfficiencyCalculated(designID));
            Assert.NotEmpty(efficiency.MeasuredEfficiency.Rows);
            Assert.NotEmpty(loop.MeasuredLoop.Rows);
            Assert.InRange(crossover, 1e3, 480e3);
            Assert.InRange(phaseMargin, 1, 180);
        }
        [Fact]
        public void ExportToNetlistWritesTheNetlistOfAControllerThatHasOne()
        {
            // A second controller, whose design the engine can export as a netlist.
            DesignOutput tps5430 = Create(PartOf("TPS5430"), Spec(8, 14, 3.3, 2));
            Assert.True(tps5430.DesignId > 0, tps5430.AllMessagesWithPrimaryOnTop);
            string netlist;

            // Support is checked first. The exported netlist must begin with the device's header
            // line.
            Assert.True(engine.NetListForDesignSupported(tps5430.DesignId));
            Assert.True(engine.ExportToNetlist(tps5430.DesignId, out netlist).Success);
            Assert.StartsWith("*TPS5430 (TINA Netlist Editor format)", netlist);

            int tps54620 = NewDesign();
            // For a controller with no netlist support, export fails with a fixed message. The
            // message is trimmed because it may carry surrounding whitespace.
            OperationResult unsupported = engine.ExportToNetlist(tps54620, out netlist);
            Assert.False(unsupported.Success);
            Assert.Equal("Export to Netlist not yet supported for this device.", unsupported.UserMessage.Trim());
        }

        [Fact]
        public void UpdateSnubberCircuitRCAddsTheSnubberToTheSavedDesign()
        {
            // TPS40055 (external MOSFETs) has RC snubber sockets: 10-20 V to 3.3 V at 10 A.
            DesignOutput output = Create(PartOf("TPS40055"), Spec(10, 20, 3.3, 10));
            Assert.True(output.DesignId > 0, output.AllMessagesWithPrimaryOnTop);

            // Adds the snubber to channel 0 under the reference designators given. The true flag
            // turns the snubber on.
            Assert.True(engine.UpdateSnubberCircuitRC(output.DesignId, 0, true, "R20", "C20").Success);

            Design design = Load(output.DesignId);
            Resistor resistor = (Resistor)design.Channels.getSocketComponent(0, ElementRoles.ResistorSnubber);
            Capacitor capacitor = (Capacitor)design.Channels.getSocketComponent(0, ElementRoles.CapacitorSnubber);
            Assert.Equal("R20", resistor.RefDes);
            // The snubber resistor is expected at 4.7 ohms and the capacitor at 2.2 nF.
            Assert.Equal(4.7, resistor.Value, 6);
            Assert.Equal("C20", capacitor.RefDes);
            Assert.Equal(2.2e-9, capacitor.Value, 15);
        }
        [Fact]
        public void UpdateCompensationSelectionBasedOnNewPowerStageFollowsANewInductor()
        {
            int designID = NewDesign();
            Design design = Load(designID);
            int position = design.GetPartPositionByRole(0, ElementRoles.Inductor);
            // The compensation resistor before the change, for comparison after the new inductor
            // is in place.
            double r3Before = ((Resistor)design.Channels.getSocketComponent(0, ElementRoles.ResistorCompR3)).Value;
            Guid tenMicroHenry = PartOf("XAL7030-103ME");
            // The change is validated first, as the program does, so the inductor is known to be
            // allowed before it is written.
            Assert.NotEqual(ValidationResult.DialogType.DontAllowChange, engine.ValidatePartChangeRequest(designID, position, tenMicroHenry).Type);
            // The part change itself, as the program writes it: the design's element row at the position.
            SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters.DesignElementsTableAdapter elements = new SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters.DesignElementsTableAdapter();
            var socket = elements.GetDataByPosition(designID, position)[0];
            // Writes the new part GUID into the existing row at that position. Every other field
            // is copied from the row, so only the part changes.
            elements.UpdateDesignElementByDesignID(designID, tenMicroHenry, position, socket.Quantity, socket.ElementName, socket.IsElementLocked,
                socket.IsVisible, socket.SocketTypeID, socket.IsReadOnly);

            // Recalculates the compensation for the power stage with the new inductor now in the
            // design's row.
            Assert.True(engine.UpdateCompensationSelectionBasedOnNewPowerStage(designID, position).Success);

            design = Load(designID);
            Assert.Equal(10e-6, ((Inductor)design.Channels.getSocketComponent(0, ElementRoles.Inductor)).Value, 9);
            // The reloaded design has the 10 uH inductor, and R3 no longer has its old value.
            Assert.NotEqual(r3Before, ((Resistor)design.Channels.getSocketComponent(0, ElementRoles.ResistorCompR3)).Value);
        }

        [Fact]
        public void ValidatePartChangeRequestCountsTheMosfetsThatKeepTheJunctionBelow125C()
        {
            // TPS40055, 8-14 V to 3.3 V at 15 A: one BSC090N03LS G as the low-side MOSFET runs at
            // about 155 degC, two at about 37 degC.
            DesignOutput output = Create(PartOf("TPS40055"), Spec(8, 14, 3.3, 15));
            Assert.True(output.DesignId > 0, output.AllMessagesWithPrimaryOnTop);
            Design before = Load(output.DesignId);
            // The low-side MOSFET and its quantity before validation, to compare against
            // afterwards.
            Element saved = before.GetComponet(0, ElementRoles.MosFETLowSide);
            int position = before.GetPartPositionByRole(0, ElementRoles.MosFETLowSide);

            // Validation only evaluates the candidate part in the low-side socket. It reports the
            // quantity needed for current and for temperature, and recommends the larger of the
            // two.
            ValidationResult result = engine.ValidatePartChangeRequest(output.DesignId, position, PartOf("BSC090N03LS G"));

            Assert.Contains("Minimum qty recommended to meet current requirements = 1", result.MessageText);
            Assert.Contains("Minimum qty recommended to meet temperature requirements = 2", result.MessageText);
            Assert.Equal(2, result.QtyRecommend);
            // Until the change is made, the design the next job loads keeps its own part.
            ControllerTypes type;
            Design design;
            // The cache is not cleared here, so this reads whatever the next job would get. It
            // must still hold the original part and quantity.
            Assert.True(engine.LoadDesignObjectFromDatabase(output.DesignId, out type, out design).Success);
            Assert.Equal(saved.PartNumber, design.GetComponet(0, ElementRoles.MosFETLowSide).PartNumber);
            Assert.Equal(saved.Quantity, design.GetComponet(0, ElementRoles.MosFETLowSide).Quantity);
        }

        [Fact]
        public void ValidatePartChangeRequestChecksUserLibraryMosfetsAgainstTheSockets()
        {
            // TPS40055, 12-24 V to 3.3 V at 8 A: the high side carries at most 4.3 A RMS, the low
            // side 7.4 A. The dual MOSFET of a user library is rated 5 A and, at 300 K/W, runs at
            // about 137 degC in the high-side socket (the design's own part there, at about 45).
            // Its P-type twin, and a single P-type part rated 1 A (4 A for four in parallel), fail
            // the current check too, and stay refused for their type.
            DesignOutput output = Create(PartOf("TPS40055"), Spec(12, 24, 3.3, 8));
            Assert.True(output.DesignId > 0, output.AllMessagesWithPrimaryOnTop);
            int position = Load(output.DesignId).GetPartPositionByRole(0, ElementRoles.MosFETHighSide);
            // A fresh user library is registered with the library manager to hold the test parts.
            Library library = LibraryManager.Instance.AddUserLibrary(PartsLibraryFiles.NewUserLibrary("DesignEngine.plib"));
            // Each library call reports through the added result by ref and returns the new id by
            // ref, for the maker, the package and each MOSFET GUID.
            OperationalResult added = null;
            int maker = 0, package = 0;
            Guid dual = Guid.Empty, dualP = Guid.Empty, singleP = Guid.Empty;
            library.AddManufacturer("Maker", null, null, ref added, ref maker);
            library.AddPackage("SO8", 0, 0, 30m, 1.75m, 5m, 6m, null, 8, null, null, -40, 125, ref added, ref package);
            // A failed add shows the library's message as the assertion text.
            Assert.True(library.AddMosfet(maker, package, "DUAL-30V", null, "dual N-channel 30 V", true, 2, 30, 5m, 10m, 0.0135m, 0.009m,
                300m, 3m, 2m, 5.6m, 1.6m, 2.4m, 2.7m, 1.6m, 1.3m, 260m, 8m, 40m, 3000, 20000, 1.5m, ref added, ref dual), added.Message);
            Assert.True(library.AddMosfet(maker, package, "DUAL-30V-P", null, "dual P-channel 30 V", false, 2, 30, 5m, 10m, 0.0135m, 0.009m,
                300m, 3m, 2m, 5.6m, 1.6m, 2.4m, 2.7m, 1.6m, 1.3m, 260m, 8m, 40m, 3000, 20000, 1.5m, ref added, ref dualP), added.Message);
            Assert.True(library.AddMosfet(maker, package, "P-30V", null, "P-channel 30 V", false, 1, 30, 1m, 10m, 0.0135m, 0.009m,
                50m, 3m, 2m, 5.6m, 1.6m, 2.4m, 2.7m, 1.6m, 1.3m, 260m, 8m, 40m, 3000, 20000, 1.5m, ref added, ref singleP), added.Message);
            try
            {
                ValidationResult result = engine.ValidatePartChangeRequest(output.DesignId, position, dual);

                // The expected texts are matched exactly as the engine writes them, spelling
                // included.
                Assert.Contains("This Multi-Channel MOSFET will not meet the current requirementsfor this design.", result.MessageText);
                Assert.Contains("This Multi-Channel MOSFET will have a Junction Temparture of = ", result.MessageText);
                result = engine.ValidatePartChangeRequest(output.DesignId, position, dualP);
                Assert.Contains("will not meet the current requirements", result.MessageText);
                // The P-type parts fail the current check and are refused outright for their type.
                Assert.Equal(ValidationResult.DialogType.DontAllowChange, result.Type);
                result = engine.ValidatePartChangeRequest(output.DesignId, position, singleP);
                Assert.Contains("will not meet the current requirements", result.MessageText);
                Assert.Equal(ValidationResult.DialogType.DontAllowChange, result.Type);
            }
            finally
            {
                // The three parts are deleted even when an assertion fails, so later tests do not
                // see them in the library.
                foreach (Guid part in new[] { dual, dualP, singleP })
                    new MosFETViewTableAdapter().DeleteMosfet(library, part, ref added);
            }
        }

        [Fact]
        public void LoadDesignObjectFromDatabaseKeepsFailingForADesignThatCannotBeRebuilt()
        {
            int designID = NewDesign();
            // The saved design loses its inductor row: its calculations fail when it is loaded.
            new DesignElementsTableAdapter().Delete(designID, Load(designID).GetPartPositionByRole(0, ElementRoles.Inductor));
            // The cached object from that earlier load is dropped, so the next load has to rebuild
            // from the damaged rows.
            System.Web.HttpRuntime.Cache.Remove("DesignObject" + designID);
            ControllerTypes type;
            Design design;
            try
            {
                OperationResult first = engine.LoadDesignObjectFromDatabase(designID, out type, out design);
                // A second load must fail the same way, so a failed rebuild is not left behind as
                // a usable design.
                OperationResult again = engine.LoadDesignObjectFromDatabase(designID, out type, out design);

                Assert.False(first.Success);
                Assert.Contains("no inductor has been chosen", first.UserMessage);
                Assert.False(again.Success, again.UserMessage);
                Assert.Contains("no inductor has been chosen", again.UserMessage);
            }
            finally
            {
                // The runtime cache is shared by the whole process, so the entry for this broken
                // design is removed even when an assertion fails.
                System.Web.HttpRuntime.Cache.Remove("DesignObject" + designID);
            }
        }
    }
}
