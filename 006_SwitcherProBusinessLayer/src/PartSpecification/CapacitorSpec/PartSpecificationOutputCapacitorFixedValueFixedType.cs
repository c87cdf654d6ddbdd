using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;


namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec
{
    /// <summary>
    /// Specifies output capacitors, where the the value and type of cap are fixed.  Used in cases such as TPS54110, where the current IC
    /// only accepts a certain type and value of output capacitance.
    /// </summary>
    public class PartSpecificationOutputCapacitorFixedValueFixedType : IPartSpecificationCapacitor
    {
        /// <summary>
        /// The fixed minumum value of capacitance for the output cap
        /// </summary>
        public double FixedValue;
        
        /// <summary>
        /// the fixed ElementType for this output cap
        /// </summary>
        public ElementTypes FixedCapType;

        /// <summary>
        /// The total number of output capactiors required
        /// </summary>
        public int FixedQty;

        /// <summary>
        /// Returns the spec for the output capacitor, and sets the target value of the output cap on the channel.
        /// </summary>
        /// <param name="elementSpec"></param>
        /// <param name="_Controller"></param>
        /// <param name="targetNumOutCaps"></param>
        /// <param name="inputs"></param>
        /// <param name="designCalc"></param>
        /// <param name="elChannels"></param>
        /// <param name="ChannelNum"></param>
        /// <param name="theRole"></param>
        /// <returns></returns>
        public OperationResult CalculateSpecForOutputCapacitor(out ElementSpecification elementSpec,
            Controller _Controller,
            int targetNumOutCaps,
            DesignInput inputs,
            DesignCalculations designCalc,
            ElementChannels elChannels,
            int ChannelNum,
            ElementRoles theRole)
        {
            //Common sense check on output cap acceptable range
            Socket theOutCap = elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
            // Min and max equal: the output cap value is fixed at FixedValue.
            theOutCap.Target.ValueMax = FixedValue;
            theOutCap.Target.ValueMin = FixedValue;
            theOutCap.Target.TargetType = FixedCapType;
            // QtyMax caps the count at FixedQty, while the RMS split below uses targetNumOutCaps;
            // the two can differ.
            theOutCap.Target.QtyMax = FixedQty;

            theOutCap.Target.ResistanceMax = 0.5;
            // ESR anywhere from 1 mΩ to 0.5 Ω is accepted so the fixed type is not rejected over
            // ESR.
            theOutCap.Target.ResistanceMin = 0.001; //Just so we're not too bogged down with matching capacitor ESR

            // The worse of the two input-voltage cases is shared among the caps; targetNumOutCaps
            // of 0 makes this infinite.
            theOutCap.Target.CurrentRmsMax = DesignCalculations.GetLarger(theOutCap.ActualCalulatedWithVinMax.RMSCurrent, theOutCap.ActualCalulatedWithVinMin.RMSCurrent) / targetNumOutCaps;

            elementSpec = theOutCap.Target;
           
             // The voltage and RMS current in the message are read back from the socket, so they
             // show the values set above.
             string generatedMessage = OutputCapSelectionUtilities.GetCapacitorSelectionUserMessage(theOutCap.Target.ValueMin, //the min value
                elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.VoltageMax, //the min voltage rating
                elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.CurrentRmsMax,//the target RMS current
                targetNumOutCaps, //the total number of output capacitors expected
                theOutCap.Target.ResistanceMax, //The max ESR  yes, ESR is resistance!!
                theOutCap.Target.TargetType);

             return new OperationResult(true,generatedMessage);
            
        }

    }
}
