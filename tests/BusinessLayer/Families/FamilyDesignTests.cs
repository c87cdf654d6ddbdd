using System;
using System.Data;
using System.Linq;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.Tests.DataSets;
using SwitcherPro.Tests.PartsLibrary;
using SwitcherPro2008.DataSets.ElementDataSetTableAdapters;
using Xunit;

namespace SwitcherPro.Tests.BusinessLayer.Families
{
    /// <summary>
    /// One new design a controller family, through DesignEngine.CreateNewDesign as the program calls
    /// it, with a controller of the system parts library: the design is saved and, read back from
    /// the design database, none of its parts is stressed beyond its rating by the input.
    /// </summary>
    [Collection("PartsLibrary")]
    public class FamilyDesignTests
    {
        public FamilyDesignTests()
        {
            DesignDatabase.Ensure();
            PartsLibraryFiles.Ensure();
        }

        /// <summary>
        /// Designs the controller for the input and returns the stress table of the saved design.
        /// </summary>
        private static DataTable DesignAndReadStress(string controller, double vinMin, double vinMax, double vout, double ioutMax)
        {
            DesignInputNullable spec = new DesignInputNullable(1);
            spec.NumberOfPhases = 1;
            DesignInputChannelNullable channel = new DesignInputChannelNullable();
            channel.VinMin = vinMin;
            channel.VinMax = vinMax;
            channel.Vout = vout;
            channel.IoutMax = ioutMax;
            spec.SetChannel(0, channel);
            DesignPreference preference = null;
            DesignEngine engine = new DesignEngine();
            int folder = engine.GetUsersHomeFolder(DesignDatabase.DesktopUser);
            Guid controllerId = new ElementsTableAdapter().GetDataByPartNumber(controller)[0].GUID;

            DesignOutput output = engine.CreateNewDesign("Families " + controller, controllerId, ref folder,
                DesignDatabase.DesktopUser, ref spec, ref preference);
            Assert.True(output.DesignId > 0, output.AllMessagesWithPrimaryOnTop);

            DataTable stress;
            OperationResult result = new DesignEngine().GetStressInformation(output.DesignId, out stress);
            Assert.True(result.Success, result.UserMessage);
            string[] errors = stress.Rows.Cast<DataRow>().Select(r => r["Error Message"].ToString()).Where(e => e != "").ToArray();
            Assert.True(errors.Length == 0, string.Join("\n", errors));
            return stress;
        }

        private static string[] Devices(DataTable stress)
        {
            return stress.Rows.Cast<DataRow>().Select(r => r["Device"].ToString()).ToArray();
        }

        [Theory]
        [InlineData("TPS54331", 8.0, 14.0, 3.3, 2.0)]      // SWIFT converter (DesignSWIFT)
        [InlineData("TPS62231", 2.3, 5.5, 1.8, 0.4)]       // low-power converter (LoPwrDC, DesignTPS62230 family)
        [InlineData("TPS56121", 8.0, 14.0, 1.2, 10.0)]     // TPS56K
        public void NewDesignIsSavedWithPartsThatFitItsInput(string controller, double vinMin, double vinMax, double vout, double ioutMax)
        {
            DataTable stress = DesignAndReadStress(controller, vinMin, vinMax, vout, ioutMax);

            Assert.Contains(Devices(stress), d => d.Contains("(Output Inductor)"));
            Assert.Contains(Devices(stress), d => d.Contains("(Bulk Output Cap)"));
        }

        [Fact]
        public void Tps40kControllerDesignIsSavedWithExternalMosfetsThatFitItsInput()
        {
            DataTable stress = DesignAndReadStress("TPS40170", 10.0, 14.0, 3.3, 6.0);

            Assert.Contains(Devices(stress), d => d.Contains("(Power Switch)"));
            Assert.Contains(Devices(stress), d => d.Contains("(Sync. Rectifier)"));
        }
    }
}
