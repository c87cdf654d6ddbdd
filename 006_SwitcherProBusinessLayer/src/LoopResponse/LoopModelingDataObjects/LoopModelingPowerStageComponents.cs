/*
 * Holds the power-stage parts for loop modeling: a load resistor, three output capacitors, high
 * and low side MOSFETs, the controller, the inductor and a rectifier diode. It is a plain
 * container of get/set properties over private fields. It checks nothing, so each property holds
 * whatever reference was given, including null.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.LoopResponse;

namespace SwitcherPro.BusinessLayer.LoopResponse.LoopModelingDataObjects
{
    public class LoopModelingPowerStageComponents
    {
        private Controller _controller;
        private MosFET _mosFETHighSide;
        private MosFET _mosFETLowSide;
        private Resistor _resistorLoad;
        private Capacitor _capacitorOutBulk;
        private Capacitor _capacitorOutHighFreq;
        private Capacitor _capacitorOutC3;
        private Inductor _inductor;
        private Diode _rectifier;

        public Controller Controller
        {
            get { return _controller; }
            set { _controller = value; }
        }
        public MosFET MosFETHighSide
        {
            get { return _mosFETHighSide; }
            set { _mosFETHighSide = value; }
        }
        public MosFET MosFETLowSide
        {
            get { return _mosFETLowSide; }
            set { _mosFETLowSide = value; }
        }
        public Resistor ResistorLoad
        {
            get { return _resistorLoad; }
            set { _resistorLoad = value; }
        }
        public Capacitor CapacitorOutBulk
        {
            get { return _capacitorOutBulk; }
            set { _capacitorOutBulk = value; }
        }
        public Capacitor CapacitorOutHighFreq
        {
            get { return _capacitorOutHighFreq; }
            set { _capacitorOutHighFreq = value; }
        }
        public Capacitor CapacitorOutC3
        {
            get { return _capacitorOutC3; }
            set { _capacitorOutC3 = value; }
        }
        public Inductor Inductor
        {
            get { return _inductor; }
            set { _inductor = value; }
        }
        public Diode Rectifier
        {
            get { return _rectifier; }
            set { _rectifier = value; }
        }


        /// <summary>
        /// Arguments map by position: c1 becomes the bulk output capacitor, c2 the high-frequency
        /// output capacitor and c3 CapacitorOutC3; every assignment goes through the properties.
        /// </summary>
        public LoopModelingPowerStageComponents(Resistor rload,
                                     Capacitor c1,
                                     Capacitor c2,
                                     Capacitor c3,
                                     MosFET mosFETHighSide,
                                     MosFET mostFETLowSide,
                                     Controller controller,
                                     Inductor inductor,
                                     Diode rectifier)
        {
            this.ResistorLoad = rload;
            this.CapacitorOutBulk = c1;
            this.CapacitorOutHighFreq = c2;
            this.CapacitorOutC3 = c3;
            this.MosFETHighSide = mosFETHighSide;
            this.MosFETLowSide = mostFETLowSide;
            this.Controller = controller;
            this.Inductor = inductor;
            this.Rectifier = rectifier;

        }
        /// <summary>
        /// Leaves every part null until it is set through its property.
        /// </summary>
        public LoopModelingPowerStageComponents() { }


    }
}
