/*
 * An element whose Value must lie strictly between 0 and 1. PopulateFromElementID loads the
 * element row by GUID and copies its description, GUID, part number and value, replacing null
 * columns with empty text. It then marks the element as an OptionalLine. When no row exists it
 * returns false and leaves the object untouched.
 */
using System;

namespace SwitcherPro.BusinessLayer.Design
{
    using SwitcherPro2008.DataSets.Core;
    using ElementDataSet = SwitcherPro2008.DataSets.Core.ElementDataSet;
    using SwitcherPro2008.DataSets;
    using SwitcherPro2008.DataSets.ElementDataSetTableAdapters;
    using SwitcherPro.BusinessLayer.Enumerations;
    using System.Data;
    

    public class OptionalLine : Element
    {
        private double _Value;

        public double Value
        {
            get { return _Value; }
            set 
            {
                // Values outside the open interval are ignored: 0.5 is stored, while 0, 1 and 1.5
                // keep the previous value. The non-short-circuit & gives the same result as &&
                // here.
                if (value > 0 & value < 1)
                {
                    _Value = value; 
                }
            }
        }






        public override bool PopulateFromElementID(Guid GUID)
        {

         

            ElementsTableAdapter ea = new ElementsTableAdapter();
            ElementDataSet.ElementsDataTable et = new ElementDataSet.ElementsDataTable();
            et=ea.GetData(GUID);
            if (et.Rows.Count < 1)
            {
                // An unknown GUID returns false before any field or the element type is changed.
                return false;
            }

            ElementDataSet.ElementsRow er = et[0];


            if (!er.IsNull("ElementSimpleDescription"))
            {
                this.Database_Description = er.ElementSimpleDescription;
            }
            else
            {
                this.Database_Description = "";
            }
            if (!er.IsNull("GUID"))
            {
                this.GUID = er.GUID;
            }

            this.NotRecommendForNewDesign = false;

            if (!er.IsNull("ElementPartNumber"))
            {
                this.PartNumber = er.ElementPartNumber;
            }
            else
            {
                this.PartNumber = "";
            }

            // Placeholder quantity; PopulateFromDesignPosition later replaces it with the design
            // row's quantity.
            this.Quantity = 0;

            if ((er.IsElementValueNull()))
            {
                // The setter rejects 0, so a null database value leaves Value unchanged, which is
                // 0 only on a fresh instance.
                this.Value = 0;
            }
            else
            {
                this.Value = (double)er.ElementValue;
            }

            // The type is set only on a successful load.
            _elementType = ElementTypes.OptionalLine;
            return true;


        }



    }
}
