namespace JalroBex.ProTools.Elements
{
    #region Diode

    /// <summary>
    /// Базовый класс для Диодов. Наследуется из Element.
    /// Задает общие поля для всех видов диодов.
    /// </summary>
    public class Diode:Element
    {
        #region Fields

        /// <summary>
        /// Field _DiodeTypeID
        /// </summary>
        private byte _DiodeTypeID;
        /// <summary>
        /// Field _DiodeTypeName
        /// </summary>
        private string _DiodeTypeName;
        /// <summary>
        /// Field _DiodeNumChannels
        /// </summary>
        private byte _DiodeNumChannels;
        /// <summary>
        /// Field _DiodeVoltageForward0
        /// </summary>
        private decimal _DiodeVoltageForward0;
        /// <summary>
        /// Field _DiodeVoltageForward
        /// </summary>
        private decimal _DiodeVoltageForward;
        /// <summary>
        /// Field _DiodeCurrentForward
        /// </summary>
        private decimal _DiodeCurrentForward;
        /// <summary>
        /// Field _DiodeLeakageCurrent
        /// </summary>
        private decimal _DiodeLeakageCurrent;
        /// <summary>
        /// Field _DiodeBreakdownVoltage
        /// </summary>
        private decimal _DiodeBreakdownVoltage;
        /// <summary>
        /// Field _DiodeTimeSwitching
        /// </summary>
        private decimal? _DiodeTimeSwitching = default (decimal?);
        /// <summary>
        /// Field _DiodeReverseRecoveryCharge
        /// </summary>
        private decimal? _DiodeReverseRecoveryCharge = default (decimal?);
        /// <summary>
        /// Field _DiodeRJunctionAmbient
        /// </summary>
        private decimal? _DiodeRJunctionAmbient = default (decimal?);
        /// <summary>
        /// Field _DiodeRJunctionCase
        /// </summary>
        private decimal? _DiodeRJunctionCase = default (decimal?);
        /// <summary>
        /// Field _DiodePowerDissipationMax
        /// </summary>
        private decimal? _DiodePowerDissipationMax = default (decimal?);
        /// <summary>
        /// Field _DiodeJunctionCapacitance
        /// </summary>
        private decimal? _DiodeJunctionCapacitance = default (decimal?);

        #endregion
        #region Colums

        /// <summary>
        /// Имя колонки - DiodeTypeID
        /// </summary>
        public const string columnName_DiodeTypeID = "DiodeTypeID";
        /// <summary>
        /// Имя колонки - DiodeTypeName
        /// </summary>
        public const string columnName_DiodeTypeName = "DiodeTypeName";
        /// <summary>
        /// Имя колонки - DiodeNumChannels
        /// </summary>
        public const string columnName_DiodeNumChannels = "DiodeNumChannels";
        /// <summary>
        /// Имя колонки - DiodeVoltageForward0
        /// </summary>
        public const string columnName_DiodeVoltageForward0 = "DiodeVoltageForward0";
        /// <summary>
        /// Имя колонки - DiodeVoltageForward
        /// </summary>
        public const string columnName_DiodeVoltageForward = "DiodeVoltageForward";
        /// <summary>
        /// Имя колонки - DiodeCurrentForward
        /// </summary>
        public const string columnName_DiodeCurrentForward = "DiodeCurrentForward";
        /// <summary>
        /// Имя колонки - DiodeLeakageCurrent
        /// </summary>
        public const string columnName_DiodeLeakageCurrent = "DiodeLeakageCurrent";
        /// <summary>
        /// Имя колонки - DiodeBreakdownVoltage
        /// </summary>
        public const string columnName_DiodeBreakdownVoltage = "DiodeBreakdownVoltage";
        /// <summary>
        /// Имя колонки - DiodeTimeSwitching
        /// </summary>
        public const string columnName_DiodeTimeSwitching = "DiodeTimeSwitching";
        /// <summary>
        /// Имя колонки - DiodeReverseRecoveryCharge
        /// </summary>
        public const string columnName_DiodeReverseRecoveryCharge = "DiodeReverseRecoveryCharge";
        /// <summary>
        /// Имя колонки - DiodeRJunctionAmbient
        /// </summary>
        public const string columnName_DiodeRJunctionAmbient = "DiodeRJunctionAmbient";
        /// <summary>
        /// Имя колонки - DiodeRJunctionCase
        /// </summary>
        public const string columnName_DiodeRJunctionCase = "DiodeRJunctionCase";
        /// <summary>
        /// Имя колонки - DiodePowerDissipationMax
        /// </summary>
        public const string columnName_DiodePowerDissipationMax = "DiodePowerDissipationMax";
        /// <summary>
        /// Имя колонки - DiodeJunctionCapacitance
        /// </summary>
        public const string columnName_DiodeJunctionCapacitance = "DiodeJunctionCapacitance";

