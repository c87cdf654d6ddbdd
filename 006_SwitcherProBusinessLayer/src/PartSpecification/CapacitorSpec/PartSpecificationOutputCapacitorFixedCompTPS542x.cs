/*
 * Sizes the bulk output capacitor for a fixed-compensation TPS542x design and writes the result
 * into the channel-0 bulk-capacitor socket's target spec. It starts from the capacitance that puts
 * the LC resonance with the chosen inductor at 2170 Hz. It then alternates two searches: raise the
 * standard capacitance until the estimated crossover is at or below 30 kHz, then sweep ESR values
 * through GainPhaseCalculatorTPS543x and keep the sorted-last point. Capacitance keeps growing
 * until that point reaches 60 degrees of phase margin or 20 passes run out. The final capacitance
 * and ESR are then split across targetNumOutCaps parts and clamped to the controller's
 * output-capacitance limits.
 */
using System;
using System.Collections;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using SwitcherPro.BusinessLayer.PartSpecification.ResistorVoltageDivider;

namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec {
    public class PartSpecificationOutputCapacitorFixedCompTPS542x : IPartSpecificationCapacitor {
        public OperationResult CalculateSpecForOutputCapacitor(out ElementSpecification elementSpec, Controller _Controller, int targetNumOutCaps, DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum, ElementRoles theRole) {
            elementSpec = null;

            int targetLoopPhase = 60;
            Socket outCapSocket;
            outCapSocket = elChannels.getSocket(0, ElementRoles.CapacitorOutBulk);
            outCapSocket.Target.TargetType = ElementTypes.CapPolymerAluminum;

            DesignInput di = inputs;
            DesignInputChannel dch = di.GetChannel(0);
            Inductor ind = (Inductor)elChannels.getSocketComponent(0, ElementRoles.Inductor);
            double inductance;
            double capacitance;
            double outputZero;
            double esrini;
            double crossoverFreq;
            double esr;
            EsrPoint improvedCap;

            inductance = ind.Value;
            outputZero = 2170;

            // Inverts f = 1/(2π√(LC)) to solve for C; with L = 1 µH this gives about 5.38 mF
            // before it is snapped to the nearest standard value.
            capacitance = 1 / (inductance * System.Math.Pow(2 * System.Math.PI * outputZero, 2.0));
            capacitance = DesignCalculations.FindStandardValueCapacitor(capacitance, StandardValueOptions.FindClosest);

            ///////now find esr that gives us minimum phase
            int capValueLoops = 0;
            int capLoops;
            do {
                capLoops = 0;

                ///* Choose Value of Cout  */
                do {
                    // Resonance is recomputed from the snapped or bumped value, so it falls below
                    // 2170 Hz as capacitance grows, which lowers the crossover estimate.
                    outputZero = (1 / (2 * System.Math.PI * System.Math.Sqrt(capacitance * inductance)));
                    //////now make sure we have a low enough frequency.  if not bump it up and try again
                    crossoverFreq = ((outputZero * outputZero) / (85 * inputs.GetChannel(0).Vout)); 
                    capLoops++;
                    // Example: f0 = 2170 Hz and Vout = 1.2 V give 4,708,900 / 102 ≈ 46 kHz, so
                    // capacitance is stepped to the next larger standard value.
                    if (crossoverFreq > 30000) {
                        capacitance = DesignCalculations.FindStandardValueCapacitor(
                                            capacitance,
                                            StandardValueOptions.FindLarger);
                    }

                } while ((crossoverFreq > 30000) & (capLoops < 20));

                // After 20 passes of the inner loop the method gives up, returning a failed result
                // with elementSpec left null.
                if (capLoops >= 20) {
                        return new OperationResult(false,
                        "\nFailed to Specify an Output Capacitor Value" +
                        "\nNo capacitor value found that would keep the crossover freq less than 30Khz");
                }

                ///* Calculate ESR range to sweep/search for optimal value (one with best phase)  */
                esrini = 1 / (2 * System.Math.PI * capacitance * crossoverFreq);

                // The floor keeps esrini above the 1 mΩ start, so the sweep below adds at least
                // one point and indexing the last point after sorting stays valid.
                if (esrini <= 1e-3)
                    esrini = 0.01;

                ////////////////find our phase for all values of esr
                ArrayList phaseArray = new ArrayList(20);
                esr = 1e-3;
                int item;
                EsrPoint item1;
                item = 0;
                // Points start at 1 mΩ and step by 5 mΩ while below esrini; esrini = 0.012 gives
                // 0.001, 0.006 and 0.011. Phase and crossover stay -1 until the loop below fills
                // them in.
                while (esr < esrini)
                {
                    item1 = new EsrPoint();
                    item1.ESRValue = esr;
                    item1.PhaseOutput = -1;
                    item1.CrossOverFreq = -1;
                    phaseArray.Add(item1);
                    esr = (esr + 5e-3);
                    item = (item + 1);
                }
                GainPhaseCalculatorTPS543x gPCalc = new GainPhaseCalculatorTPS543x();
                double pwmGain;
                double errorAmpDcGain;
                double kAggressive;

                pwmGain = 0;
                errorAmpDcGain = 0;
                kAggressive = 0.2;
                LoopResponseCurve[] curvesArrFinal;
                curvesArrFinal = new LoopResponseCurve[1];
                curvesArrFinal[0] = new LoopResponseCurve(LoopResponseChartTypes.Total, LoopResponseConditions.MinPhase);
                curvesArrFinal[0].AddGraphData(new GainPhaseGraphData(-1, -1, -1));
                pwmGain = 25;
                // Converts the open-loop gain from decibels to a linear ratio; 80 dB gives 10^4.
                errorAmpDcGain = System.Math.Pow(10, _Controller.ErrorAmpOpenLoopGain / 20);
                DesignChannelCalculation calc1;

                double voutDivTOp;
                double voutDivBOT;
                calc1 = elChannels.getCalculation(0);

                //////////values for adest divider 
                voutDivTOp = 10e3;
                // Bottom divider resistor paired with a fixed 10 kΩ top for this channel's Vout
                // and the controller's Vref, passed into every loop calculation below.
                voutDivBOT = PartSpecificationResistorVoltageDivider.CalculateValueForBottomResistorBasedOnTop(dch.Vout, _Controller.Vref, voutDivTOp);
                //////////////loop through a find our phase for all sample esr values
                for (int counter = 0; counter < phaseArray.Count; counter++)
                {
                    // Only the ESR changes between iterations. The same calculator is reconfigured
                    // each time, and only the LoopDetails crossover and phase margin are copied
                    // into the point; the returned curves are not used.
                    gPCalc.SetInputParameters(dch.VinMin, dch.Vout, _Controller.Vref, dch.IoutMax, 0.11, di.FrequencySwitching, 
                        ind.Value, ind.DCR, capacitance, 1, ((SwitcherPro.BusinessLayer.Design.EsrPoint)(phaseArray[counter])).ESRValue, 
                        pwmGain, new AmplifierOpAmp(_Controller.ErrorAmpGainBandwidthFreq,
                        errorAmpDcGain), kAggressive, (double)dch.PhaseMarginMin, 
                        0.2, _Controller, inputs.NumberOfPhases, voutDivTOp, voutDivBOT);
                    LoopDetails gPData;
                    gPCalc.GetAmplitudeAndPhaseGraph(out curvesArrFinal, out gPData);
                    item1 = (SwitcherPro.BusinessLayer.Design.EsrPoint)phaseArray[counter];
                    item1.CrossOverFreq = (gPData.CrossOverFreq);
                    item1.PhaseOutput = (gPData.PhaseMargin);
                }
                // Ordering comes from EsrPoint's own comparison; the last element after sorting
                // becomes the chosen ESR, and its phase margin drives the outer loop.
                phaseArray.Sort();
                improvedCap = ((EsrPoint)(phaseArray[(phaseArray.Count - 1)]));
                esr = improvedCap.ESRValue;
                capValueLoops++;
            
                // Below 60 degrees the capacitance steps to the next larger standard value, and
                // both the crossover check and the ESR sweep rerun. After 20 passes the last
                // result is kept even if its phase is still short.
                if ((improvedCap.PhaseOutput < (double)targetLoopPhase)
                            & (capValueLoops < 20)) {
                        capacitance = DesignCalculations.FindStandardValueCapacitor((capacitance),StandardValueOptions.FindLarger);
                  
                }
            } while ((improvedCap.PhaseOutput < (double)targetLoopPhase)
                        & (capValueLoops < 20));

            double capacitorMax;
            // Per-part maximum is the controller's total limit split over the part count; a limit
            // of zero or less falls back to three times the total capacitance.
            capacitorMax = _Controller.CapacitanceOutputMax / (double)targetNumOutCaps;
            if (capacitorMax <= 0)
            {
                capacitorMax = (capacitance * 3);
            }
            outCapSocket.Target.ValueMax = capacitorMax;
            // Parallel parts share the total. Each part needs capacitance/n, and n parts each with
            // ESR esr·n combine to esr. Example: 300 µF, 2 mΩ and n = 3 give 100 µF and 6 mΩ per
            // part.
            outCapSocket.Target.ValueMin = (capacitance / (double)targetNumOutCaps);
            outCapSocket.Target.ResistanceMax = (esr * (double)targetNumOutCaps);
            outCapSocket.Target.QtyMax = targetNumOutCaps;

            // Lowers the per-part minimum so the total stays within the controller maximum; the
            // minimum check below runs afterwards, so it wins if the two limits conflict.
            if (_Controller.CapacitanceOutputMax > 0 && (_Controller.CapacitanceOutputMax < (outCapSocket.Target.ValueMin * (double)outCapSocket.Target.QtyMax)))
            {
                outCapSocket.Target.ValueMin = (_Controller.CapacitanceOutputMax / (outCapSocket.Target.QtyMax));
            }

            if ((_Controller.CapacitanceOutputMin > (outCapSocket.Target.ValueMin * (double)outCapSocket.Target.QtyMax)))
            {
                outCapSocket.Target.ValueMin = (_Controller.CapacitanceOutputMin / (outCapSocket.Target.QtyMax));
            }
            // The RMS current rating is the worse of the min- and max-input-voltage cases, shared
            // equally among the parts.
            outCapSocket.Target.CurrentRmsMax = DesignCalculations.GetLarger(outCapSocket.ActualCalulatedWithVinMax.RMSCurrent,
                outCapSocket.ActualCalulatedWithVinMin.RMSCurrent) / targetNumOutCaps;

            elementSpec = outCapSocket.Target;

            string textOut;
            // Builds the user message from the final capacitance, ESR and part count, plus the
            // ChannelNum socket's voltage and RMS-current limits.
            textOut =OutputCapSelectionUtilities.GetCapacitorSelectionUserMessage(
                    capacitance,
                    elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.VoltageMax,
                    elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.CurrentRmsMax, 
                    targetNumOutCaps,
                    esr,
                    outCapSocket.Target.TargetType);

            return new OperationResult(true, textOut);
        }
        public PartSpecificationOutputCapacitorFixedCompTPS542x() {
        }
    }


}
