using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.LoPwrDCParts;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS62231 : DesignTPS62230
    {
        /// <summary>
        /// Only the defaults, schematic name and message behaviour differ from the base design. The
        /// base constructor runs first, so these assignments replace its values.
        /// </summary>
        public DesignTPS62231() : base()
        {
            SchematicName = "TPS62231";
            CustomMessagesBehavior = new SwitcherPro.BusinessLayer.CustomMessages.CustomMessagesMeasuredData("TPS62230EVM-370", false);
            // A 3 MHz default switching frequency and a 0.0001 soft-start value.
            _DesignSpecDefaults = new SwitcherPro.BusinessLayer.Design.DesignInput(
               1,                                               //NumOfChannels
               SwitcherPro.BusinessLayer.Enumerations.DesignPriorities.Efficiency,                     //DesignPriorities theDesignPriorities -- MAximize Soft Start in "Lo pwr values"
               SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapCeramic,               //ElementTypes theElementTypeForSelecting,
               false,                                           //bool isUserOverridingToleranceOfCout,
               true,                                            //PowerGood
               false,                                            //Feed forward
               true,                                           //bool SoftStartNeeded,
               0.0001,                                         //double IdealSoftStart,
               true,                                          //bool adjVoltageBias,
               25,                                              //DiodeBlockingVoltageSafetyOffset
               3000000,                                         //SwitchingFrequency in Hz
               SwitcherPro.BusinessLayer.Enumerations.ControllerApplicationTypes.Simple,
               0.0                                              //CinForSchematicValue
               );

            //define Specs for Channel 1
            SwitcherPro.BusinessLayer.Design.DesignInputChannel tmpChannelSpec =
                new SwitcherPro.BusinessLayer.Design.DesignInputChannel(
                1.8,                                            //VoutMax,
                2.05,                                             //VoutMin,
                6,                                              //VinMax,
                0.5,                                            //VinMin,
                0.06,                                            //IoutMax,
                0.48,                                              //Min Allowed Ipk_coil threshold
                0.05,                                              //ControllerPeakCoilCurrent
                0.12,                                              //MosfetPeakCoilCurrent
                10,                                             //MosFet Rdson mOhms,   
                4,                                              //Fall Time for MosFet (ns)
                10,                                             //Rise Time of MosFet (ns)
                30,                                             //Undervoltage Lockout (FOR FUTURE)
                0.0                                          //UserOverideVout
                );
            // The channel is attached to the new default input, replacing the one the base
            // constructor built.
            _DesignSpecDefaults.SetChannel(0, tmpChannelSpec);
        }
    }
}
