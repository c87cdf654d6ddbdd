using System.Linq;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.LoopResponse.Gi
{
    /// <summary>
    /// This class implements the mathematical function Gi as documented in several patents by Richard Redl, Springer, and Mammano when calculating the tranadmittance
    /// of a buck supply where the rectifier is not diode based.
    /// </summary>
    public class GiBuck : LoopResponseBase
    {
        double _rload;
        Design.Inductor _inductor;
        double _vin;
        Capacitor _cap1;
        Capacitor _cap2;
        Capacitor _cap3;
        double _rdsonSwitch;
        int _switchQty;
        double _rdsonRectifier;
        int _rectifierQty;
        double _dutyCycle;
        /// <summary>
        /// Parallel Resistor Combination of the Load the Design is Supporting
        /// </summary>
        public double Rload
        {
            get { return _rload; }
            set { _rload = ValidationUtilities.ValidateDouble(value, this.ValueBehavior, this.ViolationBehavior); }
        }
        /// <summary>
        /// The Inductor Model being analyzed
        /// </summary>
        public Inductor Inductor
        {
            get { return _inductor; }
            set { _inductor = value; }
        }
        /// <summary>
        /// The Input Voltage to the system being analyzed
        /// </summary>
        public double Vin
        {
            get { return _vin; }
            set { _vin = ValidationUtilities.ValidateDouble(value, this.ValueBehavior, this.ViolationBehavior); }
        }
        /// <summary>
        /// The First Capacitor in the Parallel Combination of capacitors being Analyzed
        /// </summary>
        public Capacitor Cap1
        {
            get { return _cap1; }
            set { _cap1 = value; }
        }
        /// <summary>
        /// The Second Capacitor in the Parallel Combination of capacitors being Analyzed
        /// </summary>
        public Capacitor Cap2
        {
            get { return _cap2; }
            set { _cap2 = value; }
        }
        /// <summary>
        /// The Third Capacitor in the Parallel Combination of capacitors being analyzed
        /// </summary>
        public Capacitor Cap3
        {
            get { return _cap3; }
            set { _cap3 = value; }
        }
        /// <summary>
        /// The on resistance of the switch (PMOS part) in parallel form RDSON / (Total Switch Parts in Parallel)
        /// </summary>
        public double RdsonSwitch
        {
            get { return _rdsonSwitch; }
            set { _rdsonSwitch = ValidationUtilities.ValidateDouble(value, this.ValueBehavior, this.ViolationBehavior); }
        }
        /// <summary>
        /// The Number of Switching Parts in parallel
        /// </summary>
        public int SwitchQty
        {
            get { return _switchQty; }
            set { _switchQty = ValidationUtilities.ValidateInteger(value, this.ValueBehavior, this.ViolationBehavior); }
        }
        /// <summary>
        /// The on resistance of the rectifier (NMOS part) in parallel form RDSON / (Total number of parts in parallel)
        /// </summary>
        public double RdsonRectifier
        {
            get { return _rdsonRectifier; }
            set { _rdsonRectifier = ValidationUtilities.ValidateDouble(value, this.ValueBehavior, this.ViolationBehavior); }
        }
        /// <summary>
        /// The number of rectifying parts in parallel
        /// </summary>
        public int RectifierQty
        {
            get { return _rectifierQty; }
            set { _rectifierQty = ValidationUtilities.ValidateInteger(value, this.ValueBehavior, this.ViolationBehavior); }
        }
        /// <summary>
        /// The duty cycle of the control signal driving to the switch
        /// </summary>
        public double DutyCycle
        {
            get { return _dutyCycle; }
            set { _dutyCycle = ValidationUtilities.ValidateDouble(value, this.ValueBehavior, this.ViolationBehavior); }
        }
        /// <summary>
        /// This function actually calculates the Gi response based on the inputs from the user.
        /// </summary>
        public override Complex CalculateResponse(Complex s)
        {

            // Inductor, Cap1, Cap2 and Cap3 must all be non-null here, because no check is made
            // before Impedance is called.
            Complex zl = Inductor.Impedance(s);
            Complex zd1 = Cap1.Impedance(s);
            Complex zd2 = Cap2.Impedance(s);
            Complex zd3 = Cap3.Impedance(s);
            //This value is the resistance imposed by the switch/rectifier combo and the duty cycle on the 
            //system as a whole.
            double ryds = 0;
            // A quantity of zero means no switch part, and its resistance term is taken as zero
            // instead of dividing by zero.
            if (this.SwitchQty == 0)
            {
                ryds = 0;
            }
            else
            {
                // The switch resistance is weighted by the time it conducts. For example, 0.02 Ω ×
                // 0.5 / 2 = 0.005 Ω.
                ryds = this.RdsonSwitch * this.DutyCycle / this.SwitchQty;
            }
            double rdsr = 0;
            if (this.RectifierQty == 0)
            {
                rdsr = 0;
            }
            else
            {
                // The rectifier conducts for 1 − D. For example, 0.01 Ω / 1 × (1 − 0.5) = 0.005 Ω.
                rdsr = (this.RdsonRectifier / this.RectifierQty) * (1 - this.DutyCycle);
            }

            double rest = (ryds + rdsr);
            //The Result is based directly off of the Cristophe Basso's SMPS Loop Response Text,
            //implemented here for a synchronous Buck system.
            return Vin / (zl + 1 / ((1 / zd1) + (1 / zd2) + (1 / zd3) + (1 / Rload)) + rest);
        }
        /// <summary>
        /// This is the constructor that does direct validation using its input.  The purpose of this functionality is to determine the exact
        /// nature of the verification as opposed to the generic verification allowed by the other hot spot.
        /// </summary>
        public GiBuck(double vin, Inductor inductor, Capacitor cap1, Capacitor cap2, Capacitor cap3, double rdsonSwitch,
            int switchQty, double rdsonRectifier, int rectifierQty, double dutyCycle, double rload)
        {
            // Validation here uses whatever ValueBehavior and ViolationBehavior the base class
            // already holds.
            Vin = vin;
            Inductor = inductor;
            Cap1 = cap1;
            Cap2 = cap2;
            Cap3 = cap3;
            RdsonSwitch = rdsonSwitch;
            SwitchQty = switchQty;
            RdsonRectifier = rdsonRectifier;
            RectifierQty = rectifierQty;
            DutyCycle = dutyCycle;
            Rload = rload;
        }
        /// <summary>
        /// This method allows the entire definition graph to be compiled for later query by other programs.
        /// </summary>
        public GiBuck(double vin, Inductor inductor, Capacitor cap1, Capacitor cap2, Capacitor cap3, double rdsonSwitch,
            int switchQty, double rdsonRectifier, int rectifierQty, double dutyCycle, double rload, ValidationUtilities.ValueBehavior valueBehavior, ValidationUtilities.ViolationBehavior violationBehavior)
        {
            // The behaviours must be set before the properties below, because each setter
            // validates using them.
            ValueBehavior = valueBehavior;
            ViolationBehavior = violationBehavior;
            Vin = vin;
            Inductor = inductor;
            Cap1 = cap1;
            Cap2 = cap2;
            Cap3 = cap3;
            RdsonSwitch = rdsonSwitch;
            SwitchQty = switchQty;
            RdsonRectifier = rdsonRectifier;
            RectifierQty = rectifierQty;
            DutyCycle = dutyCycle;
            Rload = rload;
        }


    }

}
