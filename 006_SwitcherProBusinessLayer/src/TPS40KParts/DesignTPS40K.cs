/*
 * Buck design for TPS40K controllers that sets the output high-frequency capacitor target: a
 * virtual capacitor of at least 1 µF, at most one piece, rated for the larger RMS current of the
 * maximum-input and minimum-input cases. It then reports those specs in its result message.
 */
using System;
using System.Globalization;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    public class DesignTPS40K:DesignBuck
    {
        #region Constructor
        
        /// <summary>
        /// Adds no setup of its own beyond DesignBuck's constructor.
        /// </summary>
        public DesignTPS40K(): base()
        {            

        }

        #endregion 

        #region Method
        
        protected override OperationResult CalculateCapacitorSpecForOutputCapacitorHighFreqSelection(DesignInput theInputSpec, int ChannelNum, DesignPreference thePrefs)
        {
            
            // Each line fetches the same socket again and writes to its target. The RMS limit
            // takes whichever of the VinMax and VinMin output-capacitor RMS currents is larger.
            Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutHighFreq).Target.TargetType = ElementTypes.VirtualCapacitor;
            Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutHighFreq).Target.ValueMin = (1e-6);
            Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutHighFreq).Target.QtyMax = 1;
            Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutHighFreq).Target.CurrentRmsMax = DesignCalculations.GetLarger(CalculateRMSCurrentForOutputCapVinMax(ChannelNum), CalculateRMSCurrentForOutputCapVinMin(ChannelNum));
            // ResistanceMax is not set here, so the message shows whatever value the socket's
            // target already held.
            return new OperationResult(
                            true,
                            String.Format(CultureInfo.InvariantCulture,
                            "\nCalculated Specs for Output Cap HighFreq are:\n" +
                             "Cap Value= {0}, ESR= {1}, Type= {2}",
                             Formatter.ConvertToUserFriendlyValue(Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutHighFreq).Target.ValueMin.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Farads),
                             Formatter.ConvertToUserFriendlyValue(Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutHighFreq).Target.ResistanceMax.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Ohms ),
                             Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutHighFreq).Target.TargetType)
                        );

        }
        #endregion Method
    }
}
