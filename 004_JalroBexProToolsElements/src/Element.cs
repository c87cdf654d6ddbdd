using System;

namespace JalroBex.ProTools.Elements
{
    #region Element

    /// <summary>
    /// Базовый класс описывает общие поля для всех видов компонентов :
    /// ссылки, имя и описание.
    /// </summary>
    public class Element:IElement
    {
        #region Fields

        /// <summary>
        /// Field _GUID
        /// </summary>
        private Guid _GUID;
        /// <summary>
        /// Field _ElementPartNumber
        /// </summary>
        private string _ElementPartNumber;
        /// <summary>
        /// Field _ElementSimpleDescription
        /// </summary>
        private string _ElementSimpleDescription = string.Empty;
        /// <summary>
        /// Field _PackageID
        /// </summary>
        private Int32 _PackageID;
        /// <summary>
        /// Field _PackageName
        /// </summary>
        private string _PackageName;
        /// <summary>
        /// Field _PackageArea
        /// </summary>
        private decimal? _PackageArea = default (decimal?);
        /// <summary>
        /// Field _PackageHeight
        /// </summary>
        private decimal? _PackageHeight = default (decimal?);
        /// <summary>
        /// Field _PackageLength
        /// </summary>
        private decimal? _PackageLength = default (decimal?);
        /// <summary>
        /// Field _PackageWidth
        /// </summary>
        private decimal? _PackageWidth = default (decimal?);
        /// <summary>
        /// Field _ElementValue
        /// </summary>
        private decimal? _ElementValue = default (decimal?);
        /// <summary>
        /// Field _ElementPackageTemperatureAmbMin
        /// </summary>
        private short? _ElementPackageTemperatureAmbMin = default(short?);
        /// <summary>
        /// Field _ElementPackageTemperatureAmbMax
        /// </summary>
        private short? _ElementPackageTemperatureAmbMax = default(short?);
        /// <summary>
        /// Field _TypeID
        /// </summary>
        private byte _TypeID;
        /// <summary>
        /// Stored as a byte, so a mount type ID is limited to 0–255. It defaults to 0 when no value
        /// is assigned.
        /// </summary>
        private byte _MountTypeID;
        /// <summary>
        /// Field _MountTypeName
        /// </summary>
        private string _MountTypeName;
        /// <summary>
        /// Field _RegionID
        /// </summary>
        private byte _RegionID;
        /// <summary>
        /// Plain Int32 with no null state, so an element whose maker was never set reads as maker
        /// 0.
        /// </summary>
        private Int32 _ManufacturerID;
        /// <summary>
        /// Display name for ManufacturerID. It is null until assigned, unlike
        /// ElementSimpleDescription, which starts as an empty string.
        /// </summary>
        private string _ManufacturerName;
        /// <summary>
        /// Defaults to false, so a row that never sets this flag counts as recommended for new
        /// designs.
        /// </summary>
        private bool _ElementNotRecommendForNewDesign;
        /// <summary>
        /// Field _PinCount
        /// </summary>
        private byte? _PinCount = default(byte?);
        /// <summary>
        /// Field _Cost1K
        /// </summary>
        private decimal? _Cost1K = default(decimal?);
        /// <summary>
        /// Field _Cost1M
        /// </summary>
        private decimal? _Cost1M = default(decimal?);
        /// <summary>
        /// Field _TypeName
        /// </summary>
        private string _TypeName;
        /// <summary>
        /// Field _RegionName
        /// </summary>
        private string _RegionName;
        /// <summary>
        /// Field _TypicalWorstCaseLoss
        /// </summary>
        private Decimal? _TypicalWorstCaseLoss = default(Decimal?);
        /// <summary>
        /// Field _NewElementGuid
        /// </summary>
        private Guid? _NewElementGuid = default(Guid?);

        #endregion

    #region Constructors

        /// <summary>
        /// Конструктор без параметров
        /// </summary>
        public Element()
        {
        }

        #endregion

        #region Properties

