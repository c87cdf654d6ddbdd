using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    public class DesignTPS54325 : DesignTPS54225
    {
        /// <summary>
        /// Single Constructor for the Design.
        /// </summary>
        public DesignTPS54325()
            : base()
        {
            // Replaces the output bulk cap spec set by the base constructor, so the order matters:
            // base() must run first.
            PartSpecificationCapacitorOutputBulk =
                new PartSpecificationOutputCapacitorByPartNumber();
            ((PartSpecificationOutputCapacitorByPartNumber)this.PartSpecificationCapacitorOutputBulk).PartToChoose = "C3216JB0J226M";
            ((PartSpecificationOutputCapacitorByPartNumber)this.PartSpecificationCapacitorOutputBulk).Quantity = 2;
        }
        /// <summary>
        /// This function returns the inductor target value as a function of what the 
        /// input output relationship for the design may be and how much current the 
        /// inductor will need to carry.
        /// </summary>
        protected override double CalculateInductorTargetValue(int channelNum, double currentToUse)
        {
            DesignInput theDesign = this._DesignSpecToUse;
            DesignInputChannel theChannel = theDesign.GetChannel(channelNum);
            // Default of 1.5 µH for Vout below 1.8 V. The currentToUse argument is not used in any
            // branch.
            double toreturn = 1.5 * Math.Pow(10, -6);
            // 1.8 V and 3.3 V both fall in the 2.2 µH band. Only Vout strictly above 3.3 V gets
            // 3.3 µH.
            if ((theChannel.Vout >= 1.8) && (theChannel.Vout <= 3.3))
            {
                toreturn = 2.2 * Math.Pow(10, -6);
            }
            else if ((theChannel.Vout > 3.3))
            {
                toreturn = 3.3 * Math.Pow(10, -6);
            }
            return toreturn;
        }
    }
}
