/*
 * Declares the duty-cycle contract, with every method returning a double. Eight methods take
 * design inputs, element channels, a channel number, and a high-side resistance plus a
 * low-side-or-sense resistance. One of these, an overload of CalculateDutyCycleMinWorst, also
 * takes a worst-case voltage. The last three methods work from bare voltages alone and need no
 * design objects.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.DutyCycle
{
    public interface IDutyCycleCalculation
    {
        /// <summary>
        /// The fifth argument is named for either the low-side resistance or the current-sense
        /// resistance, so one slot serves both and callers pass whichever applies.
        /// </summary>
        double CalculateDutyCycleMin(DesignInput inputs, ElementChannels elChannels, int channelNum,
                                            double ResistanceHighSide, double RLowSide_Or_RCurrentSense);

        double CalculateDutyCycleMax(DesignInput inputs, ElementChannels elChannels, int channelNum,
                                            double ResistanceHighSide, double RLowSide_Or_RCurrentSense);

        /// <summary>
        /// Two overloads share this name, and passing Voltage_WorstCase selects the six-argument
        /// form below.
        /// </summary>
        double CalculateDutyCycleMinWorst(DesignInput inputs, ElementChannels elChannels, int channelNum,
                                            double ResistanceHighSide, double RLowSide_Or_RCurrentSense);

        double CalculateDutyCycleMinWorst(DesignInput inputs, ElementChannels elChannels, int channelNum,
                                            double ResistanceHighSide, double RLowSide_Or_RCurrentSense,double Voltage_WorstCase);


        /// <summary>
        /// Separate discontinuous-mode and continuous-mode entry points let a caller ask for one
        /// mode's bounds instead of the general minimum and maximum above.
        /// </summary>
        double CalculateDutyCycleDiscontinuousCurrentModeMin(DesignInput inputs, ElementChannels elChannels, int channelNum,
                                            double ResistanceHighSide, double RLowSide_Or_RCurrentSense);

        double CalculateDutyCycleDiscontinuousCurrentModeMax(DesignInput inputs, ElementChannels elChannels, int channelNum,
                                            double ResistanceHighSide, double RLowSide_Or_RCurrentSense);

        double CalculateDutyCycleContinuousCurrentModeMin(DesignInput inputs, ElementChannels elChannels, int channelNum,
                                            double ResistanceHighSide, double RLowSide_Or_RCurrentSense);

        double CalculateDutyCycleContinuousCurrentModeMax(DesignInput inputs, ElementChannels elChannels, int channelNum,
                                            double ResistanceHighSide, double RLowSide_Or_RCurrentSense);

        /// <summary>
        /// By its parameter names, the minimum estimate pairs with the maximum input voltage, and
        /// the maximum estimate below pairs with the minimum input voltage.
        /// </summary>
        double EstimateDutyCycleMin(double vOut, double vInMax, double VoltageDropUpperFET, double VoltageDropLowerFet);

        double EstimateDutyCycleMax(double vOut, double vInMin, double VoltageDropUpperFET, double VoltageDropLowerFet);

        /// <summary>
        /// Takes only output and input voltage, with no FET drop terms, unlike the two estimates
        /// above.
        /// </summary>
        double CalculateIdealDutyCycle(double vOut, double vIn);
    }
}
