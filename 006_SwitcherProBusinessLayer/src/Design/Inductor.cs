/*
 * Models an inductor part for the design layer: inductance, DC resistance, and saturation and RMS
 * current ratings. These are set through the constructor or loaded from the inductor database view
 * by element GUID. Impedance treats Quantity identical parts as connected in parallel,
 * CalculateLoss gives conduction loss from DCR, and BuildTooltip and PrintSpecs format the values
 * for display. Setters silently drop out-of-range values, so a rejected assignment leaves the
 * field as it was.
 */
using System;
using System.Linq;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.Core;
using InductorDataSet = SwitcherPro2008.DataSets.Core.InductorDataSet;

namespace SwitcherPro.BusinessLayer.Design
{
    [Serializable()]
    public class Inductor:Element, IComparable
    {
        #region Members
        private double _Value;//value of inductor (H)
        private double _DCR;//DCR of inductor (Ohm)
        private double _SatCurrentRating;//Sat Current rating of inductor, returning A, 40% drop in inductance from nominal.(A) 
        private double _RMSCurrentRating;//RMS Current rating of inductor, Ir (A) with _TempRise given
        #endregion

        #region Properties

        public double Value
        {
            get { return _Value; }
            // Accepts only values strictly between 0 and 1 H; anything else, including 0, is
            // ignored.
            set
            {
                if ((value > 0) & (value < 1))//Inductor larger than 1 H
                {
                    _Value = value;
                }
            }
        }

        public double DCR
        {
            get { return _DCR; }
            // This setter and the two rating setters below ignore 0 and negative values.
            set 
            {
                if (value > 0)
                {
                    _DCR = value;
                }
            }
        }

        public double SatCurrentRating
        {
            get { return _SatCurrentRating; }
            set 
            {
                if (value > 0)
                {
                    _SatCurrentRating = value;
                }
            }
        }

