using System.Globalization;


using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;

using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;


namespace SwitcherPro.BusinessLayer.SwiftParts
{
    public class DesignTPS5435x : DesignTPS54350
    {
        public DesignTPS5435x()
            : base()
        {
            // The bottom divider default is left null, and no divider resistors are chosen here.
            ResistorDividerTopValueDefault = 3.6E+06;
            ResistorDividerBotValueDefault = null;

            // Replaces the inherited output capacitor specification and gives it the default top
            // divider value. The cast below therefore always succeeds.
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorFixedCompTPS5435x();
            ((PartSpecificationOutputCapacitorFixedCompTPS5435x)PartSpecificationCapacitorOutputBulk).TopDividerDefaultValue = (double)ResistorDividerTopValueDefault;

            //	load the appropriate schematic file
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter tblSchematics = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // Passed by ref so the lookup can fill in the schematic ID for the base part.
            int? SchematicID = 0;
            tblSchematics.GetDataByBasePartReference("TPS5435x", ref SchematicID);

            // Casting the nullable ID throws if the lookup left it null. The schematic must be
            // resolved before its XAML file is loaded.
            this._SchematicID = (int)SchematicID;

            LoadSchematicXamlFile();
        }

        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {   //	for fixed output no ext compensation components needed.
            // Reports success without calculating anything, so the selection step after it still
            // runs.
            return new OperationResult(true, "\nFixed Output, No External Compensation Needed.");
        }
        protected override OperationResult SelectCompensationComponents(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            //	blow out any comp components that are currently there
            Element emptyCapacitor = new Capacitor();
            // One empty capacitor and one empty resistor are shared across all compensation roles
            // cleared below.
            emptyCapacitor.PopulateFromElementID(EmptyElementGUIDs.EmptyCapacitor);
            Element emptyResistor = new Resistor();
            emptyResistor.PopulateFromElementID(EmptyElementGUIDs.EmptyResistor);

            // Clears every divider and compensation slot, so parts left from an earlier design do
            // not stay on a fixed-output design.
            UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompTopDivider, emptyResistor);
            UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompBotDivider, emptyResistor);
            UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompR3, emptyResistor);
            UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompR5, emptyResistor);
            UpdateElementByRole(ChannelNum, ElementRoles.CapacitorCompC6, emptyCapacitor);
            UpdateElementByRole(ChannelNum, ElementRoles.CapacitorCompC7, emptyCapacitor);
            UpdateElementByRole(ChannelNum, ElementRoles.CapacitorCompC8, emptyCapacitor);

            return new OperationResult(true, "Fixed Output No Compensation Components Needed.");
        }
        protected override OperationResult CalculateInductorSpecsForInductorSelection(DesignInput theInputSpec, int ChannelNum, DesignPreference thePrefs)
        {
            // K has to be at about the boundary between zones 1 and 2 in the calculator. where L and Inductance meet in the graph
            //  doesn't seem to be on any particular value for any outputs at 500kHz.
            //  for 1.5-8 and 10 Amp versions, we're calling out a specific inductor for that part, so it's expected to be a bit different
            //  but unknown at this stage.
            //  picked 0.3 and 0.2 for ceramic and electrolytic respectively because in the graph it looks like that's where the gap is. 
            if (theInputSpec.OutputCapacitorTypes == ElementTypes.CapCeramic)
            {
                // Ceramic output capacitors use a ripple factor of 0.30, and every other capacitor
                // type uses 0.20.
                Channels.getCalculation(ChannelNum).Kfactor = 0.30;
            }
            else
            {
                Channels.getCalculation(ChannelNum).Kfactor = 0.20;
            }


            // The K factor must be set before this call, because the base inductor calculation
            // reads it from the channel calculation.
            OperationResult retCalcInductorResults = base.CalculateInductorSpecsForInductorSelection(theInputSpec, ChannelNum, thePrefs);

            //	if something went wrong, bail now.
            if (!retCalcInductorResults.Success)
                return retCalcInductorResults;

            // only override it if it did already successfully calculate an inductor value


            //  get a socket to try to select by calc
            Socket theSocket = Channels.getSocket(ChannelNum, ElementRoles.Inductor);
            // Starts from the maximum target that the base calculation stored for the inductor
            // socket. At 6 V and above this value is written back unchanged, apart from the
            // message.
            double valueToSet = theSocket.Target.ValueMax;

            //  for the 1.5-8 and 1.2-10 Amp parts, the programs pick the inductor that gets the part calc'd close to the middle of a range.
            //  then the BOM tool is used to lookup the "manufacturer's" preferred inductors for each of these parts, which are actually derived from
            //  the data sheet graphs.

            //  1:1 here where vout = 6 and above.
            if (theInputSpec.GetChannel(ChannelNum).Vout >= 6)
            {   //  just use target without doing anything.
            }
            // 2x at 2V out and below
            else
                if (theInputSpec.GetChannel(ChannelNum).Vout <= 2)
                {
                    // At 2 V and below the inductor is always double the base target. For example,
                    // a 10 uH target becomes 20 uH before rounding to a standard value.
                    valueToSet *= 2.0;
                    valueToSet = DesignCalculations.FindStandardValueInductor(valueToSet, StandardValueOptions.FindClosest);
                }
                else
                {   // *2 at 2V, down to *1 at 6V.  anything at 6 and above is 1:1 value.

                    double scaler, vout;

                    // Straight line through (2, 2) and (6, 1): m = -0.25 and b = 2.5, so the
                    // scaler is 2.0 at 2 V, 1.5 at 4 V and 1.0 at 6 V.
                    double m = (1 - 2.0) / (6 - 2);    //  "slope" from vout of 2,  to vout = 6
                    double b = 1 - 6 * m;

                    vout = theInputSpec.GetChannel(ChannelNum).Vout;

                    scaler = m * vout + b;
                    valueToSet *= scaler;
                    // Rounds up to the next standard value, so the scaled result is never below
                    // the interpolated value. The 2 V-and-below branch rounds to the closest value
                    // instead.
                    valueToSet = DesignCalculations.FindStandardValueInductor(valueToSet, StandardValueOptions.FindLarger);
                }

            // Writes the adjusted maximum back into the socket target, so that selection uses it
            // in place of the base result.
            theSocket.Target.ValueMax = valueToSet;
            retCalcInductorResults.AddToUserMessage("Inductor Value Adjusted to = " + Formatter.ConvertToUserFriendlyValue(valueToSet.ToString(CultureInfo.InvariantCulture), ElementTypes.Inductor) + " to keep cap value smaller.");
            return retCalcInductorResults;
        }

        #region "chips with single, non-running comp table and verilog entity for design"

        public override OperationResult RetrieveDesignCompensationComponentsTable(int ChannelNum, ref DesignEngine.ComponentTable CompTable)
        {
            // Always returns an empty table, because this part has no compensation components to
            // list.
            CompTable.Rows.Clear();
            //  output argument - comp table.  if we need to expand this part to use the compensation components table, here's where it'd happen

            return new OperationResult(true, "Compensation Components Loaded.");
        }
        #endregion   //  chips with single, non-running comp table and verilog entity for design

    }
}