        #endregion
        #region Constructors
        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public Diode()
		{
		}

		#endregion
        #region Properties

        #region DiodeTypeID

        /// <summary>
        /// GUID типа диода.
        /// </summary>
        public byte DiodeTypeID
        {
            // Defaults to 0 when not set.
            get
            {
                return _DiodeTypeID;
            }
            set
            {
                // Any byte is accepted, and DiodeTypeName is not updated to match.
                _DiodeTypeID = value;
            }
        }

        #endregion

        #region DiodeTypeName

        /// <summary>
        /// Имя типа диода. Ссылочное значение, не сохраняется в базе данных.
        /// </summary>
        public string DiodeTypeName
        {
            get
            {
                // Null until assigned.
                return _DiodeTypeName;
            }
            set
            {
                _DiodeTypeName = value;
            }
        }

        #endregion

        #region DiodeNumChannels

        /// <summary>
        /// Между двух внешних выводов схемы диода может быть
        /// расположено несколько параллельных цепей диодов каждый
        /// называется - каналом. Данное поле значение кол-ва таких каналов.
        /// Стандартная ссылочная информация. Соответствует значению - DiodeNumChannels
        /// при параметризации и сравнивании компонентов друг с другом.
        /// </summary>
        public byte DiodeNumChannels
        {
            get
            {
                // A byte, so 0–255 channels. A new Diode starts at 0 channels, which makes any
                // total current computed from it zero.
                return _DiodeNumChannels;
            }
            set
            {
                // No lower bound is enforced, so a value of 0 is stored as is.
                _DiodeNumChannels = value;
            }
        }

        #endregion

        #region DiodeVoltageForward0

        /// <summary>
        ///  Пороговое напряжение - минимально необходимое напряжение,
        ///  при котором одна из цепей диода начинает проводить ток.
        ///  Стандартная ссылочная информация. Соответствует значению - DiodeVoltageForward0
        ///  при параметризации и сравнивании компонентов друг с другом.
        /// </summary>
        public decimal DiodeVoltageForward0
        {
            get
            {
                // Non-nullable decimal. A value missing from the database shows up here as 0, not
                // null.
                return _DiodeVoltageForward0;
            }
            set
            {
                // Stored without a range check.
                _DiodeVoltageForward0 = value;
            }
        }

        #endregion

        #region DiodeVoltageForward

        /// <summary>
        /// Прямое максимально допустимое напряжение диода.
        /// Соответствует значению - DiodeVoltageForward
        /// при параметризации и сравнивании компонентов друг с другом.
        /// </summary>
        public decimal DiodeVoltageForward
        {
            get
            {
                // Non-nullable, so "unknown" reads as 0.
                return _DiodeVoltageForward;
            }
            set
            {
                // Stored without a range check.
                _DiodeVoltageForward = value;
            }
        }

        #endregion

        #region DiodeCurrentForward

        /// <summary>
        /// Прямой максимально допустимый ток - DiodeCurrentForward.
        /// Значение отнесено к каждому каналу! Т.е. ток через диод будет в DiodeNumChannels
        /// раз больше - при этом напряжения равновероятно приложены ко всем каналам.
        /// Стандартная ссылочная информация.
        /// </summary>
        public decimal DiodeCurrentForward
        {
            get
            {
                // Current per channel. The total through the part is this value times
                // DiodeNumChannels; for example, 1.5 A with 2 channels gives 3 A.
                return _DiodeCurrentForward;
            }
            set
            {
                // Stored per channel. Do not store the total here, or totals get multiplied twice.
                _DiodeCurrentForward = value;
            }
        }

        #endregion

        #region DiodeLeakageCurrent

