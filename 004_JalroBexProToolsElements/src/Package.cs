/*
 * Holds one package's description as independent fields with plain getters and setters. No
 * property is computed from another, and nothing is validated. The field types match IElement's
 * package, mount type, region, pin count, loss, cost and temperature members, so values copy
 * across without conversion. The mount type and region ID/name pairs have the same byte-and-string
 * shape as MountType and Region.
 */
using System;

namespace JalroBex.ProTools.Elements
{
    public class Package
    {
        private string _Name;
        private int _ID;
        private byte _MountTypeID;
        private string _MountTypeName;
        private byte _RegionID;
        private string _RegionName;
        /// <summary>
        /// Dimensions, loss, pin count, costs and temperatures are nullable, so an unknown value
        /// stays null rather than reading 0.
        /// </summary>
        private Nullable<decimal> _Area;
        private Nullable<decimal> _Height;
        private Nullable<decimal> _Length;
        private Nullable<decimal> _Width;
        private Nullable<decimal> _TypicalWorstCaseLoss;
        private Nullable<Byte> _PinCount;      
        private Nullable<decimal> _Cost1K;
        private Nullable<decimal> _Cost1M;
        /// <summary>
        /// A short ranges from −32768 to 32767. Nothing checks that TemperatureAmbMin is at most
        /// TemperatureAmbMax.
        /// </summary>
        private Nullable<short> _TemperatureAmbMin;
        private Nullable<short> _TemperatureAmbMax;
        /// <summary>
        /// IElement has no member matching UIDescription, so this value is kept only here.
        /// </summary>
        private string _UIDescription;

        public Package()
        { 
        
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public Byte MountTypeID
        {
            get { return _MountTypeID; }
            set { _MountTypeID = value; }
        }

        public string MountTypeName
        {
            get { return _MountTypeName; }
            set { _MountTypeName = value; }
        }

        public byte RegionID
        {
            get { return _RegionID; }
            set { _RegionID = value; }
        }

        public string RegionName
        {
            get { return _RegionName; }
            set { _RegionName = value; }
        }

        /// <summary>
        /// Area is stored as given, not derived from Length and Width. Setting Length to 2 and
        /// Width to 1.25 leaves Area null, not 2.5.
        /// </summary>
        public Nullable<decimal> Area
        {
            get { return _Area; }
            set { _Area = value; }
        }

        public Nullable<decimal> Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        public Nullable<decimal> Length
        {
            get { return _Length; }
            set { _Length = value; }
        }

        public Nullable<decimal> Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        public Nullable<decimal> TypicalWorstCaseLoss
        {
            get { return _TypicalWorstCaseLoss; }
            set { _TypicalWorstCaseLoss = value; }
        }

        public Nullable<Byte> PinCount
        {
            get { return _PinCount; }
            set { _PinCount = value; }
        }

        /// <summary>
        /// Cost1K and Cost1M are separate values, and neither is computed from the other.
        /// </summary>
        public Nullable<decimal> Cost1K
        {
            get { return _Cost1K; }
            set { _Cost1K = value; }
        }

        public Nullable<decimal> Cost1M
        {
            get { return _Cost1M; }
            set { _Cost1M = value; }
        }

        public Nullable<short> TemperatureAmbMin
        {
            get { return _TemperatureAmbMin; }
            set { _TemperatureAmbMin = value; }
        }

        public Nullable<short> TemperatureAmbMax
        {
            get { return _TemperatureAmbMax; }
            set { _TemperatureAmbMax = value; }
        }

        public string UIDescription
        {
            get { return _UIDescription; }
            set { _UIDescription = value; }
        }
    }

}
