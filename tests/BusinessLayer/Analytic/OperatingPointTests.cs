using SwitcherPro.BusinessLayer.AnalogCalculations.DutyCycle;
using SwitcherPro.BusinessLayer.AnalogCalculations.InductorPeakToPeak;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInductor;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentRectifier;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentSwitch;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.Tests.BusinessLayer.Core;
using SwitcherPro.Tests.DataSets;
using SwitcherPro.Tests.PartsLibrary;
using SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters;
using Xunit;

namespace SwitcherPro.Tests.BusinessLayer.Analytic
{
    /// <summary>
    /// Duty cycle, inductor ripple and RMS currents of one operating point, through the calculation
    /// objects DesignBuck and DesignBoost create, in the order UpdateDutyCycleAndIlpp and
    /// UpdateRMSCalculations call them.
    /// </summary>
    [Collection("PartsLibrary")]
    public class OperatingPointTests
    {
        public OperatingPointTests()
        {
            DesignDatabase.Ensure();
            PartsLibraryFiles.Ensure();
        }

        internal static DesignInput Inputs(double frequency, double vout, double vinMin, double vinMax, double ioutMax)
        {
            var inputs = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.Invalid, false, true, true, false,
                10, false, 25, frequency, ControllerApplicationTypes.Simple);
            inputs.SetChannel(0, new DesignInputChannel(vout, vinMin, vinMax, ioutMax, 0.1, ioutMax * 1.2, 0.033, 0.1, 50, 3, 10, 45));
            return inputs;
        }

        internal static ElementChannels Channels(double inductance, double dcr, params ElementRoles[] otherRoles)
        {
            var channels = new ElementChannels(1);
            channels.setSocket(0, ElementRoles.Inductor, new Socket(0));
            channels.setSocketComponent(0, ElementRoles.Inductor, new Inductor { Value = inductance, DCR = dcr });
            for (int i = 0; i < otherRoles.Length; i++)
            {
                channels.setSocket(0, otherRoles[i], new Socket(i + 1));
            }
            return channels;
        }

        [Fact]
        public void BuckDutyCycleRippleAndRmsCurrents()
        {
            // 10..14 V to 3.3 V / 5 A at 300 kHz, L 4.7 uH (10 mOhm), FETs 20 mOhm high, 10 mOhm low.
            DesignInput inputs = Inputs(300e3, 3.3, 10, 14, 5);
            ElementChannels channels = Channels(4.7e-6, 0.01);
            var calcs = new DesignCalculations { FrequencySwitchingMin = 300e3 };
            DesignChannelCalculation channel = channels.getCalculation(0);
            Socket inductor = channels.getSocket(0, ElementRoles.Inductor);

            IDutyCycleCalculation duty = new DutyCycleCalculationBuck();
            channel.DutyCycleMax = duty.CalculateDutyCycleMax(inputs, channels, 0, 0.02, 0.01);
            channel.DutyCycleMin = duty.CalculateDutyCycleMin(inputs, channels, 0, 0.02, 0.01);
            inductor.ActualCalulatedWithVinMin.PeakToPeakCurrent =
                new InductorPeakToPeakCalculationBuck().CalculateIlppVinMin(inputs, calcs, channels, 0, 0.02, 0.01, 0);

            // D = (3.3 + 5 (10m + 10m)) / (Vin - 5 (20m - 10m)): 3.4 / 9.95 = 0.34171, 3.4 / 13.95 = 0.24373.
            Assert.Equal(0.34171, channel.DutyCycleMax, 5);
            Assert.Equal(0.24373, channel.DutyCycleMin, 5);
            // The on time drops Iout over the high-side FET and the inductor: Ilpp = 0.34171 (10 - 3.3
            // - 5 (20m + 10m)) / (4.7 uH * 300 kHz) = 1.58737 A, the off-time ramp (1 - D) 3.4 V / (L f).
            Assert.Equal(1.58737, inductor.ActualCalulatedWithVinMin.PeakToPeakCurrent, 5);
            // Switch: sqrt((5^2 + 1.58737^2 / 12) 0.34171) = 2.93504 A; inductor: sqrt(25 + 0.20998) = 5.02095 A.
            Assert.Equal(2.93504, new RMSCurrentSwitchCalculationBuck().CalculateRMSCurrentSwitchVinMin(inputs, calcs, channels, 0), 5);
            Assert.Equal(5.02095, new RMSCurrentInductorCalculationBuck().CalculateRMSCurrentForInductorVinMin(inputs, calcs, channels, 0), 5);
        }

