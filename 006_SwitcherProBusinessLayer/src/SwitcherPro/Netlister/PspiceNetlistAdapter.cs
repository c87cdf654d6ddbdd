/*
 * Adapts template netlist lines for PSpice. Simple converters fill one value marker in capacitor,
 * inductor and resistor lines. Multi-part capacitor, MOSFET and diode lines and DCR inductor lines
 * are rewritten to point at a subcircuit named subCktName + "_" + refDes, and the matching .subckt
 * text is added to a caller-owned dictionary under that same name. Subcircuit text comes from the
 * private templates, split on Environment.NewLine, with {refDes} and {qty} filled in. Separately,
 * BuildControlStatementFile writes analysis statements to their own file, and
 * AddModelFileToIncludeStatements keeps a de-duplicated .lib list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;
using MelviDor.ModelLibrary;

namespace SwitcherPro.Netlister
{
    public class PspiceNetlistAdapter : INetlistAdapter
    {

        /// <summary>
        /// Capacitor in series with its ESR; {C} and {R} are PSpice parameter expressions whose
        /// PARAMS defaults are overridden per instance.
        /// </summary>
        private string esrCapSubCktTemplate =
            ".subckt ESRCAP MINUS PLUS PARAMS: C=0 R=0 " + Environment.NewLine +
            "C0 PLUS NET6 {C} " + Environment.NewLine +
            "R0 NET6 MINUS {R} " + Environment.NewLine +
            ".ends ESRCAP";

        /// <summary>
        /// Three lines, indexed 0, 1 and 2 by the converter: the header, one body line repeated per
        /// part with {qty} running from 0 to quantity-1, and the footer. Body lines pass the outer
        /// C and R through to ESRCAP, so every part gets the same values.
        /// </summary>
        private string multiCapSubCktTemplate =
            ".subckt MULTICAP_{refDes} MINUS PLUS PARAMS: C=0 R=0 " + Environment.NewLine +
            "X{refDes}_{qty} PLUS MINUS ESRCAP PARAMS: C={C} R={R} " + Environment.NewLine +
            ".ends MULTICAP_{refDes}";

        /// <summary>
        /// Same three-line shape; {NMosFETModelName} becomes the library model's subcircuit name
        /// or, when no model exists, the part number.
        /// </summary>
        private string multiNMosFETSubCktTemplate =
            ".subckt MULTINMOS_{refDes} D G S " + Environment.NewLine +
            "X{refDes}_{qty} D G S {NMosFETModelName} " + Environment.NewLine +
            ".ends MULTINMOS_{refDes}";

        private string multiDiodeSubCktTemplate =
            ".subckt MULTIDIODE_{refDes} MINUS PLUS " + Environment.NewLine +
            "X{refDes}_{qty} PLUS MINUS {DiodeModelName} " + Environment.NewLine +
            ".ends MULTIDIODE_{refDes}";

        /// <summary>
        /// Four lines, indexed 0 to 3; the two body lines contain no {refDes}, so they are copied
        /// unchanged, putting L in series with its DCR.
        /// </summary>
        private string dcrInductorSubcktTemplate =
            ".subckt DCRIND_{refDes} MINUS PLUS PARAMS: L=0 R=0 " + Environment.NewLine +
            "L0 PLUS Net6 {L} " + Environment.NewLine +
            "R0 Net6 MINUS {R} " + Environment.NewLine +
            ".ends DCRIND_{refDes}";

        internal string EsrCapSubCktTemplate
        {
            get
            {
                return esrCapSubCktTemplate;
            }
        }

        internal string MultiCapSubCktTemplate
        {
            get
            {
                return multiCapSubCktTemplate;
            }
        }

        internal string MultiNMosFETSubCktTemplate
        {
            get
            {
                return multiNMosFETSubCktTemplate;
            }
        }

        public string MultiDiodeSubCktTemplate
        {
            get
            {
                    return multiDiodeSubCktTemplate;
            }
        }

        internal string DcrInductorSubcktTemplate
        {
            get
            {
                return dcrInductorSubcktTemplate;
            }
        }




        public virtual void BuildControlStatementFile(string filePath, decimal slowStartTime)
        {
            // StreamWriter(path) creates or overwrites the file, so each call replaces earlier
            // control statements.
            StreamWriter writer = new StreamWriter(filePath);
            writer.WriteLine("*************");
            writer.WriteLine(".OPTION ITL1=1500 ITL2=400 ITL4=400");
            // slowStartTime 2 gives ".TRAN 0 2.5m 0 20n": stop time half a millisecond past slow
            // start, with 20n as the maximum step; InvariantCulture keeps the decimal separator a
            // dot.
            writer.WriteLine(String.Format(CultureInfo.InvariantCulture, ".TRAN 0 {0}m 0 20n", slowStartTime + 0.5m));
            writer.WriteLine(".PROBE V(*)");
            writer.Flush();
            writer.Close();

        }

        public string ConvertCapacitorNetListLine(string capacitorNetListLine, string capValue)
        {
            string capReplaceMarker = "C={capValue}";
            string convertedNetListLine = String.Empty;
            // The whole marker, including its "C=" text, is replaced by capValue; a line without
            // the marker yields an empty string, not the original line.
            if (capacitorNetListLine.IndexOf(capReplaceMarker) >= 0)
                convertedNetListLine = capacitorNetListLine.Replace(capReplaceMarker, capValue);
            return convertedNetListLine;
        }

        /// <summary>
        /// Same pattern as the capacitor converter with marker "L={indValue}", returning an empty
        /// string when the marker is absent.
        /// </summary>
        public string ConvertIndcutorNetListLine(string inductorNetListLine, string inductorValue)
        {
            string indReplaceMarker = "L={indValue}";
            string convertedNetListLine = string.Empty;
            if (inductorNetListLine.IndexOf(indReplaceMarker) >= 0)
                convertedNetListLine = inductorNetListLine.Replace(indReplaceMarker, inductorValue);
            return convertedNetListLine;
        }

        /// <summary>
        /// Same pattern again with marker "R={resValue}".
        /// </summary>
        public string ConvertResistorNetListLine(string resistorNetListLine, string resistorValue)
        {
            string resReplaceMarker = "R={resValue}";
            string convertedNetListLine = string.Empty;
            if (resistorNetListLine.IndexOf(resReplaceMarker) >= 0)
                convertedNetListLine = resistorNetListLine.Replace(resReplaceMarker, resistorValue);
            return convertedNetListLine;
        }

        /// <summary>
        /// Example: subCktName "MULTICAP", refDes "C5", quantity 2 rewrites the line to name
        /// MULTICAP_C5 and adds a definition holding instances XC5_0 and XC5_1. Converting the same
        /// refDes twice into one dictionary throws, because Dictionary.Add rejects duplicate keys.
        /// </summary>
        public string ConvertESRMultiCapNetListLine(string capacitorNetListLine, string subCktName, string refDes, string capValue, string resValue, int quantity, ref Dictionary<string, string> subCircuitDefinitions)
        {
            StringBuilder convertedNetListLineSb = new StringBuilder(capacitorNetListLine);
            string newSubCktName = subCktName + "_" + refDes;

            // Replace the sub circuit
            convertedNetListLineSb = convertedNetListLineSb.Replace(subCktName, newSubCktName);

            // Replace the parameters
            convertedNetListLineSb = convertedNetListLineSb.Replace("C={capValue} R={capESRValue}", "PARAMS: C={capValue} R={capESRValue}");
            // The PARAMS: insertion above must run before these replacements, because it matches
            // on the placeholder text they remove; the value strings are inserted verbatim.
            convertedNetListLineSb = convertedNetListLineSb.Replace("{capValue}", capValue);
            convertedNetListLineSb = convertedNetListLineSb.Replace("{capESRValue}", resValue);


            // RemoveEmptyEntries drops blank lines, so the fixed indexes refer to header, body and
            // footer.
            string[] subCircuitMultiCapTemplateSplit = multiCapSubCktTemplate.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // StringBuilder.Replace after AppendLine acts on all text so far, which at that point
            // is only the header line.
            StringBuilder multiCapSubCktSb = new StringBuilder();
            // Start of the sub-circuit
            multiCapSubCktSb.AppendLine(subCircuitMultiCapTemplateSplit[0]).Replace("{refDes}", refDes);
            // Sub Circuit body
            for (int i = 0; i < quantity; i++)
            {
                // A quantity of zero or less leaves only the header and footer.
                multiCapSubCktSb.AppendLine(subCircuitMultiCapTemplateSplit[1].Replace("{refDes}", refDes).Replace("{qty}", i.ToString()));
            }
            // End of the sub-circuit
            multiCapSubCktSb.Append(subCircuitMultiCapTemplateSplit[2].Replace("{refDes}", refDes));

            // The definition's key is the same name written into the returned line. The shared
            // ESRCAP definition is added only once, under the key "ESRCap", and is reused by every
            // multi-cap subcircuit in the dictionary.
            subCircuitDefinitions.Add(newSubCktName, multiCapSubCktSb.ToString());

            // Add esrcap sub circuit too //
            if (!subCircuitDefinitions.ContainsKey("ESRCap"))
                subCircuitDefinitions.Add("ESRCap", esrCapSubCktTemplate);

            return convertedNetListLineSb.ToString();

        }


        /// <summary>
        /// MOSFET version of the multi-part pattern; with no parameters, only the subcircuit name
        /// in the line changes.
        /// </summary>
        public string ConvertMultiMosFETNetlistLine(string multiNMosFETNetListLine, string subCktName, string refDes, int quantity, string NMosfetPartNumber, ref Dictionary<string, string> subCircuitDefinitions)
        {
            StringBuilder convertedNetListLineSb = new StringBuilder(multiNMosFETNetListLine);
            string newSubCktName = string.Format("{0}_{1}", subCktName, refDes);

            // Replace the sub circuit
            convertedNetListLineSb = convertedNetListLineSb.Replace(subCktName, newSubCktName);
            
            string[] subCircuitMultiNMosFETSubSplit = multiNMosFETSubCktTemplate.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            StringBuilder multiMosfetSubCktSb = new StringBuilder();

            multiMosfetSubCktSb.AppendLine(subCircuitMultiNMosFETSubSplit[0]).Replace("{refDes}", refDes);

            for (int i = 0; i < quantity; i++)
            {
                string convertedDiodeModelFile = subCircuitMultiNMosFETSubSplit[1].Replace("{refDes}", refDes).Replace("{qty}", i.ToString());

                // Lines starting with '*' are PSpice comments, so the note after each instance
                // only records whether a library model was found; without one, the part number
                // itself becomes the instance's subcircuit name.
                if (!Model.Exists(NMosfetPartNumber, Model.SimulatorType.PSPICE, Model.ModelType.Transient))
                {
                    convertedDiodeModelFile = convertedDiodeModelFile.Replace("{NMosFETModelName}", NMosfetPartNumber);
                    multiMosfetSubCktSb.AppendLine(convertedDiodeModelFile);
                    multiMosfetSubCktSb.AppendLine(string.Format("****** Model file not available for {0}", NMosfetPartNumber));
                }
                else
                {
                    // With a model, the instance refers to the model's SubCircuitName, which the
                    // note says is supplied by the include files.
                    convertedDiodeModelFile = convertedDiodeModelFile.Replace("{NMosFETModelName}", Model.GetModel(NMosfetPartNumber, Model.SimulatorType.PSPICE, Model.ModelType.Transient).SubCircuitName);
                    multiMosfetSubCktSb.AppendLine(convertedDiodeModelFile);
                    multiMosfetSubCktSb.AppendLine(string.Format("****** Model file for {0} can be found in the include files", NMosfetPartNumber));
                }
            }


            // End of sub circuit //
            multiMosfetSubCktSb.Append(subCircuitMultiNMosFETSubSplit[2].Replace("{refDes}", refDes));

            // As in the capacitor converter, a refDes already present in the dictionary makes Add
            // throw.
            subCircuitDefinitions.Add(newSubCktName, multiMosfetSubCktSb.ToString());

            return convertedNetListLineSb.ToString();
        }





        /// <summary>
        /// The line gains a PARAMS: list with inductance and DCR, and a four-line DCRIND_{refDes}
        /// subcircuit is registered under subCktName + "_" + refDes.
        /// </summary>
        public string ConvertDCRInductorNetListLine(string inductorNetListLine, string subCktName, string refDes, string inductorValue, string resValue, ref Dictionary<string, string> subCircuitDefinitions)
        {
            StringBuilder convertedNetListLineSb = new StringBuilder(inductorNetListLine);
            string newSubCktName = string.Format("{0}_{1}", subCktName, refDes);

            // Replace the sub circuit
            convertedNetListLineSb = convertedNetListLineSb.Replace(subCktName, newSubCktName);
            // Replace the parameters
            convertedNetListLineSb = convertedNetListLineSb.Replace("L={indValue} R={indDCRValue}", "PARAMS: L={indValue} R={indDCRValue}");
            convertedNetListLineSb = convertedNetListLineSb.Replace("{indValue}", inductorValue).Replace("{indDCRValue}", resValue);
            
            // Indexes 0 to 3 below rely on the template keeping exactly four non-empty lines.
            string[] subCircuitDCRInductorTemplateSplit = DcrInductorSubcktTemplate.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder inductorSubCktSb = new StringBuilder();

            // Start of the sub-circuit
            inductorSubCktSb.AppendLine(subCircuitDCRInductorTemplateSplit[0]).Replace("{refDes}", refDes);
            // Sub Circuit body
            inductorSubCktSb.AppendLine(subCircuitDCRInductorTemplateSplit[1]);
            inductorSubCktSb.AppendLine(subCircuitDCRInductorTemplateSplit[2]);

            // End of the sub-circuit
            inductorSubCktSb.Append(subCircuitDCRInductorTemplateSplit[3].Replace("{refDes}", refDes));

            subCircuitDefinitions.Add(newSubCktName, inductorSubCktSb.ToString());
            return convertedNetListLineSb.ToString();
        }

        /// <summary>
        /// Same flow as the MOSFET converter, with {DiodeModelName} filled from the model library
        /// or from the part number.
        /// </summary>
        public string ConvertMultiDiodeNetlistLine(string multiDiodeNetListLine, string subCktName, string refDes, int quantity, string DiodePartNumber, ref Dictionary<string, string> subCircuitDefinitions)
        {
            StringBuilder convertedNetListLineSb = new StringBuilder(multiDiodeNetListLine);
            string newSubCktName = subCktName + "_" + refDes;

            // Replace the sub circuit
            convertedNetListLineSb = convertedNetListLineSb.Replace(subCktName, newSubCktName); 

            string[] subCircuitMultiDiodeTemplateSplit = MultiDiodeSubCktTemplate.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);


            StringBuilder multiDiodeSubCktSb = new StringBuilder();

            multiDiodeSubCktSb.AppendLine(subCircuitMultiDiodeTemplateSplit[0]).Replace("{refDes}", refDes);
            // Sub Circuit body
            for (int i = 0; i < quantity; i++)
            {
                string convertedDiodeModelFile = subCircuitMultiDiodeTemplateSplit[1].Replace("{refDes}", refDes).Replace("{qty}", i.ToString());

                // Add the actual diode model files //
                // DiodeModelName now save only as subcircuit name. As they also added to the lib file list. //

                if (!Model.Exists(DiodePartNumber, Model.SimulatorType.PSPICE, Model.ModelType.Transient))
                {
                    convertedDiodeModelFile = convertedDiodeModelFile.Replace("{DiodeModelName}", DiodePartNumber);
                    
                    multiDiodeSubCktSb.AppendLine(convertedDiodeModelFile);
                    multiDiodeSubCktSb.AppendLine(string.Format("****** Model file not available for {0}", DiodePartNumber));
                }
                else
                {
                    convertedDiodeModelFile = convertedDiodeModelFile.Replace("{DiodeModelName}", Model.GetModel(DiodePartNumber, Model.SimulatorType.PSPICE, Model.ModelType.Transient).SubCircuitName);
                    multiDiodeSubCktSb.AppendLine(convertedDiodeModelFile);
                    multiDiodeSubCktSb.AppendLine(string.Format("****** Model file for {0} can be found in the include files", DiodePartNumber));
                }

            }

            // End of the sub-circuit
            multiDiodeSubCktSb.Append(subCircuitMultiDiodeTemplateSplit[2].Replace("{refDes}", refDes));

            subCircuitDefinitions.Add(newSubCktName, multiDiodeSubCktSb.ToString());

            return convertedNetListLineSb.ToString();
        }


        /// <summary>
        /// Both lookups fix the simulator to PSpice; only the model type varies.
        /// </summary>
        public bool ModelExists(string partNumber, Model.ModelType modelType)
        {
            return Model.Exists(partNumber, Model.SimulatorType.PSPICE, modelType);
        }

        public Model GetModel(string partNumber, Model.ModelType modelType)
        {
            return Model.GetModel(partNumber, Model.SimulatorType.PSPICE, modelType);
        }

        public void AddModelFileToIncludeStatements(string modelFileName, ref List<string> modelLibraryIncludeStatements)
        {
            // "part.lib" becomes ".lib ./part.lib"; the exact-string Contains check keeps each
            // include once, in first-seen order.
            string switchModelIncludeStatement = string.Format("{0}{1}", ".lib ./",modelFileName );
            if (!modelLibraryIncludeStatements.Contains(switchModelIncludeStatement))
                modelLibraryIncludeStatements.Add(switchModelIncludeStatement);
        }
    }
}
