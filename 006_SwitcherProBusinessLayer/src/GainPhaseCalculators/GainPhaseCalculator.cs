using System;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using JalroBex.ProTools.Elements;
using Capacitor = SwitcherPro.BusinessLayer.Design.Capacitor;
using Inductor = SwitcherPro.BusinessLayer.Design.Inductor;
using SwitcherPro.BusinessLayer.LoopResponse;
using SwitcherPro.BusinessLayer.LoopResponse.LoopModelingDataObjects;
using SwitcherPro.BusinessLayer.LoopResponse.Ge;
using SwitcherPro.BusinessLayer.LoopResponse.Fm;
using SwitcherPro.BusinessLayer.LoopResponse.XLC;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
	#region Summary
	// This calculator calculates compensation components and the various poles and zeroes that result from those compensation network components.
	// This calculator also calculates the crossover frequency and phase
	//
	// Compensation circuitry is topology dependant and is included in the "Amplifier" objects, which are schematic objects.
	// Therefore, each object has an instance of "Amplifier" in memory.
	// This class heavily references those compensation components
	//
	// ***IMPORTANT***
	// A different method of determining the LC cross over and the Wpt cross over was adopted later, so this is not exactly what is 
	// resulting from the original definition of LCcorner.
	// So, we are not using LC corner anymore, we will hereby refer to this point as "PowerStageCrossover". 
	// Now, _freqLCcorner is the frequency of the complex conjugate poles, the frequency marking the disapearence of some high frequency peak in the Wpt which depends
	// on esr zero... whichever... the message is that each "GainPhaseCalculator" object should calculate this for you.
	#endregion
	public class GainPhaseCalculator
	{
		private const int NUMBER_POINTS = 150;

		#region Inputs
		/// <summary>
		/// Controller summary
		/// </summary>
		public Controller _Controller;
		/// <summary>
		/// Inductor summary
		/// </summary>
		protected Inductor _inductor;
		/// <summary>
		/// Capacitor summary
		/// </summary>
		protected Capacitor _capacitor;
		/// <summary>
		/// Mixed Capacitor support: High Frequency Capacitor
		/// </summary>
		protected Capacitor _capacitorHighFrequency;
		/// <summary>
		/// C3 Capacitor for FTLC
		/// </summary>
		protected Capacitor _capacitor3;
		/// <summary>
		/// Error amplifier instance summary
		/// </summary>
		protected Amplifier _errorAmplifier;

		private double _freqDominantPole;
		#endregion

		#region Outputs
		/// <summary>
		/// Freq cross over calculated summary
		/// </summary>
		protected double _freqCrossOverCalculated;
		/// <summary>
		/// Freq cross over target summary
		/// </summary>
		protected double _freqCrossOverTarget;
		/// <summary>
		/// Freq power stage cross over summary
		/// </summary>
		protected double _freqPowerStageCrossOver;
		/// <summary>
		/// Freq LC cross over summary
		/// </summary>
		protected double _freqLCcorner;
		/// <summary>
		/// Freq ESR zero summary
		/// </summary>
		protected double _freqESRzero;
		/// <summary>
		/// Freq integrator pole cross over summary
		/// </summary>
		protected double _freqIntegratorPoleCrossOver;
		/// <summary>
		/// Freq switching summary
		/// </summary>
		protected double _freqSwitching;
		/// <summary>
		/// KAgressive summary
		/// </summary>
		protected double _kAgressive;
		/// <summary>
		/// KPulse Width Modulator summary
		/// </summary>
		protected double _kPulseWidthModulator;
		/// <summary>
		/// Volts_In summary
		/// </summary>
		protected double _voltsIn;
		/// <summary>
		/// _Volts Out summary
		/// </summary>
		protected double _voltsOut;
		/// <summary>
		/// Volts Reference summary
		/// </summary>
		protected double _voltsReference;
		/// <summary>
		/// Current out summary
		/// </summary>
		protected double _currentOut;
		/// <summary>
		/// _Current Resistance fet top summary
		/// </summary>
		protected double _resistanceFETtop;
		/// <summary>
		/// _Num f et s_ top summary
		/// </summary>
		protected double _numFETsTop;
		/// <summary>
		/// Phase target summary
		/// </summary>
		protected double _phaseMarginTarget;
		/// <summary>
		/// Phase required summary (bare minimum)
		/// </summary>
		protected double _phaseMarginRequired;
        #endregion

		#region Error Amplifier Outputs
		/// <summary>
		/// Calculated K factor
		/// </summary>
		protected double _Kfactor;
		/// <summary>
		/// Amp Pole Frequency 2 summary
		/// </summary>
		protected double _Fp2;
		/// <summary>
		/// Amp Pole Frequency 1 summary
		/// </summary>
		protected double _Fp1;
		/// <summary>
		/// Amp Zero Frequency 1 summary
		/// </summary>
		protected double _Fz1;
		/// <summary>
		/// Amp Zero Frequency 2 summary
		/// </summary>
		protected double _Fz2;
		#endregion

		#region Calculated Compensation Component Values
		/// <summary>
		/// R1 compensation component summary
		/// </summary>
		protected double _R1;
		/// <summary>
		/// R2 compensation component summary
		/// </summary>
		protected double _R2;
		/// <summary>
		/// R3 compensation component summary
		/// </summary>
		protected double _R3;
        /// <summary>
		/// R5 compensation component summary
		/// </summary>
		protected double _R5;
		/// <summary>
		/// C6 compensation component summary
		/// </summary>
		protected double _C6;
		/// <summary>
		/// C7 compensation component summary
		/// </summary>
		protected double _C7;
		/// <summary>
		/// C8 compensation component summary
		/// </summary>
		protected double _C8;
        /// <summary>
        /// ExtraErrorAmpPoleFreq summary
        /// </summary>
        protected double _ExtraErrorAmpPoleFreq;
		#endregion

		#region Prvate variables used to facilitate calcs and graphs
		/// <summary>
		/// Voltage Drop across diode summary
		/// </summary>
		protected double _voltageDropDiode;

		protected bool _ModeDCM;

        protected LoopResponseBase CmtGeBlock;
        protected LoopResponseBase CmtGeBlockArtificialPole;
        protected LoopResponseBase CmtFmBlock;
        protected LoopResponseBase CmtGiBlock;
        protected LoopResponseBase CmtRiBlock;
        protected LoopResponseBase CmtHeBlock;
        protected LoopResponseBase CmtGVBlock;
        protected LoopResponseBase CmtXLCBlock;

        protected bool UseCmtBlocks;

        protected bool AllowAutoType2Type3CompSwitch;

        private bool _isUsingType3Comp;

        protected int _numberOfPhases = 1;

        #endregion
      
		#region Constructors
		public GainPhaseCalculator()
		{
			_inductor = new Inductor();
			_capacitor = new Capacitor();
		}

        public GainPhaseCalculator(
			double Vin, 
			double Vout, 
			double Vref, 
			double Iout,
			double RdsonTtotal,
			double FreqSW, 
			double L,
			double ResistanceL,
			double CapValue,
			int CapQty,
			double CapESRMax,
			double KPWM_val,
			Amplifier ErrorAmpInstance,
			double Kagr_Val,		
			double PhaseTarget,
			double VDropRectifierDiode,
            Controller _Cont,
            double RTopDividerValue,
            double RBotDividerValue)	
		{
            _inductor = new Inductor();
            _capacitor = new Capacitor();
            SetInputParameters(
				Vin,
				Vout, 
				Vref, 
				Iout,
				RdsonTtotal,
				FreqSW, 
				L,
				ResistanceL,
				CapValue,
				CapQty,
				CapESRMax,
				KPWM_val,
				ErrorAmpInstance,
				Kagr_Val,		
				PhaseTarget,
				VDropRectifierDiode,
					 _Cont,
                     _numberOfPhases,
                     RTopDividerValue, RBotDividerValue);
		}
		#endregion

		#region Public interface for input and output 

		public virtual OperationResult SetInputParameters(
            double Vin,
            double Vout,
            double Vref,
            double Iout,
            double RdsonTtotal,
            double FreqSW,
            double L,
            double ResistanceL,
            double CapValue,
            int CapQty,
            double CapESRMax,
            double KPWM_val,
            Amplifier ErrorAmpInstance,
            double Kagr_Val,
            double PhaseTarget,
            double LowSideDiodeVoltage,
            Controller _Cont,
            int numberOfPhases,
            double RTopDividerValue,
            double RBotDividerValue)
		{
			_Controller = _Cont;

            if (Vin <= 0)
            {
                return new OperationResult(false, "Bad Vin");
            }

            if (Vout <= 0)
            {
                return new OperationResult(false, "Bad Vout");
            }

            if (Vout > Vin)
            {
                return new OperationResult(false, "Vout must be less than VinMin");
            }

            if (Iout <= 0)
            {
                return new OperationResult(false, "Bad IoutMax");
            }

			if (RdsonTtotal <= 0)
			{
                return new OperationResult(false, "Bad RdsonTtotal");
			}
			else if (RdsonTtotal > 10)
			{
                return new OperationResult(false, "Bad RdsonTtotal");
			}

            if (FreqSW < 1)
            {
                return new OperationResult(false, "Bad Freq Switching");
            }

            if (L <= 0)
            {
                return new OperationResult(false, "Bad L Value");
            }

			if (ResistanceL <= 0)
			{
                return new OperationResult(false, "Bad L resitance value");
			}

			if (CapESRMax <= 0)
			{
                return new OperationResult(false, "Bad ESRMax Value");
			}

			if(CapValue <= 0)
			{
                return new OperationResult(false, "Bad Cap Value");
			}

			if(CapQty <= 0)
			{
                return new OperationResult(false, "Bad Cap Qty");
            }

            // This block reads _errorAmplifier before it is assigned below, so it sees the
            // amplifier set by an earlier call, or null on a first call.
            if (RTopDividerValue <= 0 || RBotDividerValue <= 0)
            {
                if (RTopDividerValue > 0 && _errorAmplifier is AmplifierOpAmp)
                {
                    // A tiny value stands in for a missing divider resistor so that products and
                    // sums in the formulas stay finite without affecting the response.
                    RBotDividerValue = 1e-17;
                }
                else if (RTopDividerValue > 0 && _errorAmplifier is AmplifierTransAmp)
                {
                    RTopDividerValue = 1e-17;
                    RBotDividerValue = 1e-17;
                }
                else if (RBotDividerValue > 0 && _errorAmplifier is AmplifierTransAmp)
                {
                    RBotDividerValue = 1e-17;
                    RTopDividerValue = 1e-17;
                }
            }


            if (ErrorAmpInstance != null)
            {
                _errorAmplifier = ErrorAmpInstance;
            }
            else
            {
                return new OperationResult(false, "Bad Error Amplifier Instance");
            }

            _R1 = RTopDividerValue;
            _R2 = RBotDividerValue;

            _voltsIn = Vin;
            _voltsOut = Vout;
			_voltsReference = Vref;
            _currentOut = Iout;
            // This guard cannot trigger after the Iout check above. It keeps _resistanceLoad from
            // becoming zero.
            if (_currentOut <= 0) { _currentOut = .001; }

            _resistanceFETtop = RdsonTtotal;
            _freqSwitching = FreqSW;
            _inductor.Value = L;
            _inductor.DCR = ResistanceL;
			_capacitor.Value = CapValue;
			_capacitor.Quantity = CapQty;
			_capacitor.MaxESR = CapESRMax;
            _kAgressive  = Kagr_Val;
            _kPulseWidthModulator = KPWM_val;
			_phaseMarginTarget = PhaseTarget;

            // 30 degrees is the fixed bare-minimum margin, matching the hard-coded 30 in
            // CheckForPhaseDipBetweenTwoFreq.
            _phaseMarginRequired = 30;

			_voltageDropDiode = LowSideDiodeVoltage;
            _numberOfPhases = numberOfPhases;

            return new OperationResult(true, "Set Inputs Completed Successfully");
		}

        /// <summary>
        /// Mixed Capacitor Model (MCM) implementation
        /// </summary>
        /// <param name="cBulk">bulk capacitor for input/output</param>
        /// <param name="cHighFrequency">additional decoupling capacitor to improve HF response</param>
        /// <returns></returns>
        public OperationResult InitializeMixedCapacitorForLoop(Capacitor cBulk, Capacitor cHighFrequency)
        {
            // clone necessary design properties so this instance can be initialized
            _capacitor = new Capacitor();
            // The clones keep later edits to the caller's capacitors out of this calculator; the
            // new Capacitor objects created just before are discarded.
            _capacitor = (Capacitor)cBulk.Clone();
            _capacitorHighFrequency = new Capacitor();
            _capacitorHighFrequency = (Capacitor)cHighFrequency.Clone();
            return new OperationResult(true, "Mixed capacitor model initialized successfully");
        }

		public virtual OperationResult SetInputParameters(LoopModelingConditions conditions,   LoopModelingPowerStageComponents powerstageComponents,   LoopModelingComponents compensationComponents,   PowerStageControllerProperties pscontrollerProperties, ElementChannels elChannels, int channelNum, Design.Design designHandle)
		{
            // These flags must be set before validation and processing, because
            // PopulateCompValuesFromDesignSockets reads them.
            UseCmtBlocks = designHandle.UseCmtBlocks;
            AllowAutoType2Type3CompSwitch = designHandle.AllowAutoType2Type3CompSwitch;

			//1.	Check if all inputs are valid
			OperationResult or = ValidateInputParameters(conditions,   powerstageComponents,   compensationComponents,   pscontrollerProperties);
			if(or.Success == false)
			{
				return or;
			}

			//2.	Initialize all inputs
			or = ProcessInputParameters(conditions,   powerstageComponents,   compensationComponents,   pscontrollerProperties, elChannels, channelNum);
			if(or.Success == false)
			{
				return or;
			}
            //3.    Create behavior instances for the calculator
            or = BuildCmtBehaviorInstance(designHandle, conditions,   powerstageComponents,   compensationComponents,   pscontrollerProperties);
            if (or.Success == false)
            {
                return or;
            }

			return new OperationResult(true, DesignMessageResource.CmtSetInputParameterComplete);
		}

		
		/// <summary>
		/// 1.	Check if all inputs are valid
		/// </summary>
		/// <param name="conditions"></param>
		/// <param name="powerstageComponents"></param>
		/// <param name="compensationComponents"></param>
		/// <param name="pscontrollerProperties"></param>
		/// <returns></returns>
		protected virtual OperationResult ValidateInputParameters(LoopModelingConditions conditions,   LoopModelingPowerStageComponents powerstageComponents,   LoopModelingComponents compensationComponents,   PowerStageControllerProperties pscontrollerProperties)
		{
            if (conditions.Vin <= 0)
            {
                return new OperationResult(false, DesignMessageResource.IncorrectVinMax);
            }

            if (conditions.Vout <= 0)
            {
                return new OperationResult(false, DesignMessageResource.IncorrectVout);
            }

            if (powerstageComponents.Controller.Topology == ControllerTopologies.Boost)
			{
                if (conditions.Vout < conditions.Vin)
                {
                    return new OperationResult(false, DesignMessageResource.BoostCheckFailed);
                }
			}
            else if (powerstageComponents.Controller.Topology == ControllerTopologies.Buck)
			{
                if (conditions.Vout > conditions.Vin)
                {
                    return new OperationResult(false, DesignMessageResource.BuckCheckFailed);
                }
			}

            if (conditions.Iout <= 0)
            {
                return new OperationResult(false, DesignMessageResource.IncorrectIout);
            }

            if (powerstageComponents.MosFETHighSide.RDSon25 <= 0 ||
				powerstageComponents.MosFETHighSide.RDSon25 > 10)
			{
                return new OperationResult(false, DesignMessageResource.IncorrectMosFetRdson);
			}

            if (conditions.SwitchingFrequencyHz < 1)
            {
                return new OperationResult(false, DesignMessageResource.IncorrectFsw);
            }

            if (powerstageComponents.Inductor.Value <= 0)
            {
                return new OperationResult(false, DesignMessageResource.IncorrectInductorValue);
            }

			if (powerstageComponents.Inductor.DCR <= 0)
			{
                return new OperationResult(false, DesignMessageResource.IncorrectInductorDcr);
			}

			if (powerstageComponents.CapacitorOutBulk.MaxESR <= 0)
			{
                return new OperationResult(false, DesignMessageResource.IncorrectCapacitorEsr);
			}

			if(powerstageComponents.CapacitorOutBulk.Value <= 0)
			{
                return new OperationResult(false, DesignMessageResource.IncorrectCapacitorValue);
			}

			if(powerstageComponents.CapacitorOutBulk.Quantity <= 0)
			{
                return new OperationResult(false, DesignMessageResource.IncorrectCapacitorQuantity);
            }

            // Negative divider values are clamped to 1e-17 here; values of exactly 0 are left for
            // the socket lookup below to fill.
            if (compensationComponents.ResistorCompTopDivider.Value < 0)
            {
                compensationComponents.ResistorCompTopDivider.Value = 1e-17;
            }

            if (compensationComponents.ResistorCompBotDivider.Value < 0)
            {
                compensationComponents.ResistorCompBotDivider.Value = 1e-17;
            }
		
			return new OperationResult(true, DesignMessageResource.BasicInputCheckComplete);
		}
		/// <summary>
		/// 2.	Initialize all inputs
		/// </summary>
		/// <param name="conditions"></param>
		/// <param name="powerstageComponents"></param>
		/// <param name="compensationComponents"></param>
		/// <param name="pscontrollerProperties"></param>
		/// <returns></returns>
		protected virtual OperationResult ProcessInputParameters(LoopModelingConditions conditions,   LoopModelingPowerStageComponents powerstageComponents,   LoopModelingComponents compensationComponents,   PowerStageControllerProperties pscontrollerProperties, ElementChannels elChannels, int channelNum)
		{
			_R1 = compensationComponents.ResistorCompTopDivider.Value;
			_R2 = compensationComponents.ResistorCompBotDivider.Value;
            _voltsIn = conditions.Vin;
			_voltsOut = conditions.Vout;
            _voltsReference = powerstageComponents.Controller.Vref; //this is the reference voltage in "controller"
			_currentOut = conditions.Iout;

            _Controller = powerstageComponents.Controller;
			_resistanceFETtop = powerstageComponents.MosFETHighSide.RDSon25;
			_freqSwitching = conditions.SwitchingFrequencyHz;
			_inductor = powerstageComponents.Inductor;
			_capacitor = powerstageComponents.CapacitorOutBulk;
            _capacitorHighFrequency = powerstageComponents.CapacitorOutHighFreq;

            _capacitor3 = powerstageComponents.CapacitorOutC3;

            _kAgressive = pscontrollerProperties.KaggressiveFactor;
			_kPulseWidthModulator = conditions.KpwmGain;
			_phaseMarginTarget = conditions.MinPhaseMargin;

			_phaseMarginRequired = 30;

			_voltageDropDiode = 0;
			//This drop is because of the reverse conductivity of the 
			//rectifier.  In continuous conduction, the body diode does not conduct, since 
			//the voltage across the rectifier (including the output inductor) is negative.
			//BUT in Discontinuous, the body diode becomes the rectifier for the
			//freewheel current path, and then the voltage is that of the
			//diode dropped across it.  This is definitely the case with 
			//a MOSFET.  
			if (powerstageComponents.Rectifier != null)
			{
				_voltageDropDiode = powerstageComponents.Rectifier.VoltageForward;
			}
			_numberOfPhases = powerstageComponents.Controller.NumberOfPhases;

			PopulateCompValuesFromDesignSockets(elChannels, channelNum, compensationComponents);
			_R1 = compensationComponents.ResistorCompTopDivider.Value;
			_R2 = compensationComponents.ResistorCompBotDivider.Value;
			return new OperationResult(true, DesignMessageResource.ProcessInputParameterComplete);
		}

		protected virtual OperationResult PopulateCompValuesFromDesignSockets(ElementChannels elChannels, int channelNum, LoopModelingComponents compensationComponents)
		{
			OperationResult ret = new OperationResult(false, "");
            
            if (elChannels != null)
            {
                // Only components left at exactly 0 are filled. A resistor with no socket becomes
                // 1e19, which acts as an open circuit; a missing capacitor becomes 1e-17, which
                // also acts as an open circuit.
                if (compensationComponents.ResistorCompTopDivider.Value == 0.0)
                {
                    Socket sock = elChannels.getSocket(channelNum, ElementRoles.ResistorCompTopDivider);
                    if (sock != null && sock.Component != null)
                    {
                        compensationComponents.ResistorCompTopDivider.Value = ((Resistor)sock.Component).Value;
                    }
                    else
                    {
                        compensationComponents.ResistorCompTopDivider.Value = 1e19;
                    }
                }

                if (compensationComponents.ResistorCompBotDivider.Value == 0.0)
                {
                    Socket sock = elChannels.getSocket(channelNum, ElementRoles.ResistorCompBotDivider);
                    if (sock != null && sock.Component != null)
                    {
                        compensationComponents.ResistorCompBotDivider.Value = ((Resistor)sock.Component).Value;
                    }
                    else
                    {
                        compensationComponents.ResistorCompBotDivider.Value = 1e19;
                    }
                }

                if (compensationComponents.ResistorCompR3.Value == 0.0)
                {
                    Socket sock = elChannels.getSocket(channelNum, ElementRoles.ResistorCompR3);
                    if (sock != null && sock.Component != null)
                    {
                        compensationComponents.ResistorCompR3.Value = ((Resistor)sock.Component).Value;
                    }
                    else
                    {
                        compensationComponents.ResistorCompR3.Value = 1e19;
                    }
                }

                if (compensationComponents.ResistorCompR4.Value == 0.0)
                {
                    Socket sock = elChannels.getSocket(channelNum, ElementRoles.ResistorCompExtraR);
                    if (sock != null && sock.Component != null)
                    {
                        compensationComponents.ResistorCompR4.Value = ((Resistor)sock.Component).Value;
                    }
                    else
                    {
                        compensationComponents.ResistorCompR4.Value = 1e19;
                    }
                }

                if (compensationComponents.ResistorCompR5.Value == 0.0)
                {
                    Socket sock = elChannels.getSocket(channelNum, ElementRoles.ResistorCompR5);
                    if (sock != null && sock.Component != null)
                    {
                        compensationComponents.ResistorCompR5.Value = ((Resistor)sock.Component).Value;
                    }
                    else if (UseCmtBlocks && AllowAutoType2Type3CompSwitch && _errorAmplifier is AmplifierTransAmp)
                    {
                        //CMT is designed to support incomplete compensation
                        //Set incorrect values to an extremely small value so the CMT can be designed, but not impact the model frequency response
                        compensationComponents.ResistorCompR5.Value = 1e-17;
                    }
                    else
                    {
                        compensationComponents.ResistorCompR5.Value = 1e19;
                    }
                }

                if (compensationComponents.CapacitorCompC6.Value == 0.0)
                {
                    Socket sock = elChannels.getSocket(channelNum, ElementRoles.CapacitorCompC6);
                    if (sock != null && sock.Component != null)
                    {
                        compensationComponents.CapacitorCompC6.Value = ((Capacitor)sock.Component).Value;
                    }
                    else
                    {
                        //CMT is designed to support incomplete compensation
                        //Set incorrect values to an extremely small value so the CMT can be designed, but not impact the model frequency response
                        compensationComponents.CapacitorCompC6.Value = 1e-17;
                    }
                }

                if (compensationComponents.CapacitorCompC7.Value == 0.0)
                {
                    Socket sock = elChannels.getSocket(channelNum, ElementRoles.CapacitorCompC7);
                    if (sock != null && sock.Component != null)
                    {
                        compensationComponents.CapacitorCompC7.Value = ((Capacitor)sock.Component).Value;
                    }
                    else
                    {
                        compensationComponents.CapacitorCompC7.Value = 1e-17;
                    }
                }

                if (compensationComponents.CapacitorCompC8.Value == 0.0)
                {
                    Socket sock = elChannels.getSocket(channelNum, ElementRoles.CapacitorCompC8);
                    if (sock != null && sock.Component != null)
                    {
                        compensationComponents.CapacitorCompC8.Value = ((Capacitor)sock.Component).Value;
                    }
                    else
                    {
                        compensationComponents.CapacitorCompC8.Value = 1e-17;
                    }
                }

                // The value is always forced to open circuit, whatever a socket holds.
                compensationComponents.ResistorRextra.Value = 1e19;

                ret.Success = true;
                ret.UserMessage = DesignMessageResource.CompensationValuesCheckComplete;
            }
            else
            {
                ret.AddToUserMessage(DesignMessageResource.CompensationValuesIncorrect); 
            }
			return ret;
		}
		/// <summary>
		/// Create behavior instances for the calculator
		/// </summary>
		protected virtual OperationResult BuildCmtBehaviorInstance(Design.Design designHandle, LoopModelingConditions conditions, LoopModelingPowerStageComponents powerstageComponents, LoopModelingComponents compensationComponents, PowerStageControllerProperties pscontrollerProperties)
			{
            // Any factory failure is reported as a single generic error. Blocks built before the
            // failure stay assigned.
            try
            {
                CmtFmBlock = CmtBehaviorFactory.GetFmInstance(designHandle, conditions, powerstageComponents, compensationComponents, pscontrollerProperties);
                CmtGeBlock = CmtBehaviorFactory.GetGeInstance(designHandle, conditions, powerstageComponents, compensationComponents, pscontrollerProperties);
                CmtGeBlockArtificialPole = CmtBehaviorFactory.GetGeArtificialPoleInstance(designHandle, conditions, powerstageComponents, compensationComponents, pscontrollerProperties);
                CmtGiBlock = CmtBehaviorFactory.GetGiInstance(designHandle, conditions, powerstageComponents, compensationComponents, pscontrollerProperties);
                CmtGVBlock = CmtBehaviorFactory.GetGvInstance(designHandle, conditions, powerstageComponents, compensationComponents, pscontrollerProperties);
                CmtHeBlock = CmtBehaviorFactory.GetHeInstance(designHandle, conditions, powerstageComponents, compensationComponents, pscontrollerProperties);
                CmtRiBlock = CmtBehaviorFactory.GetRiInstance(designHandle, conditions, powerstageComponents, compensationComponents, pscontrollerProperties);
                CmtXLCBlock = CmtBehaviorFactory.GetXlcInstance(designHandle, conditions, powerstageComponents, compensationComponents, pscontrollerProperties);
            }
            catch (Exception)
            {
                return new OperationResult(false, DesignMessageResource.BuildCmtBehaviorInstanceError);
            }
            return new OperationResult(true, string.Empty);
		}
		
        /// <summary>
		/// Takes an argument that is a Laplace varible, and calculated the gain/phase.  
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		protected virtual Complex CmtLoopGainTotalTransferFunction(Complex s)
		{
			Complex xLC = CmtXLCBlock.CalculateResponse(s);
			Complex gVIn = CmtGVBlock.CalculateResponse(s);
			Complex FmA = CmtFmBlock.CalculateResponse(s);
			Complex gi = CmtGiBlock.CalculateResponse(s);
			Complex He = CmtHeBlock.CalculateResponse(s);
			Complex ri = CmtRiBlock.CalculateResponse(s);

			// Current-mode loop gain: the forward path gVIn*xLC*FmA divided by one plus the inner
			// current loop gi*ri*He*FmA.
			return gVIn * xLC * FmA / (1 + gi*ri*He*FmA);
		}
		protected double CmtLoopResponseAngleFunction(Complex s)
		{
			Complex w = CmtLoopGainTotalTransferFunction(s);
			return w.Angle(false, false);
		}

		/// <summary>
		/// Calls all these calcs Below.  
		/// Called by "ComputeDesign".  
		/// </summary>
		/// <returns></returns>
		public OperationResult CalculateResponseBasics()
		{
			try
			{
				CalcFreqESRZero();

                calcFreqCrossover();
                
                CalcFreqDominantPole();
			}
			catch (System.Exception e)
			{
				return new OperationResult(false, e.Message);
			}
            
			return new OperationResult(true, "success");
		}

		/// <summary>
		/// Sets the Target Cross over frequency to the desired frequency (aggressiveness factor times switching freq)
		/// This is called at the beginning of ComputeDesign (even before we set _Fp2)
		/// </summary>
        protected virtual void calcFreqCrossover()
        {
            // The target is the aggressiveness factor times the switching frequency; for example
            // 0.1 × 500 kHz gives 50 kHz.
            _freqCrossOverTarget = _kAgressive * freqSwitching;
        }
		/// <summary>
		/// Calculates the lowest point in the closed loop gain behind the lowest of the two frequencies input.
		/// This is starting point for determining a good stopping point in the iteration to design a power supply.
		/// </summary>
		/// <param name="_Freq1"></param>
		/// <param name="_Freq2"></param>
		/// <param name="_FreqFinal"></param>
		/// <returns></returns>
		protected OperationResult FindLowestClosedLoopGainBetweenTwoFrequencies(double _Freq1, double _Freq2, out double _FreqFinal, out double _GainFinal)
		{
			OperationResult opr = new OperationResult();
			_FreqFinal = 0;
            _GainFinal = 0;

			if (_Freq1 < 0 || _Freq2 < 0)
			{
				opr.Success = false;
                opr.UserMessage = "Bad freq input.";
				return opr;
			}

			if (_Freq1 == _Freq2)
			{
				opr.Success = false;
                opr.UserMessage = "input frequencies are the same.";
				return opr;
			}

			FreqCheck F1 = default(FreqCheck); //bottom
			FreqCheck F2 = default(FreqCheck); //top
			FreqCheck F3 = default(FreqCheck); //middle
			FreqCheck FSmallest = default(FreqCheck); //smallest gain

			_GainFinal = 0;

			if (_Freq1 < _Freq2)
			{
				F1.Freq = _Freq1;
				F2.Freq = _Freq2;
			}
			else
			{
				F1.Freq = _Freq2;
				F2.Freq = _Freq1;
			}

			FSmallest.Gain = 100;
			// Ten fixed refinement steps over a three-point bracket (bottom, middle, top).
			// FSmallest starts at 100 dB, so a bracket whose gains never fall below that reports
			// frequency 0.
			for(int i = 0; i < 10; i++)
			{
				F3.Freq = (F1.Freq + F2.Freq) / 2;

				double gainPS;
				double gainComp;

				CalcAmplitudeCompensation(F3.Freq, out gainComp);
				CalcAmplitudePowerStage(F3.Freq, out gainPS);
				F3.Gain = gainPS + gainComp;

				CalcAmplitudeCompensation(F2.Freq, out gainComp);
				CalcAmplitudePowerStage(F2.Freq, out gainPS);
				F2.Gain = gainPS + gainComp;

				CalcAmplitudeCompensation(F1.Freq, out gainComp);
				CalcAmplitudePowerStage(F1.Freq, out gainPS);
				F1.Gain = gainPS + gainComp;

				if (F3.Gain > F2.Gain & F3.Gain > F1.Gain)
				{
					if (F2.Gain > F1.Gain)
					{
						if (F1.Gain < FSmallest.Gain)
						{
							FSmallest = F1;
						}
						F2 = F3;
					}
					else
					{
						if (F2.Gain < FSmallest.Gain)
						{
							FSmallest = F2;
						}
						F1 = F2;						
						F2 = F3;						
					}
				}
				else if (F1.Gain > F2.Gain & F1.Gain > F3.Gain)
				{
					if (F2.Gain > F3.Gain)
					{
						if (F3.Gain < FSmallest.Gain)
						{
							FSmallest = F3;
						}
						F1 = F3;
					}
					else
					{
						if (F2.Gain < FSmallest.Gain)
						{
							FSmallest = F2;
						}
						F1 = F2;
						F2 = F3;
					}
				}
				else
				{
					if (F1.Gain > F3.Gain)
					{
						if (F3.Gain < FSmallest.Gain)
						{
							FSmallest = F3;
						}
						F2 = F1;
						F1 = F3;
					}
					else
					{
						if (F1.Gain < FSmallest.Gain)
						{
							FSmallest = F1;
						}
						F2 = F3;
					}
				}
			}

			_FreqFinal = FSmallest.Freq;
			_GainFinal = FSmallest.Gain;
            
            return new OperationResult(true, "");
		}

        /// <summary>
        /// Called for the case where user specifies components, and we need to calc poles and zeroes
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult CalcPolesNZeroesType3BasedOnComponents()
        {
            double ret = 0.0;
            
            if (_errorAmplifier is AmplifierOpAmp)
            {
                ret = _C8 * (_R1 + _R5);
                _Fz1 = CalculateAngularValue(ret);

                ret = _C6 * _R3;
                _Fz2 = CalculateAngularValue(ret);

                ret = _C8 * _R5;
                _Fp1 = CalculateAngularValue(ret);

                // The series combination C6*C7/(C6+C7) sets the high-frequency pole; for example
                // C6 = 10 nF and C7 = 100 pF give about 99 pF.
                ret = _R3 * (_C6 * _C7) / (_C6 + C7);
                _Fp2 = CalculateAngularValue(ret);

                // A C6 of zero would make the R1/C6 integrator formula meaningless, so the
                // integrator is then derived from the crossover, the power-stage gain and K
                // instead.
                if (_C6 > 0)
                {
                    CalcFreqIntegratorFromC6AndR1();
                }
                else
                {
                    CalcFreqIntegratorFromCrossOverAndGainPSAndKfactor();
                }
            }
            else if (_errorAmplifier is AmplifierTransAmp)
            {
                ret = _C6 * _R3;
                _Fz1 = CalculateAngularValue(ret);

                ret = _C8 * _R1;
                _Fz2 = CalculateAngularValue(ret);

                double temp = (_R1 * _R2) / (_R1 + _R2);

                ret = temp * _C8;
                _Fp1 = CalculateAngularValue(ret);

                ret = _R3 * (_C6 * _C7) / (_C6 + C7);
                _Fp2 = CalculateAngularValue(ret);

                ret = ((AmplifierTransAmp)_errorAmplifier).Ro * _C6;
                _freqIntegratorPoleCrossOver = CalculateAngularValue(ret);                
            }

            return new OperationResult(true, "Poles N Zeroes calculated successfully");
        }

        protected double CalculateAngularValue(double value)
        {
            // Non-positive time constants map to infinity, so a missing component puts its pole or
            // zero out of band.
            if (value > 0)
            {
                return 1 / (2 * Math.PI * value);
            }

            return Double.PositiveInfinity;
        }

        public virtual OperationResult CalcPolesNZeroesInternalComponents()
        {
            return new OperationResult(true, "Poles N Zeroes not needed.");
        }

		/// <summary>
        /// calculates poles and zeroes.
        /// This is very different from Type3.
        /// Especially since we have to go back and forth.  
		/// </summary>
		public virtual OperationResult CalcPolesNZeroesType2BasedOnComponents()
		{
            if (_errorAmplifier is AmplifierOpAmp)
            {
                double ret = _R3 * _C6;
                double omega = 1 / ret;
                _Fz1 = omega / (2 * Math.PI);

                ret = _R3 * (1 / ((1 / _C6) + (1 / _C7)));
                omega = 1 / ret;
                _Fp1 = omega / (2 * Math.PI);

                // Because of the >= test this branch also runs for C6 = 0, which gives an
                // integrator frequency of 0.
                if (_C6 >= 0)
                {
                    CalcFreqIntegratorFromC6AndR1();
                }
                else
                {
                    CalcFreqIntegratorFromCrossOverAndGainPSAndKfactor();
                }
            }
            else if (_errorAmplifier is AmplifierTransAmp)
            {
                double Ro = ((AmplifierTransAmp)_errorAmplifier).Ro;

                double ret = Ro * _C6;
                double omega = 1 / ret;
                _Fp1 = omega / (2 * Math.PI); //int pole now chnaged since we are using LESS artificial pole placement

                ret = _R3 * _C6;
                omega = 1 / ret;
                _Fz1 = omega / (2 * Math.PI);

                ret = _R3 * (1 / ((1 / _C6) + (1 / _C7)));
                omega = 1 / ret;
                _Fp2 = omega / (2 * Math.PI);
            }

            return new OperationResult(true, "Poles N Zeroes calculated successfully");
		}

        /// <summary>
        /// From poles and zeroes freqs, calculate compensation components (R's and C's)
        /// Type 3 because NO external components are set.
        /// This is called from a method that starts with ComputeDesign... not used for what if cases
        /// </summary>
        public virtual OperationResult CalcType3CompensationValuesForNewDesign()
        {
            FreqCheck FL, FT, FM;
            double curGain, tempg;

            bool PhaseDippedBelow30, GainExceededGain;

            int count = 0;
            int maxcount = 20;

            FT.Freq = _freqCrossOverTarget;
            FM.Freq = CalcLowLimitForCrossOver();
            curGain = -1;

            if (FM.Freq >= FT.Freq)
            {
                return new OperationResult(false, "Unable to calculate compensation for this LC combination because the corner frequency is too high.  Make the inductor or output capacitor value larger.");
            }

            while (FM.Freq < FT.Freq)
            {
                FL.Freq = (FT.Freq + FM.Freq) / 2;

                DesignType3Compensation(FL.Freq);
                CheckForPhaseDipBetweenTwoFreq(_freqLCcorner, FL.Freq, out PhaseDippedBelow30);

                if (PhaseDippedBelow30)
                {
                    FT.Freq = FL.Freq;
                }
                else
                {
                    // The comparison covers the decade below the amplifier bandwidth, with a 1 dB
                    // margin.
                    CheckForCompGainExceedingErrorAmpGainBetweenTwoFreq(_errorAmplifier.freqBandwidth / 10, _errorAmplifier.freqBandwidth, out GainExceededGain, true);
                    
                    if (GainExceededGain)
                    {
                        FT.Freq = FL.Freq;
                    }
                    else
                    {
                        CalcAmplitudeCompensation(_errorAmplifier.freqBandwidth, out tempg);
                        FL.Gain = tempg;

                        // The loop stops early when the amplifier-bandwidth gain falls by less
                        // than 1 dB compared with curGain.
                        if (FL.Gain < curGain && FL.Gain > curGain - 1)
                        {
                            _freqCrossOverTarget = FL.Freq;
                            break;
                        }
                        else if (FL.Gain < curGain)
                        {
                            FM.Freq = FL.Freq; //go to higher compensation gain
                        }
                        else if (FL.Gain > curGain)
                        {
                            FT.Freq = FL.Freq;//Go to Lower compensation gain
                        }
                        else
                        {
                            _freqCrossOverTarget = FL.Freq;
                            break;
                        }
                    }
                }

                count++;

                // The loop is capped at maxcount iterations; the last lower bound is then kept as
                // the crossover target.
                if (count > maxcount)
                {
                    _freqCrossOverTarget = FM.Freq;
                    break;
                }
            }

            return new OperationResult(true, "Compensation Spec Calculated");
        }


		/// <summary>
		/// This is called for a new design, to go through all freq
		/// Type 2 because NO external components are set.
		/// This is called from a method that starts with ComputeDesign... 
        /// not used for what if cases
		/// </summary>
		public virtual OperationResult CalcType2CompensationValuesForNewDesign()
		{
			FreqCheck FL, FT, FM;

            if (UseCmtBlocks)
            {
                //Need to do a pre-phase Boost check
                //We know we now have the switch setting
                //We know we know the highest crossing freq
                //we know the phase target
                double phaseBoost = CalcPhaseBoost(_freqCrossOverTarget, _phaseMarginTarget);
                double tooMuchPhaseBoostDegrees = 90;

                // A boost of 90 degrees or more cannot be met by Type 2, so the design switches to
                // Type 3, but only when the design allows automatic switching.
                if (phaseBoost >= tooMuchPhaseBoostDegrees && AllowAutoType2Type3CompSwitch)
                {
                    return CalcType3CompensationValuesForNewDesign();
                }
            }


			bool GainDecreasing = false;
			bool PhaseDippedBelow30 = true;
			bool PhaseIsInSufficient;
			bool GainExceededGain = true;

			int count = 0;
			int maxcount = 20;

			FT.Freq = _freqCrossOverTarget;
			double CrossOverStart = CalcLowLimitForCrossOver();
			FM.Freq = CrossOverStart;
			if (FM.Freq >= FT.Freq)
			{
				return new OperationResult(false, "Unable to calculate compensation for this LC combination because the corner frequency is too high.  Make the inductor or output capacitor value larger.");
			}
			// The +1 Hz margin ends the bisection once the bracket is narrower than 1 Hz, so it
			// cannot loop forever on nearly equal doubles.
			while (FM.Freq + 1 < FT.Freq)
			{
				FL.Freq = (FT.Freq + FM.Freq) / 2;

				GainDecreasing = DesignType2Compensation(FL.Freq);
				// A false return means the requested boost was too large at this frequency; the
				// upper bound is lowered, and the search gives up once count reaches maxcount.
				if (!GainDecreasing) //this means there was a problem
				{
					if (count < maxcount)
					{
						//lower the target and try again.
						FT.Freq = FL.Freq;
					}
					else
					{
						return new OperationResult(false, "Type 2 Compensation could not be calculated.");
					}
				}
				else
				{
                    CheckForPhaseDipBetweenTwoFreq(CrossOverStart, FL.Freq, out PhaseDippedBelow30);
                    // The out parameter is true when the margin is met.
                    CheckForInsufficientPhaseAtFco(FL.Freq, out PhaseIsInSufficient);


					if (PhaseDippedBelow30)
					{
						FT.Freq = FL.Freq;
					}
					else if (!PhaseIsInSufficient)
					{
						FT.Freq = FL.Freq;
					}
                    else
                    {
                        CheckForCompGainExceedingErrorAmpGainBetweenTwoFreq(_errorAmplifier.freqBandwidth / 10 , _errorAmplifier.freqBandwidth , out GainExceededGain, true);
                        if (GainExceededGain)
                        {
                            FT.Freq = FL.Freq;
                        }
                        else
                        {
                            FM.Freq = FL.Freq;
                        }
                    }
					
					count ++;
				}

				// The loop is capped, and the lower bound FM is then used as the crossover target,
				// because FM has only ever been set to a frequency that passed every check.
				if (count > maxcount)
				{
					_freqCrossOverTarget = FM.Freq;
					break;
				}
			}
			return new OperationResult(true, "Compensation Spec Calculated");
		}

        protected virtual double CalcLowLimitForCrossOver()
        {
            CalcFreqLCCorner();
            double CrossOverStart = CalcFreqPowerStageCrossover();

            // The power-stage crossover is computed, but the LC corner replaces it as the start
            // value. If the corner already sits above the target, the search falls back to
            // starting at 1 kHz.
            CrossOverStart = _freqLCcorner;
            if (CrossOverStart > _freqCrossOverTarget)
            {
                CrossOverStart = 1000;
            }
            return CrossOverStart;
        }

		/// <summary>
		/// Used to Check for a dip below 30 degrees phase margin
		/// </summary>
		/// <param name="CrossOverFreq"></param>
		/// <param name="PhaseDippedBelow30"></param>
		/// <returns></returns>
		protected OperationResult CheckForPhaseDipBetweenTwoFreq(double LowFreq, double HighFreq,  out bool PhaseDippedBelow30Deg)
		{
			PhaseDippedBelow30Deg = true;
			OperationResult opr = new OperationResult();
			double deltaF = HighFreq - LowFreq;

			if (deltaF < 0)
			{
				opr.Success = false;
				return opr;
			}

			// The frequency range is sampled linearly at 10 points starting at LowFreq. HighFreq
			// itself is never evaluated, and a reversed range counts as a failure with the flag
			// left true.
			double deltaFPoint = deltaF / 10; //go through 10 intermediate frequencies
			double targetFreq = LowFreq;

			double gainComp;
			double gainPowerStage;
			double phaseCross;

			for (int i = 0; i < 10; i++)
			{
				targetFreq = LowFreq + deltaFPoint * i;
				CalcPhaseCompensation(targetFreq, out gainComp);
				CalcPhasePowerStage(targetFreq, out gainPowerStage);
				phaseCross = gainPowerStage + gainComp;				
				
				if (phaseCross < 30)
				{
					PhaseDippedBelow30Deg = true;
					opr.Success = true;
					return opr;
				}
			}

			opr.Success = true;
			PhaseDippedBelow30Deg = false;
			return opr;
		}
        /// <summary>
        /// Checks for phase margin?  should I still use this?
        /// </summary>
        /// <param name="CrossOverFreq"></param>
        /// <param name="PhaseIsSufficient"></param>
        /// <returns></returns>
        protected OperationResult CheckForInsufficientPhaseAtFco(double CrossOverFreq, out bool PhaseIsSufficient)
        {
            double gainPowerStageAtCrossOver = 0;
            double gainCompensationAtCrossOver = 0;
            double phaseMarginMetAtFco = 0;

            //use the current assigned fcrossover
            CalcPhasePowerStage(CrossOverFreq, out gainPowerStageAtCrossOver);
            CalcPhaseCompensation(CrossOverFreq, out gainCompensationAtCrossOver);
            //save resturn as is (for if still debugging)
            phaseMarginMetAtFco = gainCompensationAtCrossOver + gainPowerStageAtCrossOver;

            if (_phaseMarginTarget <= phaseMarginMetAtFco)
            {
                PhaseIsSufficient = true;
            }
            else
            {
                PhaseIsSufficient = false;
            }
            return new OperationResult()
            {
                Success = true
            };
        }

        protected OperationResult CheckForInsufficientGainMargin(double PhaseCrossOver, out bool GainIsSufficient)
		{
			double gainPowerStageAtCrossOver = 0;
			double gainCompensationAtCrossOver = 0;
			double gainMarginMet = 0;


			//use the current assigned fcrossover
			CalcAmplitudePowerStage(PhaseCrossOver, out gainPowerStageAtCrossOver);
			CalcAmplitudeCompensation(PhaseCrossOver, out gainCompensationAtCrossOver);
			//save resturn as is (for if still debugging)
			gainMarginMet = gainCompensationAtCrossOver + gainPowerStageAtCrossOver;

            // Gain counts as sufficient only when the total gain at the phase crossover is at or
            // below -10 dB.
            double gainMarginTargetMinimum = -10;  // just want some negative value less than 0 here...

            if (gainMarginTargetMinimum >= gainMarginMet)
            {
                GainIsSufficient = true;
            }
            else
            {
                GainIsSufficient = false;
            }
            return new OperationResult()
            {
                Success = true
            };
		}

		/// <summary>
		/// Used to Check whether the compensation gain exceeds the open loop error amplifier gain
		/// </summary>
		/// <returns></returns>
		protected OperationResult CheckForCompGainExceedingErrorAmpGainBetweenTwoFreq(double LowFreq, double HighFreq,  out bool CompGainExceededErrorAmpGain, bool BuildInSomeMargin)
		{
			CompGainExceededErrorAmpGain = true;
			OperationResult opr = new OperationResult();
			double deltaF = HighFreq - LowFreq;

			if (deltaF < 0)
			{
				opr.Success = false;
				return opr;
			}

			// Same sampling scheme with 20 points. The flag starts true, so callers see "exceeded"
			// when the range is reversed.
			double deltaFPoint = deltaF / 20; //go through 20 intermediate frequencies
			double targetFreq = LowFreq;

			double gainComp;
			double gainErrorAmp;
			double offsetHack = 0;

			// With margin on, the compensation gain must stay at least 1 dB below the amplifier
			// gain. With margin off, 1 dB of overshoot is tolerated before the warning.
			if (BuildInSomeMargin)
			{
				offsetHack = 1;
			}
			else
			{
				offsetHack = -1;
			}

			for (int i = 0; i < 20; i++)
			{
				targetFreq = LowFreq + deltaFPoint * i;
				CalcAmplitudeErrorAmplifier(targetFreq, out gainErrorAmp);
				CalcAmplitudeCompensation(targetFreq, out gainComp);

				if (gainComp + offsetHack > gainErrorAmp)
				{
					CompGainExceededErrorAmpGain = true;
					opr.Success = true;
					return opr;
				}
			}

			opr.Success = true;
			CompGainExceededErrorAmpGain = false;
			return opr;
		}

        /// <summary>
        /// called by CalcType3CompensationValuesForNewDesign
        /// </summary>
		protected virtual bool DesignType3Compensation(double targetCrossoverFrequency)
        {
            _freqCrossOverTarget = targetCrossoverFrequency;

            double gainPowerStageAtCrossOver;
            CalcPhasePowerStage(_freqCrossOverTarget, out gainPowerStageAtCrossOver);

            double phaseBoost = CalcPhaseBoost(_freqCrossOverTarget, _phaseMarginTarget);

            double phaseBoostRad = phaseBoost * Math.PI / 180;
            // Type 3 K factor is tan((boost + 180)/4) in radians; for example a 60 degree boost
            // gives tan(60 degrees), about 1.73, which puts the poles at Fco*1.73 and the zeros at
            // Fco/1.73.
            _Kfactor = Math.Tan(((phaseBoostRad) + Math.PI) / 4);
            _Fp1 = _freqCrossOverTarget * _Kfactor;
            _Fp2 = _Fp1;
            _Fz1 = _freqCrossOverTarget / _Kfactor;
            _Fz2 = _Fz1;

            CalcFreqIntegratorFromCrossOverAndGainPSAndKfactor();

            if (_errorAmplifier is AmplifierTransAmp)
            {
                // R3 has to exist before C6 and C8 can be derived from it.
                CalcValueForR3Type3CompBasedOnCrossOverFreq_CurrentModeCMT(); //must be called before CalcValueForC6
                CalcValueForR5Type3Comp_CurrentModeCMT();
                CalcValueForC6Type3CompBasedOnR3_CurrentModeCMT();
                CalcValueForC7Type3Comp_CurrentModeCMT();
                CalcValueForC8Type3CompBasedOnR3_CurrentModeCMT();
            }
            else
            {
                // R5 comes from the ratio Fp1/Fz1, and C8 needs R1+R5; for example a ratio of 3
                // gives R5 = R1/2.
                CalcValueForR5(); //must be called before CalcValueForC8
                CalcValueForC8();
                CalcValueForC7();
                CalcValueForC6();
                CalcValueForR3();

                CalcFreqIntegratorFromC6AndR1();
            }

            UpdateCmtCompensationValues();

            return true;
		}


        protected double CalcPhaseBoost(double targetCrossOver, double phaseMarginTarget)
        {
            double gainPowerStageAtCrossOver;
            CalcPhasePowerStage(targetCrossOver, out gainPowerStageAtCrossOver);
            double phaseCorrectionDegrees = 2.5;
            // Boost needed on top of the 90 degrees an integrator costs: the target margin minus
            // 90 minus the power-stage phase, plus a fixed 2.5 degree allowance. For example, a 60
            // degree target with -120 degrees of power-stage phase gives 60 - 90 + 120 + 2.5 =
            // 92.5.
            return phaseMarginTarget - 90 - gainPowerStageAtCrossOver + phaseCorrectionDegrees;
        }


		/// <summary>
		/// Does not work for GPC
		/// Sets _Kfactor and Poles and zeroes
		/// Calculated Gain = 10 ^(-_Amplitude_PowerStage/20)
		///Mathworks K, where K is phase boost degrees, T is crossover and K_real is 0 freq gain
		/// num = K + K^2 +2K_real + 2*K_real*K
		/// den = K^2 + 2K + 2 + 2*K_real
		/// num = [2*K + 2*K_real*K ,1]; 
		/// den = [K, 1];
		/// sys = tf(num,den);
		/// </summary>
        protected virtual bool DesignType2Compensation(double TargetCrossoverFrequency)
		{
            _freqCrossOverTarget = TargetCrossoverFrequency;

            double phaseBoost = CalcPhaseBoost(TargetCrossoverFrequency, _phaseMarginTarget);
            double tooMuchPhaseBoostDegrees = 87; //90 could used here but, phaseBoost means the part down from 90, so it should say "27".  Arbitrary num as well

            //Calculates if the type2 is good.  Checks if phase margin is in sufficient and 
            //Checks if instablity exists do to the input from the start (The input phase and then
            //Introducing the type2 comp, we can go negative for too long).
            if (phaseBoost >= tooMuchPhaseBoostDegrees)
            {
                return false; //loop back, set new Freq target
            }

            double phaseBoostRad = phaseBoost * Math.PI / 180;
            // Type 2 K factor is tan((boost + 90)/2); for example a 30 degree boost gives tan(60
            // degrees), about 1.73. At a 90 degree boost the tangent goes to infinity, which is
            // why boosts of 87 degrees or more are rejected above.
            double KfactorRatioRad = (phaseBoostRad + Math.PI / 2) / 2;
            _Kfactor = Math.Tan(KfactorRatioRad);
            _Fp1 = _freqCrossOverTarget * _Kfactor;
            _Fp2 = 0;
            _Fz1 = _freqCrossOverTarget / _Kfactor;//Fcross^2/_Fp1
            _Fz2 = 0;

            CalcFreqIntegratorFromCrossOverAndGainPSAndKfactor();
            CalcValueForR3Type2CompBasedOnCrossOverFreq();
            CalcValueForC6Type2CompBasedOnR3();
            CalcValueForC7Type2Comp();
			// Type 2 has no C8/R5 branch, so both are cleared. A zero C8 also removes its pole and
			// zero from Wcomp.
			_C8 = 0;
			_R5 = 0;
			CalcFreqIntegratorFromC6AndR1();

            UpdateCmtCompensationValues();
			
            return true;
		}

		
        /// <summary>
        /// straightforward way to go from Freq to Components (complete)
        /// </summary>
        /// <returns></returns>
        public OperationResult CalcType3CompensationValuesForWhatIfCaseBasedOnPolesAndZeroFreq()
        {
            CalcValueForR5();
            CalcValueForC8();
            CalcValueForC7();
            CalcValueForC6();
            CalcValueForR3();
			UpdateCmtCompensationValues();
            return new OperationResult(true, "Compensation Spec Calculated");
        }

        /// <summary>
        /// straightforward way to go from poles and Zeros to Components (no external set compensation)
        /// </summary>
        /// <returns></returns>
        public OperationResult CalcType3CompensationValuesForWhatIfCaseBasedOnFreq()
        {
            if (_errorAmplifier is AmplifierOpAmp)
            {
                CalcValueForR5();
                CalcValueForC8();
                CalcValueForC6woC7();
                CalcValueForR3();
                CalcValueForC7BasedOnC6AndR3();
            }
            else if (_errorAmplifier is AmplifierTransAmp)
            {
                CalcValueForC6TransAmpWhatIf();
                CalcValueForR3TransAmpWhatIf();
                CalcValueForC8ForTransAmpWhatIf();
                CalcValueForC7BasedOnC6AndR3TransAmpWhatIf();
            }
			UpdateCmtCompensationValues();
            return new OperationResult(true, "Compensation Spec Calculated");
        }

        public virtual OperationResult CalcType2CompensationValuesForWhatIfCaseBasedOnFreq()
        {
            if (_errorAmplifier is AmplifierOpAmp)
            {
                CalcValueForC6Type2CompBasedOnR1();
                CalcValueForR3Type2();
                CalcValueForC7Type2Comp();
            }
            else if (_errorAmplifier is AmplifierTransAmp)
            {
                CalcValueForC6Type2CompTrans();
                CalcValueForR3Type2CompTrans();
                CalcValueForC7Type2CompTrans();
            }
			UpdateCmtCompensationValues();
            return new OperationResult(true, "Compensation Spec Calculated");
        }

        private double CalcValueForC6Type2CompTrans()
        {
            _C6 = 1 / (2 * Math.PI * _Fp1 * (((AmplifierTransAmp)_errorAmplifier).Ro) );
            return _C6;
        }

        private double CalcValueForR3Type2CompTrans()
        {
            _R3 = 1 / (2 * Math.PI * _Fz1 * _C6);
            return _R3;
        }

        private double CalcValueForC7Type2CompTrans()
        {
            _C7 = 1 / (2 * Math.PI * _R3 * _Fp2);
            // The result is written to _C7, but the method returns _R3.
            return _R3;
        }

        #region Gain and phase graphs: This is a must read if you forget gain graph<1>

        /// <summary>
        /// the whole enchilada.
        /// </summary>
        /// <param name="_Graphs"></param>
        /// <param name="_Details"></param>
        /// <returns></returns>
        public OperationResult GetAmplitudeAndPhaseGraph(out LoopResponseCurve[] _Graphs, out LoopDetails _Details)
        {
            OperationResult opr = new OperationResult();

            int NumberOfPoints = GainPhaseCalculator.NUMBER_POINTS;
            int Freq;

            double amp;
            double phase;
            double ampOta;
            double ampComp;
            double phaseComp;

            //1	ACCheckBoxesPowerStage
            //2	ACCheckBoxesErrorAmp
            //3	ACCheckBoxesCompensation
            //4	ACCheckBoxesTotal
            LoopResponseCurve[] g = new LoopResponseCurve[4];
            g[0] = new LoopResponseCurve(LoopResponseChartTypes.PowerStage, LoopResponseConditions.MinGain);
            g[1] = new LoopResponseCurve(LoopResponseChartTypes.ErrorAmp, LoopResponseConditions.MinGain);
            g[2] = new LoopResponseCurve(LoopResponseChartTypes.Compensation, LoopResponseConditions.MinGain);
            g[3] = new LoopResponseCurve(LoopResponseChartTypes.Total, LoopResponseConditions.MinGain);


            for (int i = 0; i < NumberOfPoints; i++)
            {
                // Frequencies grow by 10% per point from 10 Hz. With 150 points the last is about
                // 10*1.1^149, roughly 15 MHz, and the cast to int truncates each point.
                Freq = (int)(10.0 * Math.Pow(1.1, i)); //logaryhtmic increase from 10 Hz to "Freq" - looks good on log chart.
                opr = CalcAmplitudePowerStage(Freq, out amp);
                opr = CalcPhasePowerStage(Freq, out phase);
                g[0].AddGraphData(new GainPhaseGraphData (amp , phase , Freq ));

                opr = CalcAmplitudeErrorAmplifier(Freq, out ampOta); // OTA amp is independent of pole and zero freq.  Only depend on Freq
                g[1].AddGraphData(new GainPhaseGraphData(ampOta, 0, Freq));

                opr = CalcAmplitudeCompensation(Freq, out ampComp);
                opr = CalcPhaseCompensation(Freq, out phaseComp);
                g[2].AddGraphData(new GainPhaseGraphData (ampComp , phaseComp , Freq ));

                g[3].AddGraphData(new GainPhaseGraphData (amp  + ampComp , phase  + phaseComp , Freq ));			
            }   
				
            _Graphs = g;
            _Details = new LoopDetails();

			double phaseXoverFreq;
			double phaseXover = CalculatePhaseMargin(out phaseXoverFreq);
            _Details.CrossOverFreq = phaseXoverFreq;
            _Details.PhaseMargin = phaseXover;

			double gainMarginXoverFreq;
			double gainMargin = CalculateGainMargin(out gainMarginXoverFreq);
            _Details.GainMargin = gainMargin;

			//all the warning and errors to be displayed to the user...
            _Details.LCcornerFreq = CalcFreqLCCorner();
            double gainAtLCCorner;
            double freqLCCorner = _Details.LCcornerFreq;
            CalcAmplitudeCompensation(freqLCCorner, out ampComp);
            CalcAmplitudePowerStage(freqLCCorner, out amp);
            gainAtLCCorner = amp + ampComp;
            _Details.GainAtLCcornerFreq = gainAtLCCorner;

            if (_Details.GainAtLCcornerFreq <= 0 && _Controller.ControlMethod == ControlMethods.VoltageMode)
            {
                _Details._DesignMessages.Add("Gain crosses over before LC corner frequency! This condition may cause poor transient response. To fix this problem, you could lower the LC corner freq by choosing a larger output capacitor.  You could also increase crossover frequency by updating the compensation components (if externally available). ", DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.GainCross, 0);
            }

            double higherFreq;
            double lowerFreq;
            double minClsdLoopResponse;
            if (_Controller.ControlMethod == ControlMethods.VoltageMode)
            {
				if (_R5 <= 0 && _C8 <= 0)
				{
					CalcPolesNZeroesType2BasedOnComponents();
				}
				else
				{
					CalcPolesNZeroesType3BasedOnComponents();
				}

                // This check runs only when the LC corner lies above at least one compensation
                // zero, because the loop gain can dip to 0 dB between those zeros and the corner.
                if (!(_Details.LCcornerFreq <= _Fz1) || !(_Details.LCcornerFreq <= _Fz2))
                {
                    if ((_Fz1 != 0 && _Fz2 != 0) || (_Fp1 != 0 && _Fp2 != 0))
                    {
                        if (_Details.LCcornerFreq > _Fz1 && _Details.LCcornerFreq > _Fz2)
                        {
                            double totalGainFz1, totalGainFz2;
                            CalcAmplitudeCompensation(_Fz2, out ampComp);
                            CalcAmplitudePowerStage(_Fz2, out amp);
                            totalGainFz1 = amp + ampComp;
                            CalcAmplitudeCompensation(_Fz1, out ampComp);
                            CalcAmplitudePowerStage(_Fz1, out amp);
                            totalGainFz2 = amp + ampComp;

                            if (totalGainFz2 > 0 && totalGainFz1 > 0)
                            {
                                OperationResult operationResult = FindLowestClosedLoopGainBetweenTwoFrequencies(_Fz1, _Fz2, out lowerFreq, out minClsdLoopResponse);
                                if (minClsdLoopResponse <= 0)
                                {
                                    _Details._DesignMessages.Add("Gain dips below zero before LC corner frequency! This condition may cause poor transient response.", DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.GainCross, 0);
                                }
                                else if (minClsdLoopResponse <= 5)
                                {
                                    _Details._DesignMessages.Add("Gain is close to zero before LC corner frequency! This condition may cause poor transient response.", DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.GainCross, 0);
                                }
                            }
                            else
                            {
                                _Details._DesignMessages.Add("Gain dips below zero before LC corner frequency! This condition may cause poor transient response.", DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.GainCross, 0);
                            }
                        }
                        else
                        {
                            // Despite its name, higherFreq gets the lower of the two zeros, so the
                            // dip search covers the range from that zero up to the LC corner.
                            if (_Fz1 < _Fz2)
                            {
                                higherFreq = _Fz1;
                            }
                            else
                            {
                                higherFreq = _Fz2;
                            }

                            double totalGainFz2;
                            CalcAmplitudeCompensation(higherFreq, out ampComp);
                            CalcAmplitudePowerStage(higherFreq, out amp);
                            totalGainFz2 = amp + ampComp;

                            if (totalGainFz2 > 0)
                            {
                                OperationResult operationResult = FindLowestClosedLoopGainBetweenTwoFrequencies(higherFreq, _Details.LCcornerFreq, out lowerFreq, out minClsdLoopResponse);
                                if (_Details.CrossOverFreq > _Details.LCcornerFreq)
                                {
                                    if (minClsdLoopResponse <= 0)
                                    {
                                        _Details._DesignMessages.Add("Gain dips below zero before LC corner frequency! This condition may cause poor transient response.", DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.GainCross, 0);
                                    }
                                    else if (minClsdLoopResponse <= 5)
                                    {
                                        _Details._DesignMessages.Add("Gain is close to zero before LC corner frequency! This condition may cause poor transient response.", DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.GainCross, 0);
                                    }
                                }
                            }
                            else
                            {
                                _Details._DesignMessages.Add("Gain dips below zero before LC corner frequency! This condition may cause poor transient response.", DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.GainCross, 0);
                            }
                        }
                    }
                }
            }

            bool CompGainExceedsErrorAmplifierGain = true;
            CheckForCompGainExceedingErrorAmpGainBetweenTwoFreq(_errorAmplifier.freqBandwidth / 10, _errorAmplifier.freqBandwidth, out CompGainExceedsErrorAmplifierGain, false);
            if (CompGainExceedsErrorAmplifierGain)
            {
                _Details._DesignMessages.Add("The gain of the compensation is exceeding the gain of the open loop error amplifier! This is unrealistic because the open loop error amplifier bounds the compensation. Without correct compensation the design will most likely be unstable. To fix the problem, lower the target crossover frequency or change the compensation to fit inside the bounds of the Error Amplifier.", DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.CompensationExceedsErrorAmplifier, 0);
            }

            // The low crossover limit is computed again here, which also refreshes _freqLCcorner
            // before the corner-too-high error test.
            double CrossOverStart = CalcLowLimitForCrossOver();
            if (_freqCrossOverTarget < CrossOverStart)
            {                
                _Details._DesignMessages.Add("Unable to calculate compensation for this LC filter combination. Corner frequency is too high! Solve this by increasing the output capacitor value.", DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.CompensationFailure, 0);
            }
			_Details.FreqSwitching = freqSwitching;
            _Details.ESRzeroFreq = CalcFreqESRZero();
            _Details.IntegratorFreq = Fint;
            _Details.DominantPoleFreq = CalcFreqDominantPole();

            if (_Controller == null)
            {
                _Details.CurrentMode = false;
            }
            else if (_Controller.ControlMethod == ControlMethods.CurrentMode)
            {
                _Details.CurrentMode = true;
            }
            else
            {
                _Details.CurrentMode = false;
            }

            return opr;
        }

        

        #region Calculation of Phase and Gain Margins (and "Crossover frequencies")
        /// <summary>
        /// Determines the gain margin.  This is the gain when the loop phase crosses zero degrees.
		/// Note: I did not solve my equation and confirm the existence of Wo (that there is only one point where 
		/// Phase passes through zero) - I should check that
        /// </summary>
        /// <returns></returns>
		public virtual double CalculateGainMargin(out double PhaseXoverPoint)
		{
			double startLowFreq = 1000;
			double startHighFreq = 100000000;
			return CalculateGainMargin(startLowFreq, startHighFreq, out PhaseXoverPoint);
		}

		/// <summary>
		/// Determines the gain margin.  
		/// </summary>
		/// <returns></returns>
		protected virtual double CalculateGainMargin(double startLowFreq, double startHighFreq, out double PhaseXoverPoint)
		{
			double fLow = startLowFreq;
			double fHigh = startHighFreq;
			double fX = fLow; //the working variable X that gravitates toward wo (as Wb and Wa get closer together...)

			double gPs;
			double gComp;
			double gainMargin;
			double phasePs;
			double phaseComp;
			double phaseMargin;
			
			int i = 0;
			for(; i < NUMBER_POINTS; i++)
			{
				fX = (fLow + fHigh) / 2;

				CalcPhaseCompensation(fX, out phaseComp);
				CalcPhasePowerStage(fX, out phasePs);

				phaseMargin = phasePs + phaseComp;

				// Bisection assumes phase falls through zero only once within the bracket: a
				// positive phase moves the low bound up. The ±0.0001 degree band is the stopping
				// tolerance.
				if (phaseMargin > 0.0001) //180 - PhaseCross < 180
				{
					fLow = fX;
				}
				else if (phaseMargin < -0.0001)
				{
					fHigh = fX;
				}
				else
				{
					break;
				}
			}

			// If the tight tolerance never converges within NUMBER_POINTS halvings, the search
			// reruns over 1 kHz to 100 MHz with a looser ±1 degree band. If that also fails, -1 is
			// returned for both the margin and the frequency.
			if (i >= NUMBER_POINTS)
			{
				fLow = 1000; //last ditch effort
				fHigh = 100000000;
				fX = 1000;
				i = 0;
				for (; i < NUMBER_POINTS; i++)
				{
					fX = (fLow + fHigh) / 2;

					CalcPhaseCompensation(fX, out phaseComp);
					CalcPhasePowerStage(fX, out phasePs);

					phaseMargin = phasePs + phaseComp;

					if (phaseMargin > 1) //180 - PhaseCross < 180
					{
						fLow = fX;
					}
					else if (phaseMargin < -1)
					{
						fHigh = fX;
					}
					else
					{
						break;
					}
				}

				if (i >= NUMBER_POINTS)
				{
					PhaseXoverPoint = -1;
					return -1;
				}
				else
				{
					CalcAmplitudeCompensation(fX, out gComp);
					CalcAmplitudePowerStage(fX, out gPs);
					gainMargin = gPs + gComp;
					PhaseXoverPoint = fX;
					return gainMargin;
				}
			}

			CalcAmplitudeCompensation(fX, out gComp);
			CalcAmplitudePowerStage(fX, out gPs);
			gainMargin = gPs + gComp;
			PhaseXoverPoint = fX;
			return gainMargin;
		}

        /// <summary>
        /// Iterates for a few seconds looking for phase margin
        /// Normally trying to solve for Phase target of 90.
        /// However, if it cannot, it will solve for a greater phase margin, and that phase margin will be used)
        /// </summary>
        /// <returns></returns>
        public double CalculatePhaseMargin(out double GainXoverPoint)
		{
			double startLowFreq = 10;
			double startHighFreq = 1000000;
			return CalculatePhaseMargin(startLowFreq, startHighFreq, out GainXoverPoint);
		}
		/// <summary>
		/// Iterates for a few seconds looking for phase margin
		/// Normally trying to solve for Phase target of 90.
		/// However, if it cannot, it will solve for a greater phase margin, and that phase margin will be used)
		/// </summary>
		/// <returns></returns>
		protected virtual double CalculatePhaseMargin(double startLowFreq, double startHighFreq, out double GainXoverPoint)
		{
			double fLow = startLowFreq;
            double fHigh = startHighFreq;
            double fX = fLow; //the working variable X that gravitates toward wo (as Wb and Wa get closer together...)

            double gPs;
            double gComp;
            double gainMargin;
            double phasePs;
            double phaseComp;

			int i = 0;
			for(; i < NUMBER_POINTS; i++)
			{
                fX = (fLow + fHigh) / 2;
                CalcAmplitudeCompensation(fX, out gComp);
                CalcAmplitudePowerStage(fX, out gPs);

                gainMargin = gPs + gComp;

                // Same bisection on gain: it assumes the total gain crosses 0 dB once between 10
                // Hz and 1 MHz, and returns -1 for both outputs if there is no convergence.
                if (gainMargin > 0.0001) //0db - gainT < 0 
                {
                    fLow = fX;
                }
                else if (gainMargin < -0.0001)
                {                    
                    fHigh = fX;
                }
                else
                {
                    break;
                }
			}
			if(i >= NUMBER_POINTS)
			{
                GainXoverPoint = -1;
                return -1;
			}

            GainXoverPoint = fX;

            CalcPhaseCompensation(fX, out phaseComp);
            CalcPhasePowerStage(fX, out phasePs);
            return phasePs + phaseComp;
		}

        #endregion
        #endregion

        #region FormulaEchelon Top: Several frequency Calcs and Function calculations like Poles, Zeroes, Frequencies, WPT... etc
        /// <summary>
		/// Called early in ComputeDesign, but I am not 100% sure of the consquences of getting this wrong since we typically
		/// use Cap Value X CapQty to calculate this esr... since we have not selected caps yet, we use Part 
		/// Most of the app
		/// </summary>
		/// <returns></returns>
		public double CalcFreqESRZero()
		{
            double CapacitanceNormal = _capacitor.Quantity * _capacitor.Value;
            double CapacitanceTotal = CapacitanceNormal;
            double CapacitanceHighFreq = 0;
            // Paralleled capacitors divide the ESR by their quantity. The high-frequency bank's
            // ESR is added in series and its capacitance in parallel, so the zero moves down when
            // a high-frequency bank is present.
            double CapESRparallel = _capacitor.MaxESR / _capacitor.Quantity;
            double CapESRhighFreq = 0;
            double CapESRseriesTotal = CapESRparallel;

			if (_capacitorHighFrequency != null)
			{
                CapacitanceHighFreq = _capacitorHighFrequency.Quantity * _capacitorHighFrequency.Value;
                CapacitanceTotal = CapacitanceHighFreq + CapacitanceNormal;
                CapESRhighFreq = _capacitorHighFrequency.MaxESR / _capacitorHighFrequency.Quantity;
                CapESRseriesTotal = CapESRparallel + CapESRhighFreq;
			}


            _freqESRzero= 1 / (2 * Math.PI * CapESRseriesTotal * CapacitanceTotal);
            return _freqESRzero;
		}

		/// <summary>
		/// Calculates natural log argument of the Wpt (which is freq based and hence laplace-dependant)
		/// </summary>
		/// <returns></returns>
		protected virtual double Angpt(Complex s)
		{
			Complex Wpt_Eval = Wpt(s);
			return Wpt_Eval.Angle(false, false);  
		}

		/// <summary>
		/// Calculates Gain
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		protected virtual OperationResult CalcAmplitudePowerStage(double freq, out double gain)
		{
			// The Laplace variable here is built from -j rather than +j, so the phase sign
			// convention of every power-stage result depends on it; CalcPhasePowerStage negates
			// the angle to match.
			Complex I = new Complex(0, -1);
			Complex s = 2 * Math.PI * I * freq;

            if (UseCmtBlocks && CmtXLCBlock != null)
            {
                Complex z = CmtLoopGainTotalTransferFunction(s);
                gain = ElectricalEngineering.ConvertVoltsPerVoltToDecibels(z.mag);
                return new OperationResult(true, "Gain CMT Control to Output calculated");
            }

			double ret;
			try
			{
				Complex powerStageResponse = Wpt(s);
				ret =  (20 * Math.Log10(Math.Abs(powerStageResponse.mag)));
			}
			catch (Exception)
			{
				gain = 0;
                return new OperationResult(false, "Failed attempting to calculate gain of Power Stage");
			}
			gain = ret;
			return new OperationResult(true, "");
		}

		/// <summary>
		/// Sets _Freq Dominant Pole
		/// </summary>
		protected double CalcFreqDominantPole()
		{
			// Pole of the bulk capacitor value alone with the load resistance; the quantity and
			// the high-frequency capacitor are ignored here.
			_freqDominantPole = 1/(2 * Math.PI * _capacitor.Value * _resistanceLoad);
			return _freqDominantPole;
		}

		protected double CalcFreqDominantPole(double inductorValue, double inductorDcr, double capacitance, double capEsr, double VoltsOut, double CurrentOut)
		{
			double wo = CalcOmegaDominantPole(inductorValue, inductorDcr, capacitance, capEsr, VoltsOut, CurrentOut);
			return wo / (2 * Math.PI);
        }

		/// <summary>
		/// Sets _omega Dominant Poleag
		/// </summary>
		private double CalcOmegaDominantPole()
		{
			return CalcOmegaDominantPole(_inductor.Value, _inductor.DCR, _capacitor.Value, _capacitor.MaxESR, _voltsOut, _currentOut);
		}

		private double CalcOmegaDominantPole(double InductorValue, double InductorDCR, double Capacitance, double CapESR, double VoltsOut, double CurrentOut)
		{			
			double _resistanceLoad = VoltsOut / CurrentOut;
			double t1 = 1 / Math.Pow(InductorValue * Capacitance, 0.5);
			double t2 = 1 + InductorDCR / _resistanceLoad;
			double t3 = 1 + CapESR / _resistanceLoad;
			
			// The LC resonance 1/sqrt(LC) is scaled by sqrt((1+DCR/Rload)/(1+ESR/Rload)); for
			// example L = 1 µH and C = 100 µF give 1e5 rad/s, about 15.9 kHz, before the scaling.
			return t1 * Math.Pow(t2 / t3, 0.5);
		}

		/// <summary>
		/// Gets _Q_Currment_Mode
		/// </summary>
		protected double CalcQCurrentMode(double WdomPole, double InductorValue, double InductorDCR, double Capacitance, double CapESR, double VoltsOut, double CurrentOut)
		{
			double wO;

			double _resistanceLoad = VoltsOut / CurrentOut;
			wO = CalcOmegaDominantPole(InductorValue, InductorDCR, Capacitance, CapESR, VoltsOut, CurrentOut);

			double t0 = InductorValue / (InductorDCR + _resistanceLoad);
			double t1 = Capacitance * (CapESR + (1/((1/InductorDCR) + (1/_resistanceLoad))));            
			return (1/wO) * (1/(t0 + t1));
		}

		protected double CalcQCurrmentMode()
		{
			return CalcQCurrentMode(CalcOmegaDominantPole(), _inductor.Value, _inductor.DCR, _capacitor.Value, _capacitor.MaxESR, _voltsOut, _currentOut); 
		}

		/// <summary>
        /// Called only by Compensation OpAmp or Compensation TransAmp (in this file)
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		protected virtual OperationResult CalcAmplitudeErrorAmplifier(double freq, out double gain)
		{
			double ret;
			Complex I = new Complex(0, -1);

			if (UseCmtBlocks && CmtGeBlock != null)
			{
				gain = 20 * Math.Log10(CmtGeBlock.CalculateResponse(2*Math.PI*freq*I).mag);
                return new OperationResult(true, "Gain CMT Compensation calculated");
			}

			try
			{
                Complex s = 2 * Math.PI * freq * I;
                Complex errorAmpResponse = WerrorAmp(s);
                ret = (20 * Math.Log10(Math.Abs(errorAmpResponse.mag)));
            }
			catch (Exception)
			{
                gain = 0;
                return new OperationResult(false, "Failed attempting to calculate gain of Power Stage");
			}

            gain = ret;
            return new OperationResult(true, "");
		}
        
        /// <summary>
        /// This is evaluated now to Type3 Stuff
        /// We overrode this in OpAmp stuff
        /// </summary>
        protected virtual Complex WerrorAmp(Complex s)
        {
            return _errorAmplifier.GainInVoltsPerVolt(s);
        }
		/// <summary>
		/// Called only by Compensation OpAmp or Compensation TransAmp (in this file)
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		protected virtual OperationResult CalcAmplitudeCompensation(double freq, out double gain)
		{
			Complex I = new Complex(0, -1);
            
			if (UseCmtBlocks && CmtGeBlock != null)
			{
                gain = 20 * Math.Log10(CmtGeBlock.CalculateResponseClosedLoop(2 * Math.PI * freq * I).mag);
                return new OperationResult(true, "Gain CMT Compensation calculated");
			}
            Complex s = 2 * Math.PI * freq * I;
			Complex compensationResponse = Wcomp(s);

			double ret = (20 * Math.Log10(Math.Abs(compensationResponse.mag)));
			gain = ret;
			return new OperationResult(true, "CalcAmplitudeCompensation Complete.");
		}



		/// <summary>
		/// AKA CalcPhaseCompensation
        /// CalcPhaseCompensationAt (has to be Pos. RHP Zero)
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		protected virtual OperationResult CalcPhaseCompensation(double freq, out double phase)
		{
			Complex I = new Complex(0, -1);

			if (UseCmtBlocks && CmtGeBlock != null)
			{
                phase = CmtGeBlock.CalculateResponseClosedLoop(2 * Math.PI * freq * I).phase;
                phase *= -1; //since we are calling CalculateResponseClosedLoop instead of CalculateReponse, we need to match the older established convention for Ge phase 
                return new OperationResult(true, "Phase CMT calculated");
			}

			// From here on the compensation path uses +j, unlike the CMT branch above and the
			// power-stage methods, which use -j.
			I = new Complex(0,1);
            Complex s = 2 * Math.PI * freq * I;
			Complex compensationResponse = Wcomp(s);

            double deg = compensationResponse.Angle(true, false);
			
			double ret = deg;
            // Folds the compensation angle into the range this class reports: an angle above 90
            // degrees has 180 removed, anything else has 180 added.
            if (ret > 90)
            {
                ret = ret - 180;
            }
            else
            {
                ret = ret + 180;
            }
            phase = ret;
            return new OperationResult(true, "CalcPhaseCompensation Complete.");
		}

		/// <summary>
		/// s = imaginary freq variable in complex space.  Since this method is called iteratively, we can solve for Wo first, will improve speed considerably.
		/// </summary>
		/// <param name="freq"></param>
		/// <param name="phase"></param>
		/// <returns></returns>
		protected virtual OperationResult CalcPhasePowerStage(double freq, out double phase)
		{
			double phaseT;
			Complex I = new Complex(0, -1);

            try
            {
                if (UseCmtBlocks && CmtXLCBlock != null)
                {
                    phase = CmtLoopResponseAngleFunction(2 * Math.PI * freq * I);
                    // A NaN angle is turned into an exception so the catch below reports failure
                    // and sets phase to 0, instead of letting NaN spread into the margin searches.
                    if (Double.IsNaN(phase))
                    {
                        throw new Exception();
                    }
                    // The CMT angle is in radians and uses the opposite sign, so it is negated and
                    // converted to degrees in one step.
                    phase *= -1 * 180 / Math.PI;
                    return new OperationResult(true, "Phase CMT calculated");
                }

                phaseT = Angpt(2 * Math.PI * freq * I);
                phaseT *= -1 * 180 / Math.PI;
            }
            catch (Exception)
            {
                phase = 0;
                return new OperationResult(false, "Failed attempting to calculate Phase of Power Stage");
            }
            
			phase = phaseT;
            // Wraps power-stage phase so values above 90 degrees come back negative; for example
            // 120 degrees is reported as -240.
            if (phaseT > 90)
            {
                phase = phaseT - 360;
            }
            else
            {
                phase = phaseT;
            }

			return new OperationResult(true, "");
		}

		/// <summary>
		/// called by CalcAmplitudeCompensation, CalcPhaseCompensation and CalcAmplitudePowerStage
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		protected virtual Complex Wcomp(Complex s)
		{
			Complex 
                t0 = new Complex(),
                t1 = new Complex(),
                ret = new Complex(),
				C8 = new Complex(_C8, 0.0),
				C7 = new Complex(_C7, 0.0),
				C6 = new Complex(_C6, 0.0),
				R5 = new Complex(_R5, 0.0),
				R3 = new Complex (_R3, 0.0),
				R2 = new Complex (_R1, 0.0);
			
			// Numerator zeros at C8*(R1+R5) and C6*R3. The local named R2 actually holds _R1.
			t1 = (1 + (s * C8 * (R2 + R5))) * (1 + (s * C6 * R3));

			ret = s * (C6 + C7) * R2 * (1 + (s * C8 * R5)) * (1 + (s * R3 * (C6 * C7) * (1 / (C6 + C7))));
            // The error amplifier's bandwidth adds one extra pole to the compensation.
            ret *= CalcImpedanceAtFreq(_errorAmplifier.freqBandwidth, s);
			ret = t1 / ret;
			return ret;
		}

        /// <summary>
        /// The middle complex transfer function component, comprising output filter and power stage.
        /// called by CalcAmplitudePowerStage, CalcPhasePowerStage
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected virtual Complex Wpt(Complex s)
        {
            Complex
                denominator1 = new Complex(),
                denominator2 = new Complex(),
                numeratorPreFeedback1 = new Complex(),
                gainPowerStageAmpsPerVolt = new Complex();

            // The output capacitor bank impedance is ESR/N + 1/(sNC), which is placed in parallel
            // with the load on the next lines.
            denominator1 = (_capacitor.MaxESR / _capacitor.Quantity) + (1 / (s * _capacitor.Value * ((double)_capacitor.Quantity)));
            denominator2 = _resistanceFETtop + _inductor.DCR + (_inductor.Value * s);
            numeratorPreFeedback1 = denominator1 * (_resistanceLoad) / (denominator1 + (_resistanceLoad));
            // A divider made of (capacitor bank parallel load) against the FET resistance, the
            // inductor DCR and sL, scaled by the PWM gain.
            gainPowerStageAmpsPerVolt = _kPulseWidthModulator * numeratorPreFeedback1 / (numeratorPreFeedback1 + denominator2);
            return gainPowerStageAmpsPerVolt;
        }

        /// <summary>
        /// Hook for part specific checks on the loop details.
        /// </summary>
        protected virtual OperationResult CheckPartSpecificRequirements(ref LoopDetails _Details)
        {
            return new OperationResult(true, "Success.");
        }

        /// <summary>
        ///< FxS > z	:	  COMPENSATION ELEMENTS TRANSFER FUNCTION: Mathworks(c8(r1+r5))(c6(r3))s2 + (c6(r3)+c8(r1+r2+r5))s + 1 ÷ 
        ///			(c7 (r1 + r5)r2 (c8)s2 + (c7 (r1+ r5r2+r3)+ c8(r1 + r5)(r2 + r3))s + (r3c6 + c7r3 + c8r1 + c8r2 +c8r3 + c8r5)
        /// If any component equal infinity, then set to 0.
        /// </FxS > </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected virtual Complex Wpz(Complex s)
        {
            Complex
                Fz1Temp = CalcImpedanceAtFreq(_Fz1, s),
                Fz2Temp = CalcImpedanceAtFreq(_Fz2, s),
                Fp1Temp = CalcImpedanceAtFreq(_Fp1, s),
                Fp2Temp = CalcImpedanceAtFreq(_Fp2, s),
                Ideal = CalcImpedanceAtFreq(_errorAmplifier.freqBandwidth, s);  //assumes Hot and cold Inputs are .5v (Hot one is tied to node voltage) 

            return Fz1Temp * Fz2Temp / (Fp1Temp * Fp2Temp * Ideal);
        }

        /// <summary>
        /// Input:  Frequency we are interested in... 
        /// Output: imapact along that frequency (farely simple formula really...)
        /// </summary>
        public Complex CalcImpedanceAtFreq(double Frequency, Complex S)
        {
            // Gives 1 + s/(2πf): a zero at f when used in a numerator, a pole when used in a
            // denominator.
            return 1 + (S / (2 * Math.PI * Frequency));            
        }

		/// <summary>
		/// Calculates the LC corner frequency of the output filter.
		/// </summary>
		/// <returns></returns>
		protected double CalcFreqLCCorner()
		{
			double CapacitanceNormal = _capacitor.Quantity * _capacitor.Value;
			double CapacitanceTotal = CapacitanceNormal;
			double CapacitanceHighFreq = 0;

			if(_capacitorHighFrequency != null)
			{
				CapacitanceHighFreq = _capacitorHighFrequency.Quantity * _capacitorHighFrequency.Value;
				CapacitanceTotal = CapacitanceHighFreq + CapacitanceNormal;
			}

			_freqLCcorner = 1 / (2*Math.PI*Math.Sqrt(_inductor.Value*(CapacitanceTotal)));
			return _freqLCcorner;
		}

		/// <summary>
		/// To set _freqPowerStageCrossover, LC and ESR should be calculated
		/// </summary>
		/// <returns></returns>
		protected virtual double CalcFreqPowerStageCrossover()
		{
			double a_value;
			double b_value;
			Complex I = new Complex(0, -1);

			I = I * 2 * Math.PI * 10;
			double Wpt_frequency = Wpt(I).mag;
			a_value = 2 * Math.PI  * _freqESRzero;
			b_value = 2 * Math.PI * _freqLCcorner;

			double denomA = 1 / (2 * a_value);			
			// The power-stage crossover is solved from the 10 Hz power-stage gain and the ESR zero
			// and LC corner frequencies. The ESR zero must be computed beforehand, or a stale
			// value is used.
			double denomC = Math.Pow(Wpt_frequency, 2) * Math.Pow(b_value, 2) - 4 * Math.Pow(a_value, 2) + 4 * Math.Pow(a_value, 2) * Wpt_frequency;
			double rootSum = (Wpt_frequency * b_value) + Math.Sqrt(denomC);
			_freqPowerStageCrossOver = denomA * rootSum * b_value / (2 * Math.PI);
			return _freqPowerStageCrossOver;
		}

		protected double CalcFreqIntegratorFromC6AndR1()
		{
			double temp = 2 * Math.PI * _R1 * _C6;
			if (temp == 0)
			{
				_freqIntegratorPoleCrossOver = 0;
				return  _freqIntegratorPoleCrossOver;
			}
			_freqIntegratorPoleCrossOver = 1 / temp;
			return _freqIntegratorPoleCrossOver;
		}

		protected double CalcFreqIntegratorFromCrossOverAndGainPSAndKfactor()
		{
			double gainPowerStageAtCrossOver;
			CalcAmplitudePowerStage(_freqCrossOverTarget, out gainPowerStageAtCrossOver);
			// Integrator frequency = Fco * (1 / power-stage gain) / K²; for example with the power
			// stage at -20 dB (x0.1) and K = 2, Fco*10/4 = 2.5*Fco.
			_freqIntegratorPoleCrossOver = _freqCrossOverTarget * (Math.Pow(10, -gainPowerStageAtCrossOver / 20)) / Math.Pow(_Kfactor, 2);
			return _freqIntegratorPoleCrossOver;
		}

		protected double CalcKfactorFromFreqIntegrator()
		{
			double gainPowerStageAtCrossOver;
			CalcAmplitudePowerStage(_freqCrossOverTarget, out gainPowerStageAtCrossOver);			
			// Inverse of the integrator formula above: K = sqrt(Fco/Gps/Fint).
			_Kfactor = Math.Sqrt(_freqCrossOverTarget * (Math.Pow(10, -gainPowerStageAtCrossOver / 20)) / _freqIntegratorPoleCrossOver);
			return _Kfactor;
		}

		#endregion

		#region FormulaEchelon Properties
		public double FcrossOver
		{
			get
			{
				return _freqCrossOverTarget;
			}
			set
			{
				// Negative values are ignored silently and the previous value is kept; every
				// setter in this region follows the same rule.
				if (value >= 0)
				{
					_freqCrossOverTarget = value;
				}
			}
		}

		public double Fint
		{
			get
			{
				return _freqIntegratorPoleCrossOver;
			}
			set
			{
				if (value >= 0)
				{
					_freqIntegratorPoleCrossOver = value;
				}
			}
		}

		public double Fp1
		{
			get
			{
				return _Fp1;
			}
			set
			{
				if (value >= 0)
				{
					_Fp1 = value;
				}
			}
		}
		public double Fp2
		{
			get
			{
				return _Fp2;
			}
			set
			{
				if (value >= 0)
				{
					_Fp2 = value;
				}
			}
		}
		public double Fz1
		{
			get
			{
				return _Fz1;
			}
			set
			{
				if (value >= 0)
				{
					_Fz1 = value;
				}
			}
		}
		public double Fz2
		{
			get
			{
				return _Fz2;
			}
			set
			{
				if (value >= 0)
				{
					_Fz2 = value;
				}
			}
		}

		public virtual double C6
		{
			get
			{
				return _C6;
			}
			set
			{
				if (value >= 0)
				{
					_C6 = value;
				}
			}
		}
		public virtual double C7
		{
			get
			{
				return _C7;
			}
			set
			{
				if (value >= 0)
				{
					_C7 = value;
				}
			}
		}
		public virtual double C8
		{
			get
			{
				return _C8;
			}
			set
			{
				if (value >= 0)
				{
					_C8 = value;
				}
			}
		}

		public virtual double R1
		{
			get
			{
				return _R1;
			}
			set
			{
				if (value >= 0)
				{
					_R1 = value;
				}
			}
		}
		public virtual double R2
		{
			get
			{
				return _R2;
			}
			set
			{
				if (value >= 0)
				{
					_R2 = value;
				}
			}
		}
		public virtual double R3
		{
			get
			{
				return _R3;
			}
			set
			{
				if (value >= 0)
				{
					_R3 = value;
				}
			}
		}
		public virtual double R5
		{
			get
			{
				return _R5;
			}
			set
			{
				if (value >= 0)
				{
					_R5 = value;
				}
			}
		}

		public double voltsIn
		{
			get
			{
				return _voltsIn;
			}
			set
			{
				_voltsIn = value;
			}
		}

		public double voltsOut
		{
			get
			{
				return _voltsOut;
			}
			set
			{
				_voltsOut = value;
			}
		}

		public double currentOut
		{
			get
			{
				return _currentOut;
			}
			set
			{
				_currentOut = value;
			}
		}

		public double freqSwitching
		{
			get
			{
				return _freqSwitching;
			}
			set
			{
				_freqSwitching = value;
			}
		}
		#endregion

        #region FormulaEchelon Bottom ...there is abother formula echelon above...

		#region Type2 (virtual) Calcs for computing compensation, it can be overidden to handle invertedOpAmp and TransAmp
		/// <summary>
		/// Only called by TransAMP and InvertingOpAmp (used to be quite important, may still do so for Type2 TX cases)
		/// For COnfigurable design and
		/// </summary>
		/// <returns></returns>
		protected virtual double CalcValueForC6Type2CompBasedOnR3()
		{
			_C6 = 1 / (2 * Math.PI * _Fz1 * _R3);
			return _C6;
		}

		/// <summary>
		/// Only called by TransAMP and InvertingOpAmp (used to be quite important, may still do so for Type2
		/// </summary>
		/// <returns></returns>
		protected virtual double CalcValueForC6Type2CompBasedOnR1()
		{
			_C6 = 1 / (2 * Math.PI * _Fz1 * _R1);
			return _C6;
		}
		/// <summary>
		/// This one is used by Trans Amp and InvertedOpAmp (as virtual)
		/// </summary>
		protected virtual void CalcValueForC7Type2Comp()
		{
			double temp1 = 2 * Math.PI * _Fp1;
			double temp2 = 1 / (2 * Math.PI * _Fp1 * _C6);
			_C7 = 1 / (temp1 * (_R3 + temp2));
		}

		/// <summary>
		/// This one is used by Trans Amp and InvertedOpAmp
		/// </summary>
		protected virtual void CalcValueForR3Type2()
		{
			_R3 = 1 / (2 * Math.PI * _Fz1 * _C6);
		}

		/// <summary>
		/// Does not adjust _k... assumes that tan calc is identical
		/// </summary>
		protected virtual void CalcValueForR3Type2CompBasedOnCrossOverFreq()
		{
			double gainPsAtCrossOver;
			Complex I = new Complex(0, -1);
			I = I * 2 * Math.PI * _freqCrossOverTarget;
			gainPsAtCrossOver = Wpt(I).mag; // This is positive
			_R3 = _R1 * (_freqCrossOverTarget / 1000) * (Math.Abs(gainPsAtCrossOver));
		}

		/// <summary>
		/// Only called by TransAMP and InvertingOpAmp (used to be quite important, may still do so for Type2
		/// </summary>
		/// <returns></returns>
		protected virtual void CalcValueForR5()
		{
			// Requires Fp1 > Fz1; equal frequencies divide by zero.
			_R5 = _R1 / ((_Fp1 / _Fz1) - 1);
		}

		/// <summary>
		/// Only called by TransAMP and InvertingOpAmp (used to be quite important, may still do so for Type2
		/// </summary>
		/// <returns></returns>
		protected virtual void CalcValueForC8()
		{
			_C8 = 1 / (2 * Math.PI * ((_R1 + _R5) * _Fz1));
		}

		protected virtual void CalcValueForC8ForTransAmpWhatIf()
		{
			double temp = _Fz2 * _R1;
			_C8 = CalculateAngularValue(temp);
		}
		#endregion




		#region Type3 Calcs for computing compensation, it can be overidden to handle invertedOpAmp and TransAmp
		/// <summary>
		/// Only called by TransAMP and InvertingOpAmp (used to be quite important, may still do so for Type2 TX cases)
		/// calculates a value for C6 unless Fint is set, in which case that would take priority, and we calc R1 C6 precedence
		/// Variation:  Same as above but for tx amp
		/// </summary>
		/// <returns></returns>
		protected virtual double CalcValueForC6()
		{
			// C6 is only recomputed when an integrator frequency is set, and C7 is subtracted so
			// that C6+C7 gives that integrator frequency with R1. Otherwise the previous C6 is
			// kept.
			if (Fint > 0)
			{
				double temp = 2 * Math.PI * _R1 * Fint;
				if (temp != 0)
				{
					_C6 = (1 / (temp)) - _C7;
				}
				else
				{
					_C6 = 0;
				}
			}
			return _C6;
		}

		protected virtual double CalcValueForC6TransAmpWhatIf()
		{
			if (Fint > 0)
			{
				double temp = 2 * Math.PI * ((AmplifierTransAmp)_errorAmplifier).Ro * Fint;
				if (temp != 0)
				{
					_C6 = (1 / (temp));
				}
				else
				{
					_C6 = 0;
				}
			}
			return _C6;
		}
		/// <summary>
		/// Instead of calcing c6 from reg -c7, do it without: Used By Invertedopamp and Transamp
		/// </summary>
		/// <returns></returns>
		protected virtual double CalcValueForC6woC7()
		{
			if (Fint > 0)
			{
				double temp = 2 * Math.PI * _R1 * Fint;
				if (temp != 0)
				{
					_C6 = (1 / (temp));
				}
				else
				{
					_C6 = 0;
				}
			}
			return _C6;
		}

		/// <summary>
		/// Only called by TransAMP and InvertingOpAmp 
		/// </summary>
		protected virtual void CalcValueForR3()
		{
			_R3 = 1 / (2 * Math.PI * _C6 * _Fz2);
		}

		protected virtual void CalcValueForR3TransAmpWhatIf()
		{
			double temp = _C6 * _Fz1;
			_R3 = CalculateAngularValue(temp);
		}

		/// <summary>
		/// Only called by TransAMP and InvertingOpAmp 
		/// Used by invertingOpAmp and TransAmp
		/// </summary>
		protected virtual void CalcValueForC7()
		{
			_C7 = 1 / (2 * Math.PI * _Kfactor * _Kfactor * Fint * _R1);
		}
		/// <summary>
		/// C7-->Fp2-->Fp1--C6 are all related... we use whichever we can...
		/// </summary>
		protected void CalcValueForC7BasedOnC6AndR3()
		{
			// Solves Fp2 = (C6+C7)/(2π R3 C6 C7) for C7. The result goes negative or infinite
			// unless 2π·C6·R3·Fp2 > 1.
			_C7 = _C6 / ((2 * Math.PI * _C6 * _R3 * _Fp2) - 1);
		}

        protected void CalcValueForC7BasedOnC6AndR3TransAmpWhatIf()
        {
            
            double numerator00 = _C6 * _R3 * _Fp2;
            _C7 = _C6 / (2 * Math.PI * numerator00 - 1);
        }

		#endregion

		#endregion
		
		#region Evaluation Routines (Phase, Gain, 
		
		#region Evaluation Fuctions
		public int FindGainCrossoverPoint(BoardMeasurementsDataSet measurementDataSet)
		{
			int ret = 0;
            double mag;
			int startPos = 0;
			int endPos = ((System.Data.DataTable)(measurementDataSet.MeasuredLoop)).Rows.Count;
            int counterStart = startPos;
            int counterEnd = endPos;

			// Binary search over the rows assumes the measured gain falls through 0 dB once. The
			// second test stops once the bounds no longer move, since startPos = ret can stall.
			while (startPos < endPos)
			{
				ret = (startPos + endPos) / 2;
				BoardMeasurementsDataSet.MeasuredLoopRow currentMeas = (BoardMeasurementsDataSet.MeasuredLoopRow)measurementDataSet.MeasuredLoop[ret];
				mag = (double)(currentMeas.Gain);
                counterStart = startPos;
                counterEnd = endPos;
				if (mag >= 0)
				{
					startPos = ret;
				}
				else if (mag < 0)
				{
					endPos = ret;
				}
                if (counterStart == startPos && counterEnd == endPos)
                {
                    break;
                }
			}

			return ret;
		}

        public int FindPhaseCrossoverPoint(BoardMeasurementsDataSet measurementDataSet)
        {
            int ret = 0;
            double phase;
            int startPos = 0;
            int endPos = ((System.Data.DataTable)(measurementDataSet.MeasuredLoop)).Rows.Count;
            int counterStart = startPos;
            int counterEnd = endPos;

            // Same stall-safe bisection on phase. It assumes the phase crosses zero once within
            // the measurement.
            while (startPos < endPos)
            {
                ret = (startPos + endPos) / 2;
                BoardMeasurementsDataSet.MeasuredLoopRow currentMeas = (BoardMeasurementsDataSet.MeasuredLoopRow)measurementDataSet.MeasuredLoop[ret];
                phase = (double)(currentMeas.Phase);
                counterStart = startPos;
                counterEnd = endPos;
				if (phase >= 0)
				{
					startPos = ret;
				}
				else if (phase < 0)
				{
					endPos = ret;
				}

                if (counterStart == startPos && counterEnd == endPos)
                {
                    break;
                }
            }
            return ret;
        }
		#endregion

		#endregion
		
		#region ShellV1.2.2 Code
		public void SetAmplifier(Amplifier _AmplifierInstance)
		{
            _errorAmplifier = _AmplifierInstance;
		}
		#endregion

		#region Builds and evaluates CMT Behavior
        
        /// <summary>
        /// Updates compensation values
        /// </summary>
        protected void UpdateCmtCompensationValues()
        {
            if (UseCmtBlocks && CmtGeBlock != null)
            {
                ((GeBase)CmtGeBlock).R1 = _R1;
                ((GeBase)CmtGeBlock).R2 = _R2;
                ((GeBase)CmtGeBlock).R3 = _R3;
                ((GeBase)CmtGeBlock).R5 = _R5;

                ((GeBase)CmtGeBlock).C6 = _C6;
                ((GeBase)CmtGeBlock).C7 = _C7;
                ((GeBase)CmtGeBlock).C8 = _C8;
    
            }
        }

        #region Current Mode CMT Compensation Value Update Methods (CMT == control modeling tool, as well)

        /// <summary>
        /// R3 = Vout*Ro/(Av*Vref*Go(fco))    //equation assumes 0dB on loop gain from v compensation to vfb
        /// Note: Only used to calculate an RC at FCo for Ge, also must be called before "CalcValueForC6" if in Current Mode CMT Mode
        /// <returns></returns>
        /// </summary>
        protected double CalcValueForR3Type2CompBasedOnCrossOverFreq_CurrentModeCMT()
        {
            double gainPowerStageAtCrossOver;
            CalcAmplitudePowerStage(_freqCrossOverTarget, out gainPowerStageAtCrossOver);
            double Go = Math.Pow(10, gainPowerStageAtCrossOver / 20); //Go == "Gain at Crossover Frequency"
            // This value is returned without being stored in _R3.
            return _voltsOut * ((AmplifierTransAmp)_errorAmplifier).Ro / (_errorAmplifier.gainDcVoltsPerVolt * _voltsReference * Go);
        }

        /// <summary>
        /// plus assumption: Te(fco)Go(fco) = 1 at fco
        /// Overriden from GainPhaseCalculator: Only used to calculate an RC at FCo for Ge, also must be called before "CalcValueForC6"
        /// R3 = sqrt(Vo/Vref)Go(fco)⁻¹/Ge                    //equation assumes 0dB on loop gain from v compensation to vfb
        /// </summary>
        protected virtual void CalcValueForR3Type3CompBasedOnCrossOverFreq_CurrentModeCMT()
        {
            double gainPowerStageAtCrossOver;
            CalcAmplitudePowerStage(_freqCrossOverTarget, out gainPowerStageAtCrossOver);
            // Note the negative exponent: Go here is the inverse of the power-stage gain, unlike
            // the method above.
            double Go = Math.Pow(10, -gainPowerStageAtCrossOver / 20); //Go == "Gain at Crossover Frequency"
            double errorAmpGm = ((AmplifierTransAmp)_errorAmplifier).Gm;
            _R3 = Go * Math.Sqrt(_voltsOut / (_voltsReference)) / errorAmpGm;
        }

        /// <summary>
        /// R5 = 0;
        /// Note: Not used if k is > 100 degrees phase.
        ///  BUT, we do not use external compensation in the current GUI, so that is basically hidden from the user from this aspect.
        /// </summary>
        protected virtual void CalcValueForR5Type3Comp_CurrentModeCMT()
        {
            _R5 = 0;
        }

        /// <summary>
        /// C7 = epsillon.. something really small (I have overrode this variable to be 10^-17)
        /// </summary>
        protected virtual void CalcValueForC7Type3Comp_CurrentModeCMT()
        {
            _C7 = 1e-17;
        }

        /// <summary>
        /// DC gain for Type2 is R3fLFs (LF == 1/10 of Fco) (radians) = 1
        /// C6 = 1/(R3fLFs)
        /// </summary>
        protected virtual void CalcValueForC6Type3CompBasedOnR3_CurrentModeCMT()
        {
            // Places the C6 zero a decade below the crossover: for example Fco = 100 kHz puts the
            // R3*C6 zero at 10 kHz.
            _C6 = 1 / (2 * Math.PI * _R3 * _freqCrossOverTarget / 10);
        }

        /// <summary>
        /// R1Cfc
        /// fcR1
        /// R1 = sqrt(Vref/Vo)
        /// C8 = (R1fcsqrt(Vref/Vo))⁻¹
        /// Note: Not used if k is > 100 degrees phase.
        /// BUT, we do not use external compensation in the current GUI, so that is basically hidden from the user from this aspect.
        /// </summary>
        protected virtual void CalcValueForC8Type3CompBasedOnR3_CurrentModeCMT()
        {            
            // For example Vref = 0.6 V, Vout = 1.2 V and Fco = 100 kHz put the zero at about 70.7
            // kHz through R1*C8.
            _C8 = 1 / (2 * Math.PI * _R1 * _freqCrossOverTarget * Math.Sqrt(_voltsReference / _voltsOut));
        }
        #endregion

		#endregion

        public virtual bool UseMixedCapacitorModel
        {
            get
            {
                return false;
            }
        }
        #endregion

        protected struct FreqCheck
        {
            public double Freq;
            public double Gain;
            public double Phase;
        }

        public Amplifier AmplifierInstance
        {
            get
            {
                return _errorAmplifier;
            }
        }
        public double FreqDominantPole { get => _freqDominantPole; set => _freqDominantPole = value; }

        protected double _resistanceLoad
        {
            get
            {
                // A zero or negative output current gives a load resistance of 0, which shorts the
                // load in Wpt.
                if (_currentOut > 0)
                {
                    return _voltsOut / _currentOut;
                }

                return 0;
            }
        }

        public bool IsUsingType3Comp { get => _isUsingType3Comp; set => _isUsingType3Comp = value; }
    }
}