        #region GUID

        /// <summary>
        /// Компоненту присваивается уникальный идентификатор в базе данных,
        /// который и возвращает данное свойство.
        /// </summary>
        public Guid GUID
        {
            // Guid is a value type, so an unassigned GUID is Guid.Empty rather than null.
            get { return this._GUID; }
            // Stored as given, with no uniqueness check. Keeping GUIDs unique is up to the code
            // that fills this object.
            set { this._GUID = value; }
        }

        #endregion

        #region ElementPartNumber

        /// <summary>
        /// Имя элемента. Например, 'B6001C'
        /// </summary>
        public string ElementPartNumber
        {
            get
            {
                // May return null, because the field has no initialiser.
                return _ElementPartNumber;
            }
            set
            {
                // No trimming or validation. An empty or null part number is stored as is.
                _ElementPartNumber = value;
            }
        }

        #endregion

        #region PackageID

        /// <summary>
        /// GUID корпуса.
        /// </summary>
        public Int32 PackageID
        {
            get
            {
                // An unset package ID reads as 0, so 0 cannot be told apart from a real ID of 0.
                return _PackageID;
            }
            set
            {
                // Not checked against PackageName. Keeping the ID and the name in step is up to
                // the caller.
                _PackageID = value;
            }
        }

        #endregion

        #region PackageName

        /// <summary>
        /// Имя корпуса. Ссылочное значение, не сохраняется в базе данных.
        /// </summary>
        public string PackageName
        {
            get
            {
                // Null until assigned. Callers that display it need to handle null.
                return _PackageName;
            }
            set
            {
                _PackageName = value;
            }
        }

        #endregion

        #region PackageArea

        /// <summary>
        /// Значение InnerElementAreaMax из карточки к корпусу.
        /// Геометрические размеры корпуса занимаемое элементом - площадь.
        /// Ссылочное значение, не сохраняется в базе данных.
        /// </summary>
        public decimal? PackageArea
        {
            // Null means the area is unknown. Do not treat null as zero when comparing packages.
            get { return _PackageArea; }
            // The value is not checked against PackageLength and PackageWidth. The area is stored
            // independently, not derived from them.
            set { _PackageArea = value; }
        }

        #endregion

        #region PackageHeight

        /// <summary>
        /// Значение InnerElementHeightMax из карточки к корпусу.
        /// Геометрические размеры корпуса занимаемое элементом - высота.
        /// Ссылочное значение, не сохраняется в базе данных.
        /// </summary>
        public decimal? PackageHeight
        {
            // Null means the height is unknown.
            get { return _PackageHeight; }
            set { _PackageHeight = value; }
        }

        #endregion

        #region PackageLength

        /// <summary>
        /// Значение InnerElementLengthMax из карточки к корпусу.
        /// Геометрические размеры корпуса занимаемое элементом - длина.
        /// Ссылочное значение, не сохраняется в базе данных.
        /// </summary>
        public decimal? PackageLength
        {
            // Null means the length is unknown.
            get { return _PackageLength; }
            set { _PackageLength = value; }
        }

        #endregion

        #region PackageWidth

        /// <summary>
        /// Значение InnerElementWidthMax из карточки к корпусу.
        /// Геометрические размеры корпуса занимаемое элементом - ширина.
        /// Ссылочное значение, не сохраняется в базе данных.
        /// </summary>
        public decimal? PackageWidth
        {
            // Null means the width is unknown.
            get { return _PackageWidth; }
            set { _PackageWidth = value; }
        }

        #endregion

        #region MountTypeID

        /// <summary>
        /// GUID типа монтажа.
        /// </summary>
        public byte MountTypeID
        {
            get
            {
                // Defaults to 0 when never assigned.
                return _MountTypeID;
            }
            set
            {
                // Any byte value is accepted, with no lookup against known mount types.
                _MountTypeID = value;
            }
        }

        #endregion

        #region MountTypeName

