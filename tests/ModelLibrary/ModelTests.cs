/*
 * Checks how Model finds a model file. The test writes one library file into a new temporary
 * folder and points ModelLibraryPath at a pattern with simulator, part-number and model-type
 * placeholders. The resolved path and the .subckt name are then expected to match that file, a
 * part with no file is expected to throw, and a simulator with no file is expected to report
 * absence.
 */
using System.IO;
using MelviDor.ModelLibrary;
using MelviDor.ModelLibrary.Exceptions;
using Xunit;

namespace SwitcherPro.Tests.ModelLibrary
{
    public class ModelTests
    {
        [Fact]
        public void FindsTheModelFileFromThePatternAndReadsItsSubCircuit()
        {
            string folder = Path.Combine(Path.GetTempPath(), "models-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "PSPICE"));
            File.WriteAllText(Path.Combine(folder, "PSPICE", "TPS54620_AVG.lib"),
                "* average model\n.subckt TPS54620_AVG VIN VOUT GND\n.ends\n");
            // With this pattern, the PSPICE simulator, the tested part and the Average model type
            // must expand to PSPICE/<part>_AVG.lib, as the path assertion expects.
            Model.ModelLibraryPath = Path.Combine(folder, "$(Simulator)", "$(PartNumber)_$(ModelType).lib");

            Model model = Model.GetModel("TPS54620", Model.SimulatorType.PSPICE, Model.ModelType.Average);

            Assert.Equal(Path.Combine(folder, "PSPICE", "TPS54620_AVG.lib"), model.LibraryFilePath);
            Assert.Equal("TPS54620_AVG", model.SubCircuitName);
            Assert.Single(Model.GetModels("TPS54620"));
            Assert.Throws<ModelNotFoundException>(() => Model.GetModel("TPS40170", Model.SimulatorType.PSPICE, Model.ModelType.Average));
            Assert.False(Model.Exists("TPS54620", Model.SimulatorType.TINA, Model.ModelType.Average));
        }
    }
}