        /// <summary>
        /// Обратный незначительный ток. Иногда называется током смещения.
        /// Незначительный ток наблюдается может при приложении к каждому каналу
        /// обратного узначительного минимального напряжения. DiodeVoltageLeakage
        /// Значение отнесено к каждому каналу. Ток через диод будет в DiodeNumChannels
        /// раз больше - при этом напряжения равновероятно приложены ко всем каналам.
        /// Стандартная ссылочная информация.
        /// </summary>
        public decimal DiodeLeakageCurrent
        {
            get
            {
                // Per-channel leakage. The total is this value times DiodeNumChannels; for
                // example, 5 µA with 3 channels gives 15 µA.
                return _DiodeLeakageCurrent;
            }
            set
            {
                // Stored per channel, with no range check.
                _DiodeLeakageCurrent = value;
            }
        }

        #endregion

        #region DiodeBreakdownVoltage

        /// <summary>
        /// Напряжение пробоя.
        /// </summary>
        public decimal DiodeBreakdownVoltage
        {
            get
            {
                // Non-nullable, so a missing breakdown voltage reads as 0.
                return _DiodeBreakdownVoltage;
            }
            set
            {
                // Stored without a range check.
                _DiodeBreakdownVoltage = value;
            }
        }

        #endregion

        #region DiodeTimeSwitching

        /// <summary>
        /// Быстродействие.
        /// </summary>
        public decimal? DiodeTimeSwitching
        {
            get
            {
                // Null means the switching time is unknown.
                return _DiodeTimeSwitching;
            }
            set
            {
                _DiodeTimeSwitching = value;
            }
        }

        #endregion

        #region DiodeReverseRecoveryCharge

        /// <summary>
        /// Заряд обратного восстановления.
        /// </summary>
        public decimal? DiodeReverseRecoveryCharge
        {
            get
            {
                // Null means no recovery charge is recorded.
                return _DiodeReverseRecoveryCharge;
            }
            set
            {
                _DiodeReverseRecoveryCharge = value;
            }
        }

        #endregion

        #region DiodeRJunctionAmbient

        /// <summary>
        /// Поле задается только для элементов без радиатора!
        /// Тепловое сопротивление PN-переход - атмосфера.
        /// </summary>
        public decimal? DiodeRJunctionAmbient
        {
            get
            {
                // Null is expected for parts used with a heatsink, since the value is meant only
                // for parts without one.
                return _DiodeRJunctionAmbient;
            }
            set
            {
                _DiodeRJunctionAmbient = value;
            }
        }

        #endregion

        #region DiodeRJunctionCase

        /// <summary>
        /// Тепловое сопротивление PN-переход - корпус.
        /// Стандартная ссылочная информация.
        /// </summary>
        public decimal? DiodeRJunctionCase
        {
            get
            {
                // Null means no junction-to-case resistance is recorded.
                return _DiodeRJunctionCase;
            }
            set
            {
                _DiodeRJunctionCase = value;
            }
        }

        #endregion

        #region DiodePowerDissipationMax

        /// <summary>
        /// Максимальная рассеиваемая мощность.
        /// Поле рассчитывается программой для элементов с радиатором P=(Tjunction-Tamb)/Rcase...
        /// </summary>
        public decimal? DiodePowerDissipationMax
        {
            get
            {
                // Null until assigned. This getter only returns the stored value. With P = (Tj −
                // Tamb) / R, for example (150 − 50) / 20 gives 5 W.
                return _DiodePowerDissipationMax;
            }
            set
            {
                // Stored as given, with no recalculation from the thermal resistances.
                _DiodePowerDissipationMax = value;
            }
        }

        #endregion

        #region DiodeJunctionCapacitance

        /// <summary>
        /// Емкость p-n перехода.
        /// </summary>
        public decimal? DiodeJunctionCapacitance
        {
            get
            {
                // Null means no junction capacitance is recorded.
                return _DiodeJunctionCapacitance;
            }

            set
            {
                // Stored without a range check.
                _DiodeJunctionCapacitance = value;
            }
        }

        #endregion

        #endregion
        #region Arrays

        /// <summary>
        /// Все поля которые требуется выбирать из БД для построения компонента.
        /// </summary>
        public static string[] DiodeColumns = new string[] {
            "DiodeTypeID",
            "DiodeTypeName",
            "DiodeNumChannels",
			"DiodeVoltageForward0",
			"DiodeVoltageForward",
			"DiodeCurrentForward",
			"DiodeLeakageCurrent",
			"DiodeBreakdownVoltage",
			"DiodeTimeSwitching",
			"DiodeReverseRecoveryCharge",
			"DiodeRJunctionAmbient",
			"DiodeRJunctionCase",
			"DiodePowerDissipationMax",
			"DiodeJunctionCapacitance"
		};

        #endregion
    }

    #endregion
}