        /// <summary>
        /// Имя типа монтажа. Ссылочное значение, не сохраняется в базе данных.
        /// </summary>
        public string MountTypeName
        {
            get
            {
                // Null until assigned.
                return _MountTypeName;
            }
            set
            {
                _MountTypeName = value;
            }
        }

        #endregion

        #region RegionID

        /// <summary>
        /// GUID региона ссылается на ID таблицы Regions. 
        /// Регион подразумевает компоненты выпускаемые одной странной!
        /// </summary>

        public byte RegionID
        {
            get
            {
                // A byte, so region IDs run from 0 to 255. An unset region reads as 0.
                return _RegionID;
            }
            set
            {
                // Any byte value is accepted, and RegionName is not updated to match.
                _RegionID = value;
            }
        }

        #endregion

        #region ElementSimpleDescription

        /// <summary>
        /// Простое описание элемента.
        /// </summary>
        public string ElementSimpleDescription
        {
            get
            {
                // Starts as string.Empty rather than null, so reading it on a new object never
                // gives null.
                return _ElementSimpleDescription;
            }
            set
            {
                // A null can still be assigned here, so the empty-string default holds only until
                // the first set.
                _ElementSimpleDescription = value;
            }
        }

        #endregion

        #region ElementValue

        /// <summary>
        /// Номинальное напряжение, сопротивление, емкость или индуктивность.
        /// </summary>
        public decimal? ElementValue
        {
            // The unit depends on the component type. One decimal serves voltage, resistance,
            // capacitance and inductance, so compare values only between elements of the same
            // TypeID.
            get { return _ElementValue; }
            // Null means no nominal value is recorded.
            set { _ElementValue = value; }
        }

        #endregion

        #region TypeID

        /// <summary>
        /// GUID типа компонента.
        /// </summary>
        public byte TypeID
        {
            get
            {
                // Defaults to 0 when never assigned.
                return _TypeID;
            }
            set
            {
                // Not checked against TypeName. The two are set independently.
                _TypeID = value;
            }
        }

        #endregion

        #region TypeName

        /// <summary>
        /// Имя типа компонента. Ссылочное значение, не сохраняется в базе данных.
        /// </summary>
        public string TypeName
        {
            // Null until assigned.
            get { return _TypeName; }
            set { _TypeName = value; }
        }

        #endregion

        #region RegionName

        /// <summary>
        /// Имя региона. Ссылочное значение, не сохраняется в базе данных.
        /// </summary>
        public string RegionName
        {
            // Null until assigned.
            get { return _RegionName; }
            set { _RegionName = value; }
        }

        #endregion

        #region ManufacturerID
        /// <summary>
        /// Код компании-производителя.
        /// </summary>
        public Int32 ManufacturerID
        {
            get
            {
                // Returns 0 if never set.
                return _ManufacturerID;
            }
            set
            {
                _ManufacturerID = value;
            }
        }


        #endregion

        #region ManufacturerName
        /// <summary>
        /// Наименование компании-производителя, ссылочное значение, не сохраняется в базе данных.
        /// </summary>
        public string ManufacturerName
        {
            get
            {
                // Null until assigned.
                return _ManufacturerName;
            }
            set
            {
                _ManufacturerName = value;
            }
        }


        #endregion

        #region ElementNotRecommendForNewDesign
        /// <summary>
        /// Признак не рекомендации компонента к новым разработкам.
        /// </summary>
        public bool ElementNotRecommendForNewDesign
        {
            get
            {
                // False unless set. Filters on this flag should treat a missing value as
                // recommended.
                return _ElementNotRecommendForNewDesign;
            }
            set
            {
                _ElementNotRecommendForNewDesign = value;
            }
        }

        #endregion

        #region ElementPackageTemperatureAmbMin
        /// <summary>
        /// Минимальная рабочая температура компонента.
        /// </summary>
        public short? ElementPackageTemperatureAmbMin
        {
            get
            {
                // Null means no lower limit is recorded. A short gives a range of −32768 to 32767.
                return _ElementPackageTemperatureAmbMin;
            }
            set
            {
                // The value is not compared with ElementPackageTemperatureAmbMax. Min can end up
                // above max if a caller sets it so.
                _ElementPackageTemperatureAmbMin = value;
            }
        }

