using System.Collections.Generic;
using MelviDor.ModelLibrary;

namespace SwitcherPro.Netlister
{
    /// <summary>
    /// Interface for Netlist adapter logic
    /// </summary>
    public interface INetlistAdapter
    {
        /// <summary>
        /// Builds the control statement file.
        /// </summary>
        /// <param name="filePath">Path to the file where we should write the control statement(s)</param>
        /// <param name="softStartTime">The soft start time.</param>
        void BuildControlStatementFile(string filePath, decimal softStartTime);

        /// <summary> 
        /// Converting given capacitor netlist line to as required
        /// </summary>
        /// <param name="capacitorNetListLine">Original cap netlist line</param>
        /// <param name="capValue">Capacitors value</param>
        /// <returns></returns>
        string ConvertCapacitorNetListLine(string capacitorNetListLine, string capValue);

        /// <summary>
        /// Converting given inductor netlist line to as required
        /// </summary>
        /// <param name="inductorNetListLine">Original inductor netlist line</param>
        /// <param name="inductorValue"> Inductors value </param>
        /// <returns></returns>
        string ConvertIndcutorNetListLine(string inductorNetListLine, string inductorValue);

        /// <summary>
        /// Converting given resistor netlist line to as required
        /// </summary>
        /// <param name="resistorNetListLine">Original resistor netlist line</param>
        /// <param name="resistorValue">Resistors value</param>
        /// <returns></returns>
        string ConvertResistorNetListLine(string resistorNetListLine, string resistorValue);

        /// <summary>
        /// Converts single inductor netlist line to netlist sub circuit format
        /// </summary>
        /// <param name="inductorNetListLine">The inductor net list line.</param>
        /// <param name="subCktName">Name of the sub CKT.</param>
        /// <param name="refDes">The ref DES.</param>
        /// <param name="indvalue">The indvalue.</param>
        /// <param name="resValue">The res value.</param>
        /// <param name="subCircuitDefinitions">The sub circuit definitions.</param>
        /// <returns></returns>
        string ConvertDCRInductorNetListLine(string inductorNetListLine, string subCktName, string refDes, string indvalue,
                                             string resValue, ref Dictionary<string, string> subCircuitDefinitions);

        /// <summary>
        /// Converts single capacitor netlist line to netlist sub circuit format
        /// </summary>
        /// <param name="capacitorNetListLine">Original cap netlist line.</param>
        /// <param name="subCktName">Name of the sub CKT.</param>
        /// <param name="refDes">Capacitors reference designaror</param>
        /// <param name="capValue">Capacitors value.</param>
        /// <param name="resValue">Capacitors ESR value</param>
        /// <param name="quantity">The quantity.</param>
        /// <param name="subCircuitDefinitions">The sub circuit definitions.</param>
        /// <returns></returns>
        string ConvertESRMultiCapNetListLine(string capacitorNetListLine, string subCktName, string refDes, string capValue,
                                             string resValue, int quantity, ref Dictionary<string, string> subCircuitDefinitions);

        /// <summary>
        /// Converting given Multi MosFET netlist lines to one mosfet netlist line 
        /// </summary>
        /// <param name="multiNMosFETNetListLine">The multi Bathtub MosFET net list line.</param>
        /// <param name="subCktName">Name of the sub CKT.</param>
        /// <param name="refDes">MosFET ref DES</param>
        /// <param name="quantity">The quantity of MosFET parts to parallel.</param>
        /// <param name="NMosfetPartNumber">The N mosfet part number.</param>
        /// <param name="subCircuitDefinitions">The sub circuit definitions.</param>
        /// <returns></returns>
        string ConvertMultiMosFETNetlistLine(string multiNMosFETNetListLine, string subCktName, string refDes, int quantity,
                                             string NMosfetPartNumber, ref Dictionary<string, string> subCircuitDefinitions);

        /// <summary>
        /// Converting given Multi Diode netlist lines to one diode netlist line 
        /// </summary>
        /// <param name="multiDiodeNetListLine">The multi diode net list line.</param>
        /// <param name="subCktName">Name of the sub CKT.</param>
        /// <param name="refDes">Diode ref DES</param>
        /// <param name="quantity">The quantity of diodes to put in parallel.</param>
        /// <param name="DiodePartNumber">The diode part number.</param>
        /// <param name="subCircuitDefinitions">The sub circuit definitions.</param>
        /// <returns></returns>
        string ConvertMultiDiodeNetlistLine(string multiDiodeNetListLine, string subCktName, string refDes, int quantity,
                                            string DiodePartNumber, ref Dictionary<string, string> subCircuitDefinitions);

        /// <summary>
        /// Checks/verifies to see if model already loaded into adapter's model list
        /// </summary>
        /// <param name="partNumber"></param>
        /// <param name="modelType"></param>
        /// <returns></returns>
        bool ModelExists(string partNumber, Model.ModelType modelType);

        /// <summary>
        /// Gets associated model for given part number
        /// </summary>
        /// <param name="partNumber"></param>
        /// <param name="modelType"></param>
        /// <returns></returns>
        Model GetModel(string partNumber, Model.ModelType modelType);

        /// <summary>
        /// Append model file name to netlister include statements
        /// </summary>
        /// <param name="modelFileName">Model file name (spice or exr)</param>
        /// <param name="modelLibraryIncludeStatements">List with available model files</param>
        void AddModelFileToIncludeStatements(string modelFileName, ref List<string> modelLibraryIncludeStatements);
    }

}