        public double RMSCurrentRating
        {
            get { return _RMSCurrentRating; }
            set 
            {
                if (value > 0)
                {
                    _RMSCurrentRating = value;
                }
            }
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// Arguments pass through the validating setters. For example, dcr = 0 leaves DCR at its
        /// default 0, and an inductance of 1 H or more is dropped.
        /// </summary>
        public Inductor(double inductance, double dcr, double satCurrentRating, double rmsCurrentRating, int quantity)
        {
            DCR = dcr;
            Value = inductance;
            Quantity = quantity;
            SatCurrentRating = satCurrentRating;
            RMSCurrentRating = rmsCurrentRating;
        }

        public Inductor()
        {
            //Nothing to do here
        }

        #endregion
        /// <summary>
        /// Returns (DCR + s·L)/Quantity, the impedance of Quantity identical inductors in parallel;
        /// two 1 µH, 10 mΩ parts act as 0.5 µH with 5 mΩ. An inductance of 0 leaves only the DCR
        /// term.
        /// </summary>
        public Complex Impedance(Complex s)
        {
            Complex impedance;
            if (Quantity >= 1)
            {
                Complex inductorImpedance;
                if (Value != 0)
                    inductorImpedance = s * Value;
                else
                    inductorImpedance = new Complex(0, 0);
                Complex temp = DCR + inductorImpedance;
                impedance = temp / Quantity;

            }
            else
                impedance = new Complex(0, 1e19);

            return impedance;
        }

        #region IComparable Implementation
        /// <summary>
        /// Works as an equality test, not an ordering. It returns 0 only when the base comparison
        /// is 0 and inductance, DCR and both current ratings match exactly; otherwise it returns 1.
        /// </summary>
        public override int CompareTo(object obj)
        {
            int compare = 1;
            if (obj is Inductor)
            {
                if ((base.CompareTo(obj) == 0) &&
                    (this.Value == ((Inductor)obj).Value) &&
                    (this.DCR == ((Inductor)obj).DCR) &&
                    (this.SatCurrentRating == ((Inductor)obj).SatCurrentRating) &&
                    (this.RMSCurrentRating == ((Inductor)obj).RMSCurrentRating)
                    )
                {
                    compare = 0;
                }
            }
            return compare;
        }
        #endregion

        #region Methods

        #region Business

       

        /// <summary>
        /// Fills this inductor from the first view row matching GUID, returning false with nothing
        /// changed when no row is found. Null columns map to defaults. Because values go through
        /// the setters, a default of 0 leaves the existing value in place.
        /// </summary>
        public override bool PopulateFromElementID(Guid GUID)
        {
            SwitcherPro2008.DataSets.InductorDataSetTableAdapters.InductorViewTableAdapter inductorViewTableAdapter = new SwitcherPro2008.DataSets.InductorDataSetTableAdapters.InductorViewTableAdapter();
            InductorDataSet.InductorViewDataTable inductorViewDataTable = new InductorDataSet.InductorViewDataTable();

            inductorViewDataTable = inductorViewTableAdapter.GetDataByID(GUID);

            if (inductorViewDataTable.Rows.Count < 1)
            {
                return false;
            }

            InductorDataSet.InductorViewRow row = inductorViewDataTable[0];

            if (row.IsAreaNull())   
                this.Area = 0;  
            else
                this.Area = row.Area;

            if (row.IsCost1KNull())
                this.Cost1K = 0;
            else                
                this.Cost1K = (double?)row.Cost1K ?? 0;     

            if (row.IsCost1MNull())
                this.Cost1M = 0;
            else
                this.Cost1M = (double?)row.Cost1M ?? 0;     

            if (row.IsNull("InductorDCR"))
                this.DCR = 0;
            else
                this.DCR = (double?) row.InductorDCR ?? 0;        

            if (row.IsElementSimpleDescriptionNull())
                this.Database_Description = "";
            else
                this.Database_Description = row.ElementSimpleDescription;       

            if (row.IsHeightNull())
                this.Height = 0;
            else
                this.Height = row.Height;

            if(!row.IsNull("GUID"))
                this.GUID = row.GUID;

            // In this view the manufacturer column is named ManufactureName.
            if (row.IsNull("ManufactureName"))
                this.ManufacturerName = "";
            else
                this.ManufacturerName = row.ManufactureName;

            if (row.IsNull("MountTypeID"))
                this.MountType = Enumerations.MountTypes.SurfaceMount;
            else
                this.MountType = (Enumerations.MountTypes) row.MountTypeID;

            if (row.IsNull("ElementNotRecommendForNewDesign"))
                this.NotRecommendForNewDesign = false;
            else
                this.NotRecommendForNewDesign = row.ElementNotRecommendForNewDesign;

            if (row.IsNull("ManufactureName"))
                this.ManufacturerName = "";
            else
                this.ManufacturerName = row.ManufactureName;

            if (row.IsNull("ElementPartNumber"))
                this.PartNumber = "";
            else
                this.PartNumber = row.ElementPartNumber;

            // Quantity is reset to 1 on every load.
            this.Quantity = 1;

            // The RMS rating is loaded before the saturation rating because a null saturation
            // column falls back to it.
            if (row.IsNull("InductorRMSCurrentRating"))
                this.RMSCurrentRating = 0;
            else
                this.RMSCurrentRating = (double?) row.InductorRMSCurrentRating ?? 0;
                
            if (row.IsNull("InductorSATCurrentRating"))
                this.SatCurrentRating = this.RMSCurrentRating;
            else
                this.SatCurrentRating = (double?) row.InductorSATCurrentRating ?? 0;

            // Ambient limits are fixed at -40 to 125, not read from the row.
            this.TempAmbMax = 125;
            this.TempAmbMin = -40;

            if (row.IsElementValueNull())
                this.Value = 0;
            else
                this.Value = (double?) row.ElementValue ?? 0;
                        
            // The type is looked up from the GUID after it has been copied from the row.
            _elementType = Element.GetElementTypeByID(this.GUID);

            return true;
        }

        #endregion

        #region DataPresentation

        /// <summary>
        /// Returns a one-line text summary with values scaled to readable units and the area
        /// followed by mm².
        /// </summary>
        protected override string PrintSpecs()
        { 
            String inductance = Formatter.ConvertToUserFriendlyValue(this.Value.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Henrys);
            String dcr = Formatter.ConvertToUserFriendlyValue(this.DCR.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Ohms);
            String rmsRating = Formatter.ConvertToUserFriendlyValue(this.RMSCurrentRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);
            String satRating = Formatter.ConvertToUserFriendlyValue(this.SatCurrentRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);
            String area = this.Area + "mm²";

            return String.Format("PN={0}, Value={1}, DCR={2}, RMS Current Rating={3}, SAT Current Rating={4}, Package={5}, Area={6}",
                                         this.PartNumber,
                                         inductance,
                                         dcr,
                                         rmsRating,
                                         satRating,
                                         this.PackageName,
                                         area);
        }

        #endregion

        #region Utility

        /// <summary>
        /// An inductor is never reported as empty.
        /// </summary>
        public override Boolean isEmpty()
        {
            return false;
        }

        #endregion

        #region Calculations

        /// <summary>
        /// Returns conduction loss I²·DCR from the RMS current; for example, 3 A RMS through 20 mΩ
        /// gives 0.18 W.
        /// </summary>
        public double CalculateLoss(double RMSCurrent, double RippleCurrent, double FreqSwitching)
        {
            //Rac = Rdc only
            double inductorLoss;
            double loss = 0;

            inductorLoss = RMSCurrent * RMSCurrent * this.DCR;
            loss = loss + inductorLoss;

            return loss;
        }


        #endregion

        #region ToolTips

        /// <summary>
        /// Builds the inductor's one-cell HTML tooltip with type, lock state, part number,
        /// manufacturer, inductance, DCR, quantity and package, separated by &lt;br&gt;.
        /// </summary>
        protected override void BuildTooltip()
        {            
            //Get Details
            String type = "";
            String locked = "";
            String Mfr = "";
            String PN = "";
            String Value = "";
            String DCR = "";
            String Qty = "";
            String package = "";


            type = "Inductor";
            locked = (this.isLocked) ? "Locked" : "Unlocked";
            PN = "PN: " + this.PartNumber;
            Mfr = "Mfr: " + this.ManufacturerName;
            Value = "Value: " + Formatter.ConvertToUserFriendlyValue( this.Value.ToString(System.Globalization.CultureInfo.InvariantCulture),Enumerations.ElectricalUnitTypes.Henrys);
            DCR = "DCR: " + Formatter.ConvertToUserFriendlyValue(this.DCR.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Ohms);
            Qty = "Qty: " + this.Quantity;
            package = "Package: " + ((this.PackageName == null) ? "null" : this.PackageName);
            // The package line shows the literal text null when PackageName is null.
            ToolTip_HTML = "<table><tr><td nowrap><b>" + type + "</b><br/>" + locked +
             "<br>" + PN + "<br>" + Mfr + "<br>" + Value + "<br>" + DCR + "<br>" +
              Qty + "<br>" + package + "</td></tr></table>";

        }      

        #endregion 
        #endregion

    }
}