        #endregion

        #region ElementPackageTemperatureAmbMax
        /// <summary>
        /// Максимальная рабочая температура компонента.
        /// </summary>
        public short? ElementPackageTemperatureAmbMax
        {
            get
            {
                // Null means no upper limit is recorded.
                return _ElementPackageTemperatureAmbMax;
            }
            set
            {
                // The value is not checked against the minimum.
                _ElementPackageTemperatureAmbMax = value;
            }
        }

        #endregion




        #region PinCount

        /// <summary>
        /// Количество внешних выводов у корпуса компонента.
        /// </summary>
        public byte? PinCount
        {
            // Byte?, so the largest pin count that fits is 255. Null means the count is unknown.
            get { return _PinCount; }
            set { _PinCount = value; }
        }

        #endregion

        #region TypicalWorstCaseLoss

        /// <summary>
        /// Типичные или усредненные потери. Свойство не сохраняется в базе данных.
        /// Вычисляется автоматически по другим параметрам диода: BreakdownVoltage,
        /// VoltageForward0, CurrentForward, LeakageCurrent или полям в БД из 
        /// Карточек диодов DiodeBreakdownVoltage, DiodeVoltageForward0, DiodeCurrentForward,
        /// DiodeLeakageCurrent.
        /// </summary>
        public Decimal? TypicalWorstCaseLoss
        {
            get
            {
                // This getter only returns the stored value and does no calculation here. It stays
                // null until some caller assigns it.
                return _TypicalWorstCaseLoss;
            }
            set
            {
                // Stored as given, with no check against the diode parameters it is described as
                // coming from.
                _TypicalWorstCaseLoss = value;
            }
        }

        #endregion

        /// <summary>
        /// Nullable. Null means no replacement GUID is recorded for this element.
        /// </summary>
        public Guid? NewElementGuid
        {
            get
            {
                return _NewElementGuid;
            }
            set
            {
                _NewElementGuid = value;
            }
        }

        /// <summary>
        /// Цена в $ за 1000 компонентов
        /// </summary>
        public decimal? Cost1K
        {
            get
            {
                // Null means no price. It is a price per 1000 parts, so the unit price is Cost1K /
                // 1000; for example, 12.50 gives 0.0125 each.
                return this._Cost1K;
            }
            set
            {
                // Not checked against Cost1M. The two price breaks are stored independently.
                this._Cost1K = value;
            }
        }

        /// <summary>
        /// Цена в $ за 1000000 компонентов
        /// </summary>
        public decimal? Cost1M
        {
            get
            {
                // Null means no price. It is a price per 1,000,000 parts; for example, 8000 gives
                // 0.008 each.
                return this._Cost1M;
            }
            set
            {
                // Stored as given, with no check that the higher-volume price is lower.
                this._Cost1M = value;
            }
        }
        #endregion
        #region Arrays

        /// <summary>
        /// Все поля компонента необходимые для выборки из БД.
        /// </summary>
        public static string[] ElementColumns = new string[] {
            "GUID",
                "ElementPartNumber",
                "ManufacturerID",
                "ManufacturerName",
                "ElementSimpleDescription",
                "ElementValue",
            "TypeID",
            "TypeName",
            "PackageID",
            "PackageName",
            "PackageArea",
            "PackageHeight",
            "PackageLength",
            "PackageWidth",
            "PinCount",
            "Cost1K",
            "Cost1M",
            "TypicalWorstCaseLoss",
            "MountTypeID",
            "MountTypeName",
            "RegionID",
            "RegionName",
            "ElementNotRecommendForNewDesign",
            "ElementPackageTemperatureAmbMin",
            "ElementPackageTemperatureAmbMax",
            "NewElementGuid"			
		};

        #endregion

        #region Colums

