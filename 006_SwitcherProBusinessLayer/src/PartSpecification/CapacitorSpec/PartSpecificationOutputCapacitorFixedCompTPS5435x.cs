/*
 * Sizes the output bulk capacitor for one channel and writes the limits into that channel's
 * output-capacitor socket target. A first capacitance is taken from the channel inductor for a
 * 4800 Hz LC resonance and rounded to a standard value. For each candidate, a list of ESR values
 * is swept through GainPhaseCalculatorTPS5435x, which records crossover and phase margin per
 * point. The points are sorted, and the last one sets the ESR and the margin estimate. The
 * capacitance steps to the next larger standard value until that margin reaches 60 or 20 passes
 * run, and the result is divided across targetNumOutCaps.
 */
using System;
using System.Collections;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using System.Windows;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.PartSpecification.ResistorVoltageDivider;

namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec
{
    public class PartSpecificationOutputCapacitorFixedCompTPS5435x : IPartSpecificationCapacitor
    {

        /// <summary>
        /// Used as the top divider resistor in every gain-phase run and to derive the bottom
        /// resistor, so it must hold a real value before the method is called.
        /// </summary>
        public double TopDividerDefaultValue;

        public OperationResult CalculateSpecForOutputCapacitor(out ElementSpecification elementSpec,
                                                                       Controller _Controller,
                                                                       int targetNumOutCaps,
                                                                       DesignInput inputs,
                                                                       DesignCalculations designCalc,
                                                                       ElementChannels elChannels,
                                                                       int ChannelNum,
                                                                       ElementRoles theRole
                                                                       )
        {
            double esrMin;
            double cOutTemp;
            double cOutMax;
            double lOut;
            double freqLoopEstimate;
            // Despite its name, this value is the phase-margin threshold that the loop below
            // checks against.
            double freqLowIndDC = 60;
            double esrOut;
            double phaseMarginEstimate;
            int i;
            int count = 0;
            int iterationCount = 0;
            double endFrequency = 0;
            DesignInputChannel _DesignInputChannel = inputs.GetChannel(ChannelNum);
            Inductor indOut = (Inductor)elChannels.getSocketComponent(ChannelNum, ElementRoles.Inductor);
            lOut = indOut.Value;
            freqLoopEstimate = 4800;
            // Solves the resonance formula f = 1/(2π√(LC)) for C. For example, with L = 10 µH:
            // (2π·4800)² ≈ 9.096e8, times 1e-5 gives ≈ 9096, so C ≈ 110 µF before standard-value
            // rounding.
            cOutTemp = 1 / (lOut * System.Math.Pow(2 * Math.PI * freqLoopEstimate, 2));
            cOutTemp = DesignCalculations.FindStandardValueCapacitor(cOutTemp, StandardValueOptions.FindClosest);
            do
            {
                freqLoopEstimate = 1 / (2 * Math.PI * System.Math.Sqrt(cOutTemp * lOut));

                cOutMax = 20000.0;
                // With C = 110 µF: 2π·110e-6·20000 ≈ 13.8, so endFrequency ≈ 0.072, which becomes
                // the upper bound of the ESR sweep.
                endFrequency = 1 / (2 * Math.PI * cOutTemp * cOutMax);
                // The floor of 0.01 keeps at least the 0.001 starting point in the sweep, so the
                // list indexed at Count - 1 below is never empty.
                if (endFrequency <= .001)
                {
                    endFrequency = .01;
                }
                // Find ESR Limits
                ArrayList esrPoints = new ArrayList(20);
                esrMin = .001;  // Start point at ESR

                count = 0;
                // Each ESR point starts with placeholder results of -1. With an end of 0.072, the
                // values run 0.001, 0.006, … 0.071, which is 15 points.
                while (esrMin < endFrequency)
                {
                    EsrPoint newEsrPoint = new EsrPoint();
                    newEsrPoint.ESRValue = esrMin;
                    newEsrPoint.PhaseOutput = -1;
                    newEsrPoint.CrossOverFreq = -1;
                    esrPoints.Add(newEsrPoint);
                    esrMin = esrMin + .005;
                    count = count + 1;
                }

                GainPhaseCalculatorTPS5435x calc = new GainPhaseCalculatorTPS5435x();

                double dutyCycle = .20;

                LoopResponseCurve[] loopResponseData = new LoopResponseCurve[1];
                loopResponseData[0] = new LoopResponseCurve(LoopResponseChartTypes.Total, LoopResponseConditions.MinPhase);
                loopResponseData[0].AddGraphData(new GainPhaseGraphData(-1, -1, -1));

                _ = (_Controller.OscillatorVoltageRampMax + _Controller.OscillatorVoltageRampMin) / 2;

                double capacitorCrBootstrap = 8d;
                double erroAmpOpenLoopGainVdb = _Controller.ErrorAmpOpenLoopGain;
                // Converts the gain from decibels to a linear ratio, for example 80 dB gives 10^4.
                double erroAmpOpenLoopGainV = Math.Pow(10, erroAmpOpenLoopGainVdb / 20);
                // Bottom Divider Resistor based on Top
                double resistorBottomDivider = ResistorVoltageDivider.PartSpecificationResistorVoltageDivider.CalculateValueForBottomResistorBasedOnTop(_DesignInputChannel.Vout, _Controller.Vref, TopDividerDefaultValue, StandardValueOptions.FindSmallerOrEqual);

                for (i = 0; i < esrPoints.Count; i++)
                {
                    calc.SetInputParameters(
                        _DesignInputChannel.VinMin,
                        _DesignInputChannel.Vout,
                        _Controller.Vref, // Vref for UcdB and UcdC
                        _DesignInputChannel.IoutMax,
                        0.11, // estimate of the bandwidth
                        inputs.FrequencySwitching,
                        indOut.Value,
                        indOut.DCR,
                        cOutTemp,
                        1, // number of Out Caps set to 1 for the initial calc.
                        ((EsrPoint)esrPoints[i]).ESRValue,
                        capacitorCrBootstrap,
                        new AmplifierOpAmp(_Controller.ErrorAmpGainBandwidthFreq, erroAmpOpenLoopGainV),
                        .20,
                        _DesignInputChannel.PhaseMarginMin,
                        dutyCycle,
                        _Controller,
                        1,
                        TopDividerDefaultValue,
                        resistorBottomDivider
                    );

                    // Only loopDetails is used; loopResponseData is overwritten on every call.
                    calc.GetAmplitudeAndPhaseGraph(out loopResponseData, out LoopDetails loopDetails);

                    EsrPoint eachEsrPoint = (EsrPoint)esrPoints[i];
                    eachEsrPoint.CrossOverFreq = loopDetails.CrossOverFreq;
                    eachEsrPoint.PhaseOutput = loopDetails.PhaseMargin;

                }

                // The order comes from EsrPoint's own comparison, and the point chosen is
                // whichever sorts last.
                esrPoints.Sort();

                EsrPoint esrPointFinal = (EsrPoint)esrPoints[esrPoints.Count - 1];

                esrOut = esrPointFinal.ESRValue;
                phaseMarginEstimate = esrPointFinal.PhaseOutput;
                iterationCount++;
                // When the margin is too low, the capacitance steps up one standard value and the
                // sweep repeats. After 20 passes the loop ends with the last values even if the
                // margin is still below 60.
                if (phaseMarginEstimate < freqLowIndDC && iterationCount < 20)
                {
                    cOutTemp = DesignCalculations.FindStandardValueCapacitor(cOutTemp, StandardValueOptions.FindLarger);
                }
            } while (phaseMarginEstimate < freqLowIndDC && iterationCount < 20);
            Socket outSocket = elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);

            // The controller's total maximum is shared evenly across the capacitors. When the
            // controller gives no positive maximum, the fallback is three times the computed
            // capacitance, for example 330 µF for 110 µF.
            cOutMax = _Controller.CapacitanceOutputMax / targetNumOutCaps;
            if (cOutMax <= 0)
            {
                cOutMax = cOutTemp * 3;
            }
            outSocket.Target.ValueMax = cOutMax;
            // The minimum capacitance and the maximum ESR are divided per part, for example 110 µF
            // and 0.03 Ω over 2 parts give 55 µF and 0.015 Ω each.
            outSocket.Target.ValueMin = cOutTemp / targetNumOutCaps;
            outSocket.Target.ResistanceMax = esrOut / targetNumOutCaps;
            outSocket.Target.QtyMax = targetNumOutCaps;
            // If the controller's total maximum is below the total required minimum, the per-part
            // minimum is lowered so that the parts fit under that maximum.
            if (_Controller.CapacitanceOutputMax > 0 && (_Controller.CapacitanceOutputMax < (outSocket.Target.ValueMin * outSocket.Target.QtyMax)))
            {
                outSocket.Target.ValueMin = _Controller.CapacitanceOutputMax / outSocket.Target.QtyMax;
            }
            // If the controller's total minimum exceeds the total allowed maximum, the per-part
            // minimum is raised to the controller's share.
            if ((_Controller.CapacitanceOutputMin > (outSocket.Target.ValueMax * outSocket.Target.QtyMax)))
            {
                outSocket.Target.ValueMin = _Controller.CapacitanceOutputMin / outSocket.Target.QtyMax;
            }
            // The per-part RMS current limit takes the larger of the VinMax and VinMin results,
            // divided across the parts.
            outSocket.Target.CurrentRmsMax = DesignCalculations.GetLarger(outSocket.ActualCalulatedWithVinMax.RMSCurrent, outSocket.ActualCalulatedWithVinMin.RMSCurrent) / targetNumOutCaps;
            elementSpec = outSocket.Target;


            // The message is built from the adjusted socket target and the pre-division
            // capacitance and ESR.
            string selectionUserMessage =
                OutputCapSelectionUtilities.GetCapacitorSelectionUserMessage(cOutTemp,
                                                                               elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.VoltageMax,
                                                                               elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.CurrentRmsMax,
                                                                               targetNumOutCaps,
                                                                               esrOut,
                                                                               outSocket.Target.TargetType);

            // The result always reports success, carrying the selection message.
            return new OperationResult(true, selectionUserMessage);
        }
    }
}
