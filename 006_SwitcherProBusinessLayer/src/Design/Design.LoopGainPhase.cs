/*
 * Computes loop gain and phase for one channel of a design. A calculator is fetched for the
 * controller type and channel, then the resistor and capacitor values found in that channel's
 * compensation sockets are copied onto it before it produces the response curves and loop details.
 * The out parameters are assigned on both the early-return and normal paths.
 */
using System.Windows;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using MelviDor.ModelLibrary;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// This class is contains all infomation about a Specifc Design.
    /// </summary>
    public partial class Design
    {
        /// <summary>
        /// This function calculates the gain and phase for a specific channel, given the desired controller type.
        /// </summary>
        protected virtual OperationResult CalculateLoopGainAndPhase(ControllerTypes ContType, int ChannelNum, out LoopResponseCurve[] _Graphs, out LoopDetails _Details)
        {
            OperationResult _opResult;
            DesignInput _ds = _DesignSpecToUse;
            DesignInputChannel _dc = _ds.GetChannel(0);
            GainPhaseCalculator gp = RetrievePopulatedGainPhaseCalculator(ContType, ChannelNum);

            // Without a calculator, the out parameters get placeholders: a one-slot array whose
            // slot is null and a new LoopDetails.
            if (gp == null)
            {
                _Graphs = new LoopResponseCurve[1];
                _Details = new LoopDetails();
                return new OperationResult(true, "Not enough components selected to calculate gain/phase.");
            }

            // Each socket is optional, and an empty one leaves the value the populated calculator
            // already holds. The casts expect a Resistor in resistor roles and a Capacitor in
            // capacitor roles, otherwise they throw InvalidCastException.
            Element elTopDiv = Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider);
            if (elTopDiv != null)
                gp.R1 = ((Resistor)elTopDiv).Value;

            Element elBotDiv = Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider);
            if (elBotDiv != null)
                gp.R2 = ((Resistor)elBotDiv).Value;

            Element elR3 = Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3);
            if (elR3 != null)
                gp.R3 = ((Resistor)elR3).Value;

            Element elR5 = Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR5);
            if (elR5 != null)
                gp.R5 = ((Resistor)elR5).Value;

            Element elC6 = Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6);
            if (elC6 != null)
                gp.C6 = ((Capacitor)elC6).Value;

            Element elC7 = Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7);
            if (elC7 != null)
                gp.C7 = ((Capacitor)elC7).Value;

            Element elC8 = Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC8);
            if (elC8 != null)
                gp.C8 = ((Capacitor)elC8).Value;

            _opResult = gp.GetAmplitudeAndPhaseGraph(out _Graphs, out _Details);
            // The success text is appended to whatever result the calculator returned, without
            // checking it.
            _opResult.AddToUserMessage("Gain/Phase calculation completed successfully");
            return _opResult;
        }
    }
}
