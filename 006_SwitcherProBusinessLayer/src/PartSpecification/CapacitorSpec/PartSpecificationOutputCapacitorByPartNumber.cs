using System;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec
{
    /// <summary>
    /// This Part Number to Choose Sets the default parameters by part number
    /// </summary>
    public class PartSpecificationOutputCapacitorByPartNumber : IPartSpecificationCapacitor
    {
        // This sets a value on this local class which is called by the PartSpecification during design load
        // from PartNumberOfSpecifiedCapOnOutput_Bulk
        public string PartToChoose;

        // Set By PartSpecification
        public int Quantity = 1;

        /// <summary>
        /// Implementation of IPartSpecificationForOutputCapacitor that selects
        /// a capacitor based on PartNumber selection hardcoded in the design.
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
                        Design.Controller _Controller,
                        int targetNumOutCaps,
                        Design.DesignInput inputs,
                        Design.DesignCalculations designCalc,
                        Design.ElementChannels elChannels,
                        int ChannelNum,
                        Design.ElementRoles theRole)
        {
            // elementSpec stays null on every failure path.
            elementSpec = null;

            // PartToChoose must be set before the call. A missing part number throws instead of
            // returning a failed result.
            if (String.IsNullOrEmpty(this.PartToChoose))
            {
                throw new Exception("You've chosen to use the Capacitor Selection behavior By Part Number," +
                                "but have not set the PartToChoose parameter prior to calling the method CalculateSpecForOutputCapacitortor");
            }

            // Unlike the general spec, this one uses theRole rather than always CapacitorOutBulk.
            // targetNumOutCaps is ignored and Quantity is used.
            Socket driverSocket = elChannels.getSocket(ChannelNum, theRole);
            if (driverSocket != null)
            {
                driverSocket.Target.PartNumberToChoose = this.PartToChoose;
                // QtyMax comes from Quantity, which defaults to 1 when it is not set.
                driverSocket.Target.QtyMax = this.Quantity;
                elementSpec = driverSocket.Target;
                return new OperationResult(true, String.Format("Part {0} has been specified for capacitor selection", this.PartToChoose));
            }
            else
            {
                // A null socket gives a failed result, not an exception.
                return new OperationResult(false, String.Format("Socket for role {0} is null in the design.", theRole));
            }
        }
    }
}
