/*
 * Groups the resistors, capacitors and amplifier of one loop-modeling network into a single
 * mutable holder. It performs no calculation: the full constructor stores each argument in its
 * slot, the parameterless one leaves every slot null, and the properties read and write the
 * backing fields with no checks.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.LoopResponse.LoopModelingDataObjects
{
    public class LoopModelingComponents
    {
        #region Fields
        private Resistor _resistorCompTopDivider;
        private Resistor _resistorCompBotDivider;
        private Resistor _resistorCompR3;
        private Resistor _resistorCompR4;
        private Resistor _resistorCompR5;
        private Resistor _resistorRextra;
        private Capacitor _capacitorCompCr4;
        private Capacitor _capacitorCompC6;
        private Capacitor _capacitorCompC7;
        private Capacitor _capacitorCompC8;
        private Amplifier _amplifier;
        #endregion

        public Resistor ResistorCompTopDivider
        {
            get { return _resistorCompTopDivider; }
            set { _resistorCompTopDivider = value; }
        }

        public Resistor ResistorCompBotDivider
        {
            get { return _resistorCompBotDivider; }
            set { _resistorCompBotDivider = value; }
        }

        public Resistor ResistorCompR3
        {
            get { return _resistorCompR3; }
            set { _resistorCompR3 = value; }
        }

        public Resistor ResistorCompR4
        {
            get { return _resistorCompR4; }
            set { _resistorCompR4 = value; }
        }

        public Resistor ResistorCompR5
        {
            get { return _resistorCompR5; }
            set { _resistorCompR5 = value; }
        }

        public Resistor ResistorRextra
        {
            get { return _resistorRextra; }
            set { _resistorRextra = value; }
        }

        public Capacitor CapacitorCompCR4
        {
            get { return _capacitorCompCr4; }
            set { _capacitorCompCr4 = value; }
        }

        public Capacitor CapacitorCompC6
        {
            get { return _capacitorCompC6; }
            set { _capacitorCompC6 = value; }
        }

        public Capacitor CapacitorCompC7
        {
            get { return _capacitorCompC7; }
            set { _capacitorCompC7 = value; }
        }

        public Capacitor CapacitorCompC8
        {
            get { return _capacitorCompC8; }
            set { _capacitorCompC8 = value; }
        }

        public Amplifier AmplifierUsed
        {
            get { return _amplifier; }
            set { _amplifier = value; }
        }

        /// <summary>
        /// Arguments map by position: r1 goes to the top divider, r2 to the bottom divider, r3 to
        /// r5 and rextra to their own slots, then cr4, c6, c7 and c8, then the amplifier. Passing
        /// them out of order silently swaps roles, because every resistor shares one type and every
        /// capacitor shares another.
        /// </summary>
        public LoopModelingComponents(Resistor r1, Resistor r2, Resistor r3, Resistor r4, Resistor r5, Resistor rextra, Capacitor cr4, Capacitor c6, Capacitor c7, Capacitor c8, Amplifier amplifier)
        {
            ResistorCompTopDivider = r1;
            ResistorCompBotDivider = r2;
            ResistorCompR3 = r3;
            ResistorCompR4 = r4;
            ResistorCompR5 = r5;
            ResistorRextra = rextra;
            // Writing the field directly gives the same result as going through CapacitorCompCR4,
            // because that setter only stores the value.
            _capacitorCompCr4 = cr4;
            CapacitorCompC6 = c6;
            CapacitorCompC7 = c7;
            // Same as above: the CapacitorCompC8 setter only stores, so the direct field write is
            // equivalent.
            _capacitorCompC8 = c8;
            AmplifierUsed = amplifier;
        }

        /// <summary>
        /// Leaves every component null, so callers must assign each property before any code reads
        /// it.
        /// </summary>
        public LoopModelingComponents()
        {
        }
    }
}
