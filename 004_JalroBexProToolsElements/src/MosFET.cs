/*
 * Holds one MOSFET's ratings as plain properties on top of the Element base. Each setter stores
 * its argument, and nothing validates, converts or derives a value. Every column-name constant
 * carries the exact text of the property it pairs with, and MosFETColumns gathers them in
 * declaration order as one list. Unlike Capacitor, no member here is nullable, so every rating
 * reads 0 or false until it is set.
 */
namespace JalroBex.ProTools.Elements
{
    public class MosFET : Element
    {
        public MosFET()
        {

        }

        /// <summary>
        /// Each string equals its property's name character for character, so a lookup by one of
        /// these names finds the property of the same spelling. Renaming only one side breaks the
        /// pairing.
        /// </summary>
        public const string columnName_MosFETIsNType = "MosFETIsNType";
        public const string columnName_MosFETNumChannels = "MosFETNumChannels";
        public const string columnName_MosFETBreakDownVoltage = "MosFETBreakDownVoltage";
        public const string columnName_MosFETForwardCurrentRating = "MosFETForwardCurrentRating";
        /// <summary>
        /// The casing differs here: this name uses RDSon, while the next two use RDson. Each
        /// constant still matches its own property, so case-sensitive lookups need these exact
        /// spellings.
        /// </summary>
        public const string columnName_MosFETRDSon2_5 = "MosFETRDSon2_5";
        public const string columnName_MosFETRDson4_5 = "MosFETRDson4_5";
        public const string columnName_MosFETRDson10 = "MosFETRDson10";
        public const string columnName_MosFETRJunctionAmbient = "MosFETRJunctionAmbient";
        public const string columnName_MosFETRJunctionCase = "MosFETRJunctionCase";
        public const string columnName_MosFETPowerDissipationMax = "MosFETPowerDissipationMax";
        public const string columnName_MosFETGateCharge = "MosFETGateCharge";
        public const string columnName_MosFETGateDrainCharge = "MosFETGateDrainCharge";
        public const string columnName_MosFETGateSourceCharge = "MosFETGateSourceCharge";
        public const string columnName_MosFETSwitchCharge = "MosFETSwitchCharge";
        public const string columnName_MosFETThresholdVoltage = "MosFETThresholdVoltage";
        public const string columnName_MosFETGateResistance = "MosFETGateResistance";
        public const string columnName_MosFETCapacitanceOutput = "MosFETCapacitanceOutput";
        public const string columnName_MosFETReverseRecoveryCharge = "MosFETReverseRecoveryCharge";
        public const string columnName_MosFETForwardTransconductance = "MosFETForwardTransconductance";
        public const string columnName_MosFETFallTime = "MosFETFallTime";
        public const string columnName_MosFETDeadTime = "MosFETDeadTime";
        public const string columnName_MosFET125to25Ratio = "MosFET125to25Ratio";

        /// <summary>
        /// Lists all 22 constants in declaration order, from IsNType to 125to25Ratio. A new
        /// constant must also be added here to appear in the array.
        /// </summary>
        public static string[] MosFETColumns = new string[]{columnName_MosFETIsNType, columnName_MosFETNumChannels, columnName_MosFETBreakDownVoltage, columnName_MosFETForwardCurrentRating, columnName_MosFETRDSon2_5, columnName_MosFETRDson4_5, columnName_MosFETRDson10, 
            columnName_MosFETRJunctionAmbient, columnName_MosFETRJunctionCase, columnName_MosFETPowerDissipationMax, columnName_MosFETGateCharge, columnName_MosFETGateDrainCharge, columnName_MosFETGateSourceCharge, columnName_MosFETSwitchCharge,
            columnName_MosFETThresholdVoltage, columnName_MosFETGateResistance, columnName_MosFETCapacitanceOutput, columnName_MosFETReverseRecoveryCharge, columnName_MosFETForwardTransconductance, columnName_MosFETFallTime, columnName_MosFETDeadTime, 
            columnName_MosFET125to25Ratio};

        /// <summary>
        /// A plain bool with no null state, so a new instance reads false.
        /// </summary>
        private bool _MosFETIsNType;
        public bool MosFETIsNType
        {
            get { return _MosFETIsNType; }
            set { _MosFETIsNType = value; }
        }

        /// <summary>
        /// A byte, so it holds whole counts from 0 to 255, and a new instance reads 0.
        /// </summary>
        private byte _MosFETNumChannels;
        public byte MosFETNumChannels
        {
            get { return _MosFETNumChannels; }
            set { _MosFETNumChannels = value; }
        }

        /// <summary>
        /// An int, so fractional ratings cannot be stored. An explicit cast of 30.5m stores 30,
        /// because decimal-to-int casts truncate toward zero.
        /// </summary>
        private int _MosFETBreakDownVoltage;
        public int MosFETBreakDownVoltage
        {
            get { return _MosFETBreakDownVoltage; }
            set { _MosFETBreakDownVoltage = value; }
        }