        /// <summary>
        /// Имя колонки - GUID
        /// </summary>
        public const string columnName_GUID = "GUID";
        /// <summary>
        /// Имя колонки - ElementPartNumber
        /// </summary>
        public const string columnName_ElementPartNumber = "ElementPartNumber";
        /// <summary>
        /// Имя колонки - ManufacturerID
        /// </summary>
        public const string columnName_ManufacturerID = "ManufacturerID";
        /// <summary>
        /// Имя колонки - ManufacturerName
        /// </summary>
        public const string columnName_ManufacturerName = "ManufacturerName";
        /// <summary>
        /// Имя колонки - ElementSimpleDescription
        /// </summary>
        public const string columnName_ElementSimpleDescription = "ElementSimpleDescription";
        /// <summary>
        /// Имя колонки - ElementValue
        /// </summary>
        public const string columnName_ElementValue = "ElementValue";
        /// <summary>
        /// Имя колонки - TypeID
        /// </summary>
        public const string columnName_TypeID = "TypeID";
        /// <summary>
        /// Имя колонки - TypeName
        /// </summary>
        public const string columnName_TypeName = "TypeName";
        /// <summary>
        /// Имя колонки - PackageID
        /// </summary>
        public const string columnName_PackageID = "PackageID";
        /// <summary>
        /// Имя колонки - PackageName
        /// </summary>
        public const string columnName_PackageName = "PackageName";
        /// <summary>
        /// Имя колонки - PackageArea
        /// </summary>
        public const string columnName_PackageArea = "PackageArea";
        /// <summary>
        /// Имя колонки - PackageHeight
        /// </summary>
        public const string columnName_PackageHeight = "PackageHeight";
        /// <summary>
        /// Имя колонки - PackageLength
        /// </summary>
        public const string columnName_PackageLength = "PackageLength";
        /// <summary>
        /// Имя колонки - PackageWidth
        /// </summary>
        public const string columnName_PackageWidth = "PackageWidth";
        /// <summary>
        /// Имя колонки - PinCount
        /// </summary>
        public const string columnName_PinCount = "PinCount";
        /// <summary>
        /// Имя колонки - Cost1K
        /// </summary>
        public const string columnName_Cost1K = "Cost1K";
        /// <summary>
        /// Имя колонки - Cost1M
        /// </summary>
        public const string columnName_Cost1M = "Cost1M";
        /// <summary>
        /// Имя колонки - TypicalWorstCaseLoss
        /// </summary>
        public const string columnName_TypicalWorstCaseLoss = "TypicalWorstCaseLoss";
        /// <summary>
        /// Имя колонки - MountTypeID
        /// </summary>
        public const string columnName_MountTypeID = "MountTypeID";
        /// <summary>
        /// Имя колонки - MountTypeName
        /// </summary>
        public const string columnName_MountTypeName = "MountTypeName";
        /// <summary>
        /// Имя колонки - RegionID
        /// </summary>
        public const string columnName_RegionID = "RegionID";
        /// <summary>
        /// Имя колонки - RegionName
        /// </summary>
        public const string columnName_RegionName = "RegionName";
        /// <summary>
        /// Имя колонки - ElementNotRecommendForNewDesign.
        /// </summary>
        public const string columnName_ElementNotRecommendForNewDesign = "ElementNotRecommendForNewDesign";
        /// <summary>
        /// Имя колонки - ElementPackageTemperatureAmbMin.
        /// </summary>
        public const string columnName_ElementPackageTemperatureAmbMin = "ElementPackageTemperatureAmbMin";
        /// <summary>
        /// Имя колонки - ElementPackageTemperatureAmbMax.
        /// </summary>
        public const string columnName_ElementPackageTemperatureAmbMax = "ElementPackageTemperatureAmbMax";
        /// <summary>
        /// Имя колонки - NewElementGuid
        /// </summary>
        public const string columnName_NewElementGuid = "NewElementGuid";

        #endregion
    }

    #endregion
}
