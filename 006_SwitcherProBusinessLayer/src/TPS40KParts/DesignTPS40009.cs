/*
 * Sets default design inputs for the TPS40009 part and replaces the inherited current-limit
 * resistor sizing. The resistor value is scaled from the worst-case high-side FET on-resistance
 * and the channel's maximum output current, snapped to a standard value, and written with a
 * wattage limit onto the channel's current-limit socket.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    public class DesignTPS40009 : DesignTPS40007Family
    {
        public DesignTPS40009(): base()
        {
            // Runs after base(), so these defaults replace any that the family constructor left in
            // _DesignSpecDefaults.
            this._DesignSpecDefaults = new DesignInput(1, SwitcherPro.BusinessLayer.Enumerations.DesignPriorities.Efficiency, SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapCeramic, false, true, false, true, 0.008, true, 25, 600000, SwitcherPro.BusinessLayer.Enumerations.ControllerApplicationTypes.Simple, 0);
            DesignInputChannel theChannel1 = new DesignInputChannel(1.2, 3, 3.6, 10, 0.1, 12, 0.024, 0.3, 10, 4, 10, 45, 0);
            this._DesignSpecDefaults.SetChannel(0, theChannel1);
        }

        protected override OperationResult CalculateResistorSpecForCurrentLimitResistor(int ChannelNum)
        {
            Socket outHSFET = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            // Takes the higher on-resistance of the two input-voltage corners, so the limit is
            // sized for the worst case.
            double rdsOn = DesignCalculations.GetLarger(outHSFET.ActualCalulatedWithVinMax.Resistance ,outHSFET.ActualCalulatedWithVinMin.Resistance);            
            double ioutMax = this._DesignSpecToUse.GetChannel(ChannelNum).IoutMax;
            
            // Example: IoutMax 10 A and rdsOn 0.01 Ω give 2.5*10*0.01/0.000015 ≈ 16667 Ω before
            // rounding.
            double resistorValue=2.5*ioutMax*rdsOn/0.000015;
            double resistorWattage;

            if (this._DesignSpecToUse.GetChannel(ChannelNum).VinMax>3)//case where Vin=5V
            {
                resistorWattage=0.000011;
            }
            else //case where Vin=3.3V V
            {
                resistorWattage=0.0000095;
            }
            resistorValue = DesignCalculations.FindStandardValueResistor( resistorValue, StandardValueOptions.FindClosest);
            
            this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCurrentLimit).Target.ValueMax = resistorValue;
            // Uses the rounded resistance: (0.000011)² × 16.5 kΩ ≈ 2.0e-6.
            this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCurrentLimit).Target.WattageMax = (resistorWattage * resistorWattage) * resistorValue;
            
            return new OperationResult (true,"Current Limit Resistor Spec Calculated.");
        }
    }
}