        [Fact]
        public void BoostDutyCycleTakesTheContinuousOrDiscontinuousFormula()
        {
            // 4.5 V to 12 V at 500 kHz, L 10 uH (50 mOhm), switch 50 mOhm, sense 20 mOhm, diode 0.4 V.
            ElementChannels channels = Channels(10e-6, 0.05, ElementRoles.DiodeRectifier);
            Socket diode = channels.getSocket(0, ElementRoles.DiodeRectifier);
            diode.ActualCalulatedWithVinMin.Voltage = 0.4;
            diode.ActualCalulatedWithVinMax.Voltage = 0.4;
            var calcs = new DesignCalculations { FrequencySwitchingMin = 500e3 };
            DesignChannelCalculation channel = channels.getCalculation(0);
            IDutyCycleCalculation duty = new DutyCycleCalculationBoost();

            // 1 A: the critical current 4.5 V / (2 L f) D (1 - D) = 0.101 A is below Iout, so the lossy
            // continuous formula holds: D = 1 - (4.57 + sqrt(4.57^2 - 4 * 12.4 * 0.12 * 1)) / 24.8 = 0.65991.
            DesignInput inputs = Inputs(500e3, 12, 4.5, 5.5, 1);
            channel.DutyCycleMax = duty.CalculateDutyCycleMax(inputs, channels, 0, 0.05, 0.02);
            Assert.Equal(0.65991, channel.DutyCycleMax, 5);
            // Ilpp = (4.5 - 1 / (1 - D) * 0.12) / 10 uH * D / 500 kHz = 0.54735 A; the switch carries
            // Ioffset = 1 / (1 - D) - Ilpp / 2 = 2.66670 A rising by Ilpp for D:
            // sqrt(D (2.66670^2 + 2.66670 * 0.54735 + 0.54735^2 / 3)) = 2.39205 A.
            Socket inductor = channels.getSocket(0, ElementRoles.Inductor);
            inductor.ActualCalulatedWithVinMin.PeakToPeakCurrent =
                new InductorPeakToPeakCalculationBoost().CalculateIlppVinMin(inputs, calcs, channels, 0, 0.05, 0, 0.02);
            Assert.Equal(0.54735, inductor.ActualCalulatedWithVinMin.PeakToPeakCurrent, 5);
            Assert.Equal(2.39205, new RMSCurrentSwitchCalculationBoost().CalculateRMSCurrentSwitchVinMin(inputs, calcs, channels, 0), 5);

            // 50 mA is below the critical 0.104 A: discontinuous, D = sqrt(2 L 7.9 V 500 kHz 0.05 A)
            // / (4.5 - 12.4 (0.05 / 4.5) 0.12) = 1.98746 / 4.48347 = 0.44329.
            Assert.Equal(0.44329, duty.CalculateDutyCycleMax(Inputs(500e3, 12, 4.5, 5.5, 0.05), channels, 0, 0.05, 0.02), 5);
        }

        [Fact]
        public void NonSynchronousBuckRectifierCurrentPairsEachInputCornerWithItsDutyCycle()
        {
            // 10..14 V to 3.3 V / 5 A with a rectifier diode, which carries Iout for the off time.
            DesignInput inputs = Inputs(300e3, 3.3, 10, 14, 5);
            ElementChannels channels = Channels(4.7e-6, 0.01);
            DesignChannelCalculation channel = channels.getCalculation(0);
            channel.DutyCycleMax = 0.34171;
            channel.DutyCycleMin = 0.24373;
            var rectifier = new RMSCurrentRectifierCalculationBuck();

            // VinMin takes the maximum duty cycle: 5 (1 - 0.34171) = 3.29145 A; VinMax 5 (1 - 0.24373) = 3.78135 A.
            Assert.Equal(3.29145, rectifier.CalculateRMSCurrentRectifierVinMin(inputs, new DesignCalculations(), channels, 0), 5);
            Assert.Equal(3.78135, rectifier.CalculateRMSCurrentRectifierVinMax(inputs, new DesignCalculations(), channels, 0), 5);
        }

        [Fact]
        public void BuckDiodeLossSplitsTheOutputCurrentOnceOverTwoParallelDiodes()
        {
            // A TPS54331 design, 8..14 V to 3.3 V at 2 A, with its catch diode D1 set to 2 in parallel
            // the way the change command writes the design's element row.
            int designID = DesignDatabase.NewDesign("TPS54331", DesignEngineTests.Spec(8, 14, 3.3, 2));
            DesignEngine engine = new DesignEngine();
            ControllerTypes type;
            Design design;
            Assert.True(engine.LoadDesignObjectFromDatabase(designID, out type, out design).Success);
            int position = design.GetPartPositionByRole(0, ElementRoles.DiodeRectifier);
            var elements = new DesignElementsTableAdapter();
            var socket = elements.GetDataByPosition(designID, position)[0];
            elements.UpdateDesignElementByDesignID(designID, socket.ElementGUID, position, 2, socket.ElementName, socket.IsElementLocked,
                socket.IsVisible, socket.SocketTypeID, socket.IsReadOnly);
            System.Web.HttpRuntime.Cache.Remove("DesignObject" + designID);
            Assert.True(engine.LoadDesignObjectFromDatabase(designID, out type, out design).Success);
            Diode diode = (Diode)design.Channels.getSocketComponent(0, ElementRoles.DiodeRectifier);
            Assert.Equal("B220A", diode.PartNumber);
            Assert.Equal(2, diode.Quantity);

            // 14 V, D 0.25, 25 C, 500 kHz, 0.1 V input ripple. B220A: Vf 0.3 V at no current, 0.5 V at
            // 2 A; 500 uA leakage, 200 pF, no switching time or recovery charge. Each diode carries
            // 1 A: Vf = 0.3 + 0.2 * 1 / 2 = 0.4 V, conduction 0.4 * 1 * 0.75 = 0.3 W; leakage 14.05 *
            // 500 uA * 0.25 = 1.75625 mW; capacitance 200 pF * 14.05^2 * 500 kHz / 2 = 9.870125 mW.
            double loss = design.DiodeLosses.CalculateLoss(Inputs(500e3, 3.3, 8, 14, 2), new DesignCalculations(), design.Channels, 14, 0.25, 25, 0);
            Assert.Equal(0.31163, loss, 5);
        }
    }
}