        /// <summary>
        /// From here on most ratings are non-nullable decimals, so an unknown value cannot be told
        /// apart from 0, the default for a new instance.
        /// </summary>
        private decimal _MosFETForwardCurrentRating;
        public decimal MosFETForwardCurrentRating
        {
            get { return _MosFETForwardCurrentRating; }
            set { _MosFETForwardCurrentRating = value; }
        }

        /// <summary>
        /// MosFETRDSon2_5, MosFETRDson4_5 and MosFETRDson10 are three separate fields. None of them
        /// is derived from another.
        /// </summary>
        private decimal _MosFETRDSon2_5;
        public decimal MosFETRDSon2_5
        {
            get { return _MosFETRDSon2_5; }
            set { _MosFETRDSon2_5 = value; }
        }

        private decimal _MosFETRDson4_5;
        public decimal MosFETRDson4_5
        {
            get { return _MosFETRDson4_5; }
            set { _MosFETRDson4_5 = value; }
        }

        private decimal _MosFETRDson10;
        public decimal MosFETRDson10
        {
            get { return _MosFETRDson10; }
            set { _MosFETRDson10 = value; }
        }

        /// <summary>
        /// The two junction values are stored independently, and nothing ties them to
        /// MosFETPowerDissipationMax.
        /// </summary>
        private decimal _MosFETRJunctionAmbient;
        public decimal MosFETRJunctionAmbient
        {
            get { return _MosFETRJunctionAmbient; }
            set { _MosFETRJunctionAmbient = value; }
        }

        private decimal _MosFETRJunctionCase;
        public decimal MosFETRJunctionCase
        {
            get { return _MosFETRJunctionCase; }
            set { _MosFETRJunctionCase = value; }
        }

        private decimal _MosFETPowerDissipationMax;
        public decimal MosFETPowerDissipationMax
        {
            get { return _MosFETPowerDissipationMax; }
            set { _MosFETPowerDissipationMax = value; }
        }

        /// <summary>
        /// The gate, gate-drain, gate-source and switch charges are four separate fields, and none
        /// is computed from the others. Setting MosFETGateDrainCharge and MosFETGateSourceCharge
        /// leaves MosFETGateCharge unchanged.
        /// </summary>
        private decimal _MosFETGateCharge;
        public decimal MosFETGateCharge
        {
            get { return _MosFETGateCharge; }
            set { _MosFETGateCharge = value; }
        }

        private decimal _MosFETGateDrainCharge;
        public decimal MosFETGateDrainCharge
        {
            get { return _MosFETGateDrainCharge; }
            set { _MosFETGateDrainCharge = value; }
        }

        private decimal _MosFETGateSourceCharge;
        public decimal MosFETGateSourceCharge
        {
            get { return _MosFETGateSourceCharge; }
            set { _MosFETGateSourceCharge = value; }
        }

        private decimal _MosFETSwitchCharge;
        public decimal MosFETSwitchCharge
        {
            get { return _MosFETSwitchCharge; }
            set { _MosFETSwitchCharge = value; }
        }

        /// <summary>
        /// A decimal, unlike MosFETBreakDownVoltage, so a fractional value such as 1.8 keeps its
        /// digits.
        /// </summary>
        private decimal _MosFETThresholdVoltage;
        public decimal MosFETThresholdVoltage
        {
            get { return _MosFETThresholdVoltage; }
            set { _MosFETThresholdVoltage = value; }
        }

        private decimal _MosFETGateResistance;
        public decimal MosFETGateResistance
        {
            get { return _MosFETGateResistance; }
            set { _MosFETGateResistance = value; }
        }

        private decimal _MosFETCapacitanceOutput;
        public decimal MosFETCapacitanceOutput
        {
            get { return _MosFETCapacitanceOutput; }
            set { _MosFETCapacitanceOutput = value; }
        }

        private decimal _MosFETReverseRecoveryCharge;
        public decimal MosFETReverseRecoveryCharge
        {
            get { return _MosFETReverseRecoveryCharge; }
            set { _MosFETReverseRecoveryCharge = value; }
        }

        private decimal _MosFETForwardTransconductance;
        public decimal MosFETForwardTransconductance
        {
            get { return _MosFETForwardTransconductance; }
            set { _MosFETForwardTransconductance = value; }
        }

        /// <summary>
        /// MosFETFallTime and MosFETDeadTime are ints like the breakdown voltage. They hold whole
        /// values only, and a cast from 12.9m stores 12.
        /// </summary>
        private int _MosFETFallTime;
        public int MosFETFallTime
        {
            get { return _MosFETFallTime; }
            set { _MosFETFallTime = value; }
        }

        private int _MosFETDeadTime;
        public int MosFETDeadTime
        {
            get { return _MosFETDeadTime; }
            set { _MosFETDeadTime = value; }
        }

        /// <summary>
        /// Stored exactly as given. It is not computed from the RDS fields, so changing
        /// MosFETRDson10 leaves it unchanged.
        /// </summary>
        private decimal _MosFET125to25Ratio;
        public decimal MosFET125to25Ratio
        {
            get { return _MosFET125to25Ratio; }
            set { _MosFET125to25Ratio = value; }
        }
    }
}
