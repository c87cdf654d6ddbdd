/*
 * Builds and configures a gain-phase calculator for one channel of a design so that its loop
 * response can be computed. RetrievePopulatedGainPhaseCalculator first asks
 * GainPhaseCalculatorFactory for a calculator matched to the controller type, with an error
 * amplifier already attached. It then calls SetVoltageDividerValues, which returns the feedback
 * divider values and also writes them as targets onto the channel's divider sockets. Next it
 * gathers derated output capacitance, ESR, switch, inductor and diode data from the channel's
 * sockets. It passes these either as a flat parameter list or, when UseCmtBlocks is set, as
 * loop-modeling component objects. CalculateResponseBasics runs last, so the calculator comes back
 * ready to use, or the method returns null when it finds no output capacitance.
 */
using System;
using System.Xml.Serialization;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;

using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.LoopResponse.LoopModelingDataObjects;
using SwitcherPro.BusinessLayer.PartSpecification;
using SwitcherPro.BusinessLayer.PartSpecification.ResistorVoltageDivider;
using SwitcherPro.BusinessLayer.LoopResponse;

namespace SwitcherPro.BusinessLayer.Design
{
    public partial class Design
    {
        #region Protected Internal Methods
         /// <summary>
         /// Returns a calculator populated for channel ChannelNum and controller ContType, or null
         /// when the summed output capacitance is not positive. The high-side MOSFET socket and the
         /// inductor part are dereferenced without null checks, so the channel must have both.
         /// Calling this has side effects: the divider sockets get new targets, and a zero-quantity
         /// bulk capacitor part has its stored values overwritten.
         /// </summary>
         protected virtual GainPhaseCalculator RetrievePopulatedGainPhaseCalculator(ControllerTypes ContType, int ChannelNum)
        {
            // Gain of the PWM modulator in dB, computed from the channel's input voltage range and
            // passed to both parameter paths below.
            double ModulatorGaindB = 0;

            // _DesignSpecToUse supplies the switching frequency and the per-channel specs; the
            // user-input spec is read only for the phase count.
            DesignInput localDesignSpec = this._DesignSpecToUse;
            DesignInputChannel currentChannel = localDesignSpec.GetChannel(ChannelNum);

            // The factory has already chosen the calculator class and attached its amplifier,
            // which both parameter paths read back through AmplifierInstance.
            GainPhaseCalculator GainPhaseAnalysis = GainPhaseCalculatorFactory(ContType);

            ModulatorGaindB = CalculateGainOfPWM(currentChannel.VinMax, currentChannel.VinMin);

            double TopDividerValue;
            double BotDividerValue;
            // Must run before either SetInputParameters call, because both take these values. It
            // also writes them as targets on the divider sockets, and it throws when the
            // controller has no default divider value.
            SetVoltageDividerValues(ChannelNum, out TopDividerValue, out BotDividerValue);

            // Stays 0 when the channel has no rectifier diode part; otherwise it is the voltage
            // calculated for that socket at maximum input.
            double DiodeRectifierVoltage = 0.0;
            // check if this design has a rectifier diode for protect loop
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.DiodeRectifier) != null)
            {
                DiodeRectifierVoltage = Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier).ActualCalulatedWithVinMax.Voltage;
            }

            // Bulk capacitors set these accumulators, and high-frequency and bulk-extra capacitors
            // add to them. If the bulk socket or part is missing, the sum can still become
            // positive from the other two roles.
            double aggregateOutputCapacitance = 0.0;
            double OutCapESRmax = 0.0;
            double OutCapESRmin = 0.0;

            Socket c_OutBulk = Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
            Capacitor capDerivedFromOutBulkSocket = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulk);
            if (c_OutBulk != null && capDerivedFromOutBulkSocket != null)
            {
	            // A bulk part placed with quantity zero skips the division by Quantity in the else
	            // branch. It leaves 1e-12 as the capacitance, so the positive-capacitance check
	            // below passes. Because the part object itself is changed, the mixed-capacitor
	            // model further down copies these 1e-12 values along with quantity zero.
	            if (capDerivedFromOutBulkSocket.Quantity == 0)
	            {
	                aggregateOutputCapacitance = 1 * Math.Pow(10, -12);
	                OutCapESRmax = 1 * Math.Pow(10, -12);
	                OutCapESRmin = 1 * Math.Pow(10, -12);

	                // also set passed object values to minimum possible in order for them to be initialized to something
	                capDerivedFromOutBulkSocket.Value = 1e-12;
	                capDerivedFromOutBulkSocket.MaxESR = 1e-12;
	                capDerivedFromOutBulkSocket.MinESR = 1e-12;
	                capDerivedFromOutBulkSocket.ESL = 1e-12;
	            }
	            else
	            {
	                // Parallel parts scale the bank: capacitance multiplies by Quantity and ESR
	                // divides by it. Example: three parts derated at the socket's maximum target
	                // voltage to 80 µF each give 240 µF, and a 30 mΩ maximum ESR becomes 10 mΩ.
	                aggregateOutputCapacitance = capDerivedFromOutBulkSocket.ValueDerated(c_OutBulk.Target.VoltageMax) * capDerivedFromOutBulkSocket.Quantity;
	                OutCapESRmax = capDerivedFromOutBulkSocket.MaxESR / capDerivedFromOutBulkSocket.Quantity;
	                OutCapESRmin = capDerivedFromOutBulkSocket.MinESR / capDerivedFromOutBulkSocket.Quantity;
	            }
            }
            // stage out high freq capacitors in loop analysis
            Socket c_OutHighFreq = Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutHighFreq);
            Capacitor capDerivedFromOutHighFreqSocket = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutHighFreq);
            // High-frequency parts count only when socket and part exist, the part is not the
            // EmptyCapacitor element and its quantity is nonzero. The quantity check also keeps
            // the divisions by Quantity below away from zero.
            if (c_OutHighFreq != null && capDerivedFromOutHighFreqSocket != null
                && !capDerivedFromOutHighFreqSocket.GUID.Equals(EmptyElementGUIDs.EmptyCapacitor)
                && capDerivedFromOutHighFreqSocket.Quantity != 0)
            {
                aggregateOutputCapacitance += capDerivedFromOutHighFreqSocket.ValueDerated(c_OutHighFreq.Target.VoltageMax) * capDerivedFromOutHighFreqSocket.Quantity;
                // A part ESR of zero or less is skipped and the running value is left unchanged.
                // Otherwise the bank ESR (part ESR over quantity) is combined with the running
                // value through CalculateParrallelResistance. Minimum and maximum ESR are tracked
                // separately.
                if (capDerivedFromOutHighFreqSocket.MaxESR > 0)
                {
                    OutCapESRmax = DesignCalculations.CalculateParrallelResistance(new double[] { OutCapESRmax, capDerivedFromOutHighFreqSocket.MaxESR / capDerivedFromOutHighFreqSocket.Quantity });
                }
                if (capDerivedFromOutHighFreqSocket.MinESR > 0)
                {
                    OutCapESRmin = DesignCalculations.CalculateParrallelResistance(new double[] { OutCapESRmin, capDerivedFromOutHighFreqSocket.MinESR / capDerivedFromOutHighFreqSocket.Quantity });
                }
            }

            // and stage out out bulk extra capacitors in loop analysis
            Socket c_OutBulkExtra = Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulkExtra);
            Capacitor capDerivedFromOutBulkExtraSocket = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulkExtra);
            // Bulk-extra parts follow the same rules as the high-frequency parts: the same
            // presence, GUID and quantity checks, capacitance added, and ESR combined only when
            // positive.
            if (c_OutBulkExtra != null && capDerivedFromOutBulkExtraSocket != null
                && !capDerivedFromOutBulkExtraSocket.GUID.Equals(EmptyElementGUIDs.EmptyCapacitor)
                && capDerivedFromOutBulkExtraSocket.Quantity != 0)
            {
                aggregateOutputCapacitance += capDerivedFromOutBulkExtraSocket.ValueDerated(c_OutBulkExtra.Target.VoltageMax) * capDerivedFromOutBulkExtraSocket.Quantity;
                if (capDerivedFromOutBulkExtraSocket.MaxESR > 0)
                {
                    OutCapESRmax = DesignCalculations.CalculateParrallelResistance(new double[] { OutCapESRmax, capDerivedFromOutBulkExtraSocket.MaxESR / capDerivedFromOutBulkExtraSocket.Quantity });
                }
                if (capDerivedFromOutBulkExtraSocket.MinESR > 0)
                {
                    OutCapESRmin = DesignCalculations.CalculateParrallelResistance(new double[] { OutCapESRmin, capDerivedFromOutBulkExtraSocket.MinESR / capDerivedFromOutBulkExtraSocket.Quantity });
                }
            }

            // Only the maximum ESR is raised to a floor of 0.001. It can be zero here when no role
            // contributed a positive ESR, for example when the bulk socket is missing.
            if (OutCapESRmax <= 0)
                OutCapESRmax = 0.001;

            // When no role supplied capacitance, the caller gets null before any
            // SetInputParameters or CalculateResponseBasics call. The divider sockets have already
            // been updated by this point.
            if (aggregateOutputCapacitance <= 0)
            {
                return null;
            }

            Socket c_SideMosFET = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            // Both parameter paths use this high-side switch resistance. GetLarger picks between
            // the values calculated at maximum and at minimum input voltage.
            double topFetResistance = DesignCalculations.GetLarger(c_SideMosFET.ActualCalulatedWithVinMax.Resistance, c_SideMosFET.ActualCalulatedWithVinMin.Resistance);

            // The inductor part supplies the inductance and DCR on the flat path, and the whole
            // object on the CMT path.
            Inductor inductorDerivedFromInductorSocket = (Inductor)Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor);

            OperationResult result = new OperationResult();
            // Two input formats exist: the flat argument list here, or loop-modeling component
            // objects in the else branch when UseCmtBlocks is set. Only the flat path consults
            // UseMixedCapacitorModel.
            if (!UseCmtBlocks)
            {
                // Passes VinMin and IoutMax as the operating point, and the aggregate capacitance
                // and maximum ESR from above, so bulk-extra parts are included. The phase count is
                // read from NumberOfPhases.Value of the user-input spec, which must hold a value.
                result = GainPhaseAnalysis.SetInputParameters(
                    currentChannel.VinMin,
                    currentChannel.Vout,
                    _Controller.Vref,
                    currentChannel.IoutMax,
                    topFetResistance,
                    localDesignSpec.FrequencySwitching,
                    inductorDerivedFromInductorSocket.Value,
                    inductorDerivedFromInductorSocket.DCR,
                    aggregateOutputCapacitance,
                    1,
                    OutCapESRmax,
                    ModulatorGaindB,
                    GainPhaseAnalysis.AmplifierInstance,
                    this.KagrSpec,
                    currentChannel.PhaseMarginMin,
                    DiodeRectifierVoltage,
                    _Controller,
                    _DesignSpecUserInput.NumberOfPhases.Value,
                    TopDividerValue,
                    BotDividerValue
					);

                // in order to estimate (approximate!!) loop response for designs using mixed capacitors, we prepare a temporary 
                // equivalent model for out capacitor
                if (GainPhaseAnalysis.UseMixedCapacitorModel)
                {
                    // The mixed model reads the bulk and high-frequency sockets directly. A missing
                    // socket or part stays an empty capacitor (quantity zero), an open position.
                    Capacitor outBulkCap = new Capacitor();
                    // Only the bulk and high-frequency banks are copied into this model;
                    // bulk-extra parts are left out. No GUID or quantity check is applied here, so
                    // a zero-quantity part is copied with quantity zero. The copy carries the
                    // derated value rather than the nominal one.
                    if (c_OutBulk != null && capDerivedFromOutBulkSocket != null)
                    {
                        outBulkCap.Value = capDerivedFromOutBulkSocket.ValueDerated(c_OutBulk.Target.VoltageMax);
                        outBulkCap.MaxESR = capDerivedFromOutBulkSocket.MaxESR;
                        outBulkCap.MinESR = capDerivedFromOutBulkSocket.MinESR;
                        outBulkCap.Quantity = capDerivedFromOutBulkSocket.Quantity;
                    }

                    Capacitor outHighFreqCap = new Capacitor();
                    if (c_OutHighFreq != null && capDerivedFromOutHighFreqSocket != null)
                    {
                        outHighFreqCap.Value = capDerivedFromOutHighFreqSocket.ValueDerated(c_OutHighFreq.Target.VoltageMax);
                        outHighFreqCap.MaxESR = capDerivedFromOutHighFreqSocket.MaxESR;
                        outHighFreqCap.MinESR = capDerivedFromOutHighFreqSocket.MinESR;
                        outHighFreqCap.Quantity = capDerivedFromOutHighFreqSocket.Quantity;
                    }

                    // The calculator receives per-bank values with quantities here, while
                    // SetInputParameters above was given only the combined bank.
                    GainPhaseAnalysis.InitializeMixedCapacitorForLoop(outBulkCap, outHighFreqCap);
                }
            }
            else
            {
                // Each role becomes its own capacitor through SetCmtCapacitor, so this model sees
                // the three banks separately. A missing socket or part yields a 1e-17 capacitor
                // with quantity zero.
                Capacitor outBulkCap = SetCmtCapacitor(c_OutBulk, capDerivedFromOutBulkSocket);
                Capacitor outHighFreqCap = SetCmtCapacitor(c_OutHighFreq, capDerivedFromOutHighFreqSocket);
                Capacitor outBulkExtraCap = SetCmtCapacitor(c_OutBulkExtra, capDerivedFromOutBulkExtraSocket);

                Socket c_MosFET_HS = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);

                // The model's high-side switch takes RDSon25 from the resistance chosen above and
                // its quantity from the socket's placed component, so that component must exist.
                MosFET mosFETHS = new MosFET();
                mosFETHS.RDSon25 = topFetResistance;
                mosFETHS.Quantity = c_MosFET_HS.Component.Quantity;

                // A diode is created whenever the rectifier socket exists, even if it holds no
                // part. In that case its forward voltage is the 0.0 left in DiodeRectifierVoltage,
                // because the earlier check looked for a component rather than a socket.
                Diode diodeRect = null;
                // check if there is a separate rectifier diode
                if (Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier) != null)
                {
                    diodeRect = new Diode();
                    diodeRect.Quantity = 1;
                    diodeRect.VoltageForward = DiodeRectifierVoltage;
                }

                // Stays null for a channel without a low-side part. When the part is present, its
                // resistance comes only from the calculation at maximum input.
                MosFET mosFETLS = null;
                // check if there is a low side MosFET
                if (Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETLowSide) != null)
                {
                    Socket c_MosFET_LS = Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
                    mosFETLS = new MosFET();
                    mosFETLS.RDSon25 = c_MosFET_LS.ActualCalulatedWithVinMax.Resistance;
                    mosFETLS.Quantity = c_MosFET_LS.Component.Quantity;
                }

                // Unlike the flat path, these conditions also carry the maximum duty cycle from
                // the channel's calculation.
                LoopModelingConditions pwrStageConditions = new LoopModelingConditions(
                        currentChannel.VinMin,
                        currentChannel.Vout,
                        currentChannel.IoutMax,
                        Channels.getCalculation(ChannelNum).DutyCycleMax,
                        localDesignSpec.FrequencySwitching,
                        currentChannel.PhaseMarginMin,
                        ModulatorGaindB);

                // Its value is Vout / IoutMax, the resistance that draws maximum current at Vout.
                // For example, 3.3 V and 2 A give 1.65 Ω. With IoutMax at zero, the double
                // division yields infinity.
                Resistor voltageOutLimitResistor = new Resistor(currentChannel.Vout / currentChannel.IoutMax, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);

                LoopModelingPowerStageComponents cmtPwrStageLoopModelingComponents =
                    new LoopModelingPowerStageComponents(
                            voltageOutLimitResistor,
                            outBulkCap, outHighFreqCap, outBulkExtraCap,
                            mosFETHS, mosFETLS,
                            _Controller,
                            inductorDerivedFromInductorSocket,
                            diodeRect
                );

                // Only rTop and rBot come from the design. The other resistors and the capacitors
                // below use fixed values that do not depend on the channel, and all resistors are
                // specified at 1% and 1/16 W.
                Resistor rTop = new Resistor(TopDividerValue, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
                Resistor rBot = new Resistor(BotDividerValue, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
                Resistor rIsns = new Resistor(0, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
                Resistor rIlim = new Resistor(1e19, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
                Resistor rAdj = new Resistor(0, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
                Resistor rVout = new Resistor(0, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);

                Capacitor Ctop = new Capacitor(1e-17, 1);
                Capacitor Cboot = new Capacitor(0, 1);
                Capacitor Css = new Capacitor(0, 1);
                Capacitor Cff = new Capacitor(0, 1);

                // Bundles the feedback network values with the amplifier the factory attached.
                LoopModelingComponents loopModelingComponents = new LoopModelingComponents(
                    rTop,
                    rBot,
                    rIsns,
                    rIlim,
                    rAdj,
                    rVout,
                    Ctop,
                    Cboot,
                    Css,
                    Cff,
                    GainPhaseAnalysis.AmplifierInstance);

                // This overload also receives the controller properties, the whole Channels
                // collection, the channel number and this design object.
                result = GainPhaseAnalysis.SetInputParameters(pwrStageConditions, cmtPwrStageLoopModelingComponents,
                    loopModelingComponents, _powerStageControllerProperties, Channels, ChannelNum, this);
            }

            // Runs on both paths after the inputs are set, so the returned calculator already has
            // its basic response computed.
            GainPhaseAnalysis.CalculateResponseBasics();

            return GainPhaseAnalysis;
        }

         /// <summary>
         /// Converts a socket's part into a separate capacitor object for the CMT model. With both
         /// socket and part present, it uses the value derated at the socket's maximum target
         /// voltage, plus the part's quantity, MaxESR and ESL; MinESR is not copied. Otherwise it
         /// returns a 1e-17 capacitor with quantity zero. No EmptyCapacitor or quantity check is
         /// made, so a zero-quantity part passes through with quantity zero.
         /// </summary>
         private Capacitor SetCmtCapacitor(Socket capacitorSocket, Capacitor capacitor)
         {
             Capacitor cmtCapacitor = new Capacitor(1e-017, 0);
             if (capacitorSocket != null && capacitor != null)
             {
                 cmtCapacitor = new Capacitor(capacitor.ValueDerated(capacitorSocket.Target.VoltageMax), capacitor.Quantity);
                 cmtCapacitor.MaxESR = capacitor.MaxESR;
                 cmtCapacitor.ESL = capacitor.ESL;
             }

             return cmtCapacitor;
         }
        /// <summary>
        /// Picks a calculator class by controller type and attaches an error amplifier to it. Every
        /// branch assigns a calculator, so SetAmplifier always receives a non-null object. Types
        /// with no matching case fall to the base GainPhaseCalculator.
        /// </summary>
        protected GainPhaseCalculator GainPhaseCalculatorFactory( ControllerTypes ContType)
        {
            // Converts the controller's open-loop gain from dB to a ratio: 60 dB gives 10^(60/20)
            // = 1000.
            double aol = Math.Pow(10, this._Controller.ErrorAmpOpenLoopGain / 20.0);
            // This is the amplifier used by cases that do not replace it: an op-amp built from the
            // controller's gain-bandwidth and the ratio above. Most cases that reassign amp pass
            // fixed arguments instead of the controller's data.
            Amplifier amp = new AmplifierOpAmp(this._Controller.ErrorAmpGainBandwidthFreq, aol);

           GainPhaseCalculator GainPhaseAnalysis = null;
            
            switch (ContType)
            {
                case ControllerTypes.TPS5430:
                case ControllerTypes.TPS5420:
                case ControllerTypes.TPS5410:
                case ControllerTypes.TPS5450:
                case ControllerTypes.TPS5431:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS543x(); break;

                case ControllerTypes.TPS54310:
                case ControllerTypes.TPS54610:
                case ControllerTypes.TPS54910:
                case ControllerTypes.TPS54010:
                case ControllerTypes.TPS54110:
                case ControllerTypes.TPS54810:
                case ControllerTypes.TPS54317:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54x10(); break;

                case ControllerTypes.TPS54311:
                case ControllerTypes.TPS54312:
                case ControllerTypes.TPS54313:
                case ControllerTypes.TPS54314:
                case ControllerTypes.TPS54315:
                case ControllerTypes.TPS54316:
                case ControllerTypes.TPS54611:
                case ControllerTypes.TPS54612:
                case ControllerTypes.TPS54613:
                case ControllerTypes.TPS54614:
                case ControllerTypes.TPS54615:
                case ControllerTypes.TPS54616:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54311(); break;

                case ControllerTypes.TPS40222:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS40222();
                    // This case keeps the controller's gain-bandwidth and gain ratio and adds a
                    // third fixed argument to an AmplifierTransAmp.
                    amp = new AmplifierTransAmp(this._Controller.ErrorAmpGainBandwidthFreq, aol, 11 * Math.Pow(10, -6));
                    break;

                case ControllerTypes.TPS62200:
                case ControllerTypes.TPS62201:
                case ControllerTypes.TPS62202:
                case ControllerTypes.TPS62203:
                case ControllerTypes.TPS62204:
                case ControllerTypes.TPS62205:
                case ControllerTypes.TPS62207:
                case ControllerTypes.TPS62208:
                case ControllerTypes.TPS62110:
                case ControllerTypes.TPS62111:
                case ControllerTypes.TPS62112:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS6220x(); break;

                case ControllerTypes.TPS63000:
                case ControllerTypes.TPS63001:
                case ControllerTypes.TPS63002:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS6300x(); break;

                case ControllerTypes.TPS62240:
                case ControllerTypes.TPS62242:
                case ControllerTypes.TPS62243:
                case ControllerTypes.TPS62260:
                case ControllerTypes.TPS62261:
                case ControllerTypes.TPS62262:
                case ControllerTypes.TPS62263:
                case ControllerTypes.TPS62290:
                case ControllerTypes.TPS62291:
                case ControllerTypes.TPS62293:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS62240(); break;

                case ControllerTypes.TPS54350:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54350(); break;

                case ControllerTypes.TPS54283:
                case ControllerTypes.TPS54286:
                case ControllerTypes.TPS54383:
                case ControllerTypes.TPS54386:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS5428x(); break;

                case ControllerTypes.TPS54352:
                case ControllerTypes.TPS54353:
                case ControllerTypes.TPS54354:
                case ControllerTypes.TPS54355:
                case ControllerTypes.TPS54356:
                case ControllerTypes.TPS54357:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS5435x(); break;

                case ControllerTypes.TPS40210:
                case ControllerTypes.TPS40211:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS40210(); break;
                case ControllerTypes.TPS54331:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54331();
                    // TPS54331, and the cases below that assign amp, build the amplifier entirely
                    // from fixed arguments. Any controller data for the error amplifier is not
                    // used for these types.
                    amp = new AmplifierTransAmp(2702000, 800.4, 92000.0e-9);
                    break;

                case ControllerTypes.TPS54060:
                case ControllerTypes.TPS54040:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54060();
                    amp = new AmplifierTransAmp(2700000, 10000, 97000.0e-9);
                    break;

                case ControllerTypes.TPS54160:
                case ControllerTypes.TPS54140:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54160();
                    amp = new AmplifierTransAmp(2700000, 10000, 97000.0e-9);
                    break;

                case ControllerTypes.TPS61087:
                case ControllerTypes.TPS61085:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS61087();
                    amp = new AmplifierTransAmp(5000000, 100, 107000.0e-9);
                    break;
					
				case ControllerTypes.TPS40077:
					GainPhaseAnalysis = new GainPhaseCalculatorTPS40077();
					break;

                case ControllerTypes.TPS54231:
                case ControllerTypes.TPS54233:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54231();
                    amp = new AmplifierTransAmp(2702000, 800, 92000.0e-9);
                    break;
                case ControllerTypes.TPS54332:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54332();
                    amp = new AmplifierTransAmp(2702000, 800, 92000.0e-9);
                    break;
                case ControllerTypes.TPS54232:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54232();
                    amp = new AmplifierTransAmp(2702000, 800, 92000.0e-9);
                    break;
                
                case ControllerTypes.TPS63030:
                case ControllerTypes.TPS63031:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS6303x();
                    break;

                case ControllerTypes.TPS54620:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54620();
                    amp = new AmplifierTransAmp(10000000, 3100, 1300.0e-6);
                    break;

                case ControllerTypes.TPS54418:
                case ControllerTypes.TPS54218:
                case ControllerTypes.TPS54318:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54418();
                    amp = new AmplifierTransAmp(4476000, 500, 225e-6);
                    break;

                case ControllerTypes.TPS61175:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS61175();
                    break;

				case ControllerTypes.TPS62230:
                case ControllerTypes.TPS62231:
                case ControllerTypes.TPS62232:
					// These types, like the TPS6122x group below, get EmptyGainPhaseCalculator,
					// which still receives the op-amp built from controller data.
					GainPhaseAnalysis = new EmptyGainPhaseCalculator();
					break;

                case ControllerTypes.TPS61220:
                case ControllerTypes.TPS61221:
                case ControllerTypes.TPS61222:
                    GainPhaseAnalysis = new EmptyGainPhaseCalculator();
                    break;

                case ControllerTypes.TPS55386:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS5538x();
                    break;
                case ControllerTypes.TPS61170:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS61170();
                    amp = new AmplifierTransAmp(5000000, 2400, 400.0e-6);
                    break;
                case ControllerTypes.TPS61240:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS61240();
                    amp = new AmplifierTransAmp(2100000, Math.Pow(10.0, 4.0), 23e-6);
                    break;

                case ControllerTypes.TPS55383:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS55383();
					break;

                case ControllerTypes.TPS55332Q1:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS55332();
                    break;

                case ControllerTypes.TPS54291:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS5429x();
                    break;
                case ControllerTypes.TPS54290:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54290();
                    break;
                case ControllerTypes.TPS54292:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54292();
                    break;
                case ControllerTypes.TPS40140:
                    // The TPS40140 calculator depends on the design mode: MultiPhase gets
                    // GainPhaseCalculatorTPS40140, and every other mode gets
                    // GainPhaseCalculatorTPS40140DualOutput.
                    if (_DesignMode == DesignOperationMode.MultiPhase)
                    {
                        GainPhaseAnalysis = new GainPhaseCalculatorTPS40140();
                    }
                    else
                    {
                        GainPhaseAnalysis = new GainPhaseCalculatorTPS40140DualOutput();
                    }
                    break;
                case ControllerTypes.TPS54260:
                case ControllerTypes.TPS54240:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54260();
                    amp = new AmplifierTransAmp(2700000, 10000, 317000.0e-9);
                    break;
                
                case ControllerTypes.TPS54320:
                    // TPS54320 shares the generic current-mode CMT calculator, and TPS40170 and
                    // TPS40400 share the voltage-mode one, instead of having classes of their own.
                    GainPhaseAnalysis = new GainPhaseCalculatorCmtCurrentMode();
                    amp = new AmplifierTransAmp(10000000, 3100, 1300.0e-6);
                    break;
                
				case ControllerTypes.TPS56121:
					GainPhaseAnalysis = new GainPhaseCalculatorTPS56x21();
					// TPS56121 and TPS56221 use the same calculator class and an op-amp built from
					// fixed arguments.
					amp = new AmplifierOpAmp(24000000, Math.Pow(10.0, 4.0));
					break;

                case ControllerTypes.TPS56221:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS56x21();
                    amp = new AmplifierOpAmp(24000000, Math.Pow(10.0, 4.0));
                    break;
                case ControllerTypes.TPS40170:
                    GainPhaseAnalysis = new GainPhaseCalculatorCmtVoltageMode();
                    break;
                case ControllerTypes.TPS54521:
                    GainPhaseAnalysis = new GainPhaseCalculatorTPS54521();
                    amp = new AmplifierTransAmp(10000000, 494, 1300.0e-6);
                    break;
                case ControllerTypes.TPS40400:
                    GainPhaseAnalysis = new GainPhaseCalculatorCmtVoltageMode();
                    break;
                case ControllerTypes.TPS54478:
					GainPhaseAnalysis = new GainPhaseCalculatorCmtCurrentModeWithType3Comp();
					amp = new AmplifierTransAmp(1000000, 495, 225.0e-6);
                    break;
                default:
                    // Unlisted controller types keep the default op-amp built from controller
                    // data.
                    GainPhaseAnalysis = new GainPhaseCalculator();
                    break;
            }

            // Runs for every branch, attaching either the default op-amp or the amplifier a case
            // assigned.
            GainPhaseAnalysis.SetAmplifier(amp);

            return GainPhaseAnalysis;
        }

		/// <summary>
		/// Uses the default divider values with no user overrides, by passing null for both.
		/// </summary>
		public void SetVoltageDividerValues(int ChannelNum, out double TopDividerValue, out double BotDividerValue)
		{
			SetVoltageDividerValues(ChannelNum, out TopDividerValue, out BotDividerValue, null, null);
		}

		/// <summary>
		/// This function will set Top and Bottom divider resistor value. 
		/// If Default top divider exist, it will set divider to that. Otherwise, if Default bottom divider exist, it will set divider to that. 
		/// if none exist it will throw exception
		/// </summary>
		public virtual void SetVoltageDividerValues(int ChannelNum, out double TopDividerValue, out double BotDividerValue, double? UserSetTopDividerValue, double? UserSetBotDividerValue)
        {
            // Fills TopDividerValue and BotDividerValue and writes them as 1%, 1/16 W targets on
            // the channel's divider sockets. The top default takes priority: when
            // ResistorDividerTopValueDefault is set, the top comes from the user value or the
            // default, and the bottom is computed. Only when it is absent is the bottom fixed and
            // the top computed. A user value for the side that is computed has no effect. Throws
            // when neither default exists.
            TopDividerValue = -1;
            TopDividerValue = -1;
            Socket c_RTop, c_RBot;
			if (ResistorDividerTopValueDefault != null)
			{
                if (UserSetTopDividerValue == null)
                {
				TopDividerValue = ResistorDividerTopValueDefault.Value;
			}
                else
                {
                    TopDividerValue = UserSetTopDividerValue.Value;
                }

				// The bottom is derived from Vout, Vref and the fixed top, with FindSmallerOrEqual
				// as the standard value option. By the usual relation Vout = Vref(1 + Rtop/Rbot),
				// a 10 kΩ top with 3.3 V out and a 0.8 V reference needs 3.2 kΩ before any
				// standard-value choice.
				BotDividerValue = PartSpecificationResistorVoltageDivider.CalculateValueForBottomResistorBasedOnTop(
                    _DesignSpecToUse.GetChannel(ChannelNum).Vout, _Controller.Vref, TopDividerValue, StandardValueOptions.FindSmallerOrEqual);
			}
			else if (ResistorDividerBotValueDefault != null)
			{
                if (UserSetBotDividerValue == null)
                {
				BotDividerValue = ResistorDividerBotValueDefault.Value;
			}
                else
                {
                    BotDividerValue = UserSetBotDividerValue.Value;
                }
				// This is the mirror case, with FindLargerOrEqual passed. With 3.3 V out, a 0.8 V
				// reference and 10 kΩ fixed at the bottom, the relation gives a 31.25 kΩ top.
				TopDividerValue = PartSpecificationResistorVoltageDivider.CalculateValueForTopResistorBasedOnBottom(
                    _DesignSpecToUse.GetChannel(ChannelNum).Vout, _Controller.Vref, BotDividerValue, StandardValueOptions.FindLargerOrEqual);
			}
			else
			{
				// Nothing in RetrievePopulatedGainPhaseCalculator catches this, so the exception
				// reaches its caller.
				throw new Exception("Error in SetVoltageDividerValues. No default divider values were set for this device. SwitcherPro can't calculate the voltage divider resistor values.");
			}

			//Select the voltage top divider values based on the details selected
			if (TopDividerValue < 0)
			{
                // A negative value, whether from the default, the user or the calculation, makes
                // this role use an open part through SelectOpenResitorForRole instead of a written
                // target.
                SelectOpenResitorForRole(ChannelNum, ElementRoles.ResistorCompTopDivider);
			}
			else
			{
				// When the channel has no top divider socket, the value is still returned through
				// the out parameter but is written nowhere.
				c_RTop = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
			    if (c_RTop != null)
			    {
					c_RTop.Target.ValueMax = TopDividerValue;
					c_RTop.Target.Tolerance = ToleranceSpecifications.OnePercent;
					c_RTop.Target.WattageRatingTarget = Resistor.SixteenthWatt;
			    }
			}

			if (BotDividerValue < 0)
			{
                // The bottom resistor follows the same rule: a negative value selects an open
                // part, and a missing socket leaves the value only in the out parameter.
                SelectOpenResitorForRole(ChannelNum, ElementRoles.ResistorCompBotDivider);
			}
			else
			{
				c_RBot = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
			    if (c_RBot != null)
			    {
			        c_RBot.Target.ValueMax = BotDividerValue;
			        c_RBot.Target.Tolerance = ToleranceSpecifications.OnePercent;
			        c_RBot.Target.WattageRatingTarget = Resistor.SixteenthWatt;
			    }
			}
        }
        #endregion
    }
}
