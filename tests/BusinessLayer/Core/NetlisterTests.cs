/*
 * Checks the netlist files built for saved designs. Each netlist test saves a design in the shared
 * test database and writes a throwaway model library in the temp folder, whose files hold only an
 * empty subcircuit with its pin list. It then points the static Model.ModelLibraryPath at that
 * library and reads the written files for expected lines. Because that path is static, each test
 * sets it before building. The last test checks the control statement file alone, under a culture
 * with a decimal comma.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using MelviDor.ModelLibrary;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.Netlister;
using SwitcherPro.Tests.DataSets;
using SwitcherPro.Tests.PartsLibrary;
using Xunit;

namespace SwitcherPro.Tests.BusinessLayer.Core
{
    /// <summary>
    /// The PSpice netlist of a saved design: Netlister reads the controller's template from the
    /// shipped NetlistTemplates folder and the models from the model library.
    /// </summary>
    [Collection("PartsLibrary")]
    public class NetlisterTests
    {
        /// <summary>
        /// NewDesign needs both the design database and the parts library files to look up a
        /// controller and save a design; each Ensure does its work once per run.
        /// </summary>
        public NetlisterTests()
        {
            DesignDatabase.Ensure();
            PartsLibraryFiles.Ensure();
        }

        [Fact]
        public void BuildNetlistFilesWritesTheDesignsPartsIntoTheTemplate()
        {
            DesignInputNullable spec = DesignEngineTests.Spec(8, 14, 3.3, 4);
            // The user's soft start, 4 ms (in microseconds), sets the simulated time.
            spec.SoftStartTime = 4000;
            int designID = DesignDatabase.NewDesign("TPS54620", spec);
            // A model library holding the controller's transient model only.
            string library = Path.Combine(Path.GetTempPath(), "models-" + Path.GetRandomFileName());
            // The folder name has to equal what the adapter puts for $(Simulator), and the file
            // name what $(PartNumber)_$(ModelType) becomes, or the path built from the pattern
            // points elsewhere.
            Directory.CreateDirectory(Path.Combine(library, "PSPICE"));
            // Only the pin list matters here: its last pin, GND, is written as node 0 in the
            // controller's line asserted below.
            File.WriteAllText(Path.Combine(library, "PSPICE", "TPS54620_TRANS.lib"), ".SUBCKT TPS54620_TRANS VIN SW VOUT BOOT FB COMP SS EN RT GND\n.ENDS\n");
            Model.ModelLibraryPath = Path.Combine(library, "$(Simulator)", "$(PartNumber)_$(ModelType).lib");
            string templates = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NetlistTemplates");
            Assert.True(SwitcherPro.Netlister.Netlister.IsNetlistable("TPS54620", templates));

            bool isMissingAnyModel = false;
            // BuildNetlistFiles returns the paths of the files it wrote, which the asserts below
            // pick out by their endings.
            string[] files = new SwitcherPro.Netlister.Netlister(new PspiceNetlistAdapter(), templates).BuildNetlistFiles(designID, ref isMissingAnyModel);

            Assert.False(isMissingAnyModel);
            Assert.Contains(files, f => f.EndsWith("TPS54620.lib"));
            string netlist = File.ReadAllText(files.Single(f => f.EndsWith("_Netlist.cir")));
            Assert.Contains("X_U1 VIN SW VOUT BOOT FB COMP SS EN RT 0 TPS54620_TRANS", netlist);
            Assert.Contains("X_L1 VOUT SW DCRIND_L1 PARAMS: L=4.7E-06", netlist);
            Assert.Contains("X_C3 VOUT 0 MULTICAP_C3 PARAMS: C=", netlist);
            Assert.Contains(".subckt MULTICAP_C3 MINUS PLUS", netlist);
            // The load resistor follows from the spec: 3.3 V at 4 A gives 3.3 / 4 = 0.825 ohm.
            Assert.Contains("R_Load VOUT 0 0.825", netlist);
            // The netlist pulls in the control statements by a relative path, so both files have
            // to be written to one folder.
            Assert.Contains(".include ./TPS54620ControlStatements.cir", netlist);
            // The expected end time is the 4 ms soft start plus 0.5 ms, as in the last test, where
            // 2 gives 2.5m.
            Assert.Contains(".TRAN 0 4.500m 0 20n", File.ReadAllText(files.Single(f => f.EndsWith("ControlStatements.cir"))));
            Assert.DoesNotContain("X_C1 ", netlist);
        }

        [Fact]
        public void BuildNetlistFilesTakesOnePartInBothMosfetSockets()
        {
            // TPS40170, 10..14 V to 3.3 V at 6 A: the designer puts one MOSFET part in Q1 and Q2.
            int designID = DesignDatabase.NewDesign("TPS40170", DesignEngineTests.Spec(10, 14, 3.3, 6));
            // The design is read back to learn which MOSFET part the engine picked, since the
            // model file below has to be named after it.
            DesignEngine engine = new DesignEngine();
            SwitcherPro.BusinessLayer.Enumerations.ControllerTypes type;
            Design design;
            Assert.True(engine.LoadDesignObjectFromDatabase(designID, out type, out design).Success);
            string fet = design.Channels.getSocketComponent(0, ElementRoles.MosFETHighSide).PartNumber;
            Assert.Equal(fet, design.Channels.getSocketComponent(0, ElementRoles.MosFETLowSide).PartNumber);
            // A model library holding the transient models of the controller and of that MOSFET.
            string library = Path.Combine(Path.GetTempPath(), "models-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(library, "PSPICE"));
            File.WriteAllText(Path.Combine(library, "PSPICE", "TPS40170_TRANS.lib"), ".SUBCKT TPS40170_TRANS VIN SW VOUT BOOT FB COMP SS EN RT GND\n.ENDS\n");
            // The subcircuit name differs from the file name: the netlist calls the part by
            // FET_TRANS, the name inside the file.
            File.WriteAllText(Path.Combine(library, "PSPICE", fet + "_TRANS.lib"), ".SUBCKT FET_TRANS D G S\n.ENDS\n");
            Model.ModelLibraryPath = Path.Combine(library, "$(Simulator)", "$(PartNumber)_$(ModelType).lib");
            string templates = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NetlistTemplates");

            bool isMissingAnyModel = false;
            string[] files = new SwitcherPro.Netlister.Netlister(new PspiceNetlistAdapter(), templates).BuildNetlistFiles(designID, ref isMissingAnyModel);

            Assert.False(isMissingAnyModel);
            Assert.Contains(files, f => f.EndsWith(fet + ".lib"));
            string netlist = File.ReadAllText(files.Single(f => f.EndsWith("_Netlist.cir")));
            // Each socket gets its own wrapper subcircuit named after its reference, and both call
            // the same model: the high side between VIN and SW, the low side between SW and
            // ground.
            Assert.Contains("X_Q1 VIN GH SW MULTINMOS_Q1", netlist);
            Assert.Contains("XQ1_0 D G S FET_TRANS", netlist);
            Assert.Contains("X_Q2 SW GL 0 MULTINMOS_Q2", netlist);
            Assert.Contains("XQ2_0 D G S FET_TRANS", netlist);
        }

        [Fact]
        public void BuildControlStatementFileWritesTheEndTimeWithAPointUnderACommaCulture()
        {
            string file = Path.Combine(Path.GetTempPath(), "control-" + Path.GetRandomFileName());
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // This culture uses a comma as decimal separator, so an end time formatted with
                // the thread culture would come out as 2,5m.
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                new PspiceNetlistAdapter().BuildControlStatementFile(file, 2m);
            }
            finally
            {
                // Restoring in finally keeps the comma culture out of later tests on this thread,
                // even when the build throws.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Contains(".TRAN 0 2.5m 0 20n", File.ReadAllText(file));
        }
    }
}
