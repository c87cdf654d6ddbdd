/*
 * A label-only element that never touches the database. The constructor sets its type to
 * CustomLabel and reuses the empty-resistor GUID. PopulateFromElementID ignores the GUID it is
 * given, writes fixed defaults and always returns true.
 */
using System;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// This is a nonfunctional duplicate of the optional line - clone at the time of this writing
    /// </summary>
    public class CustomLabel : Element
    {

        private double _Value;

        public CustomLabel()
        {
            this._elementType = ElementTypes.CustomLabel;
            this.GUID = EmptyElementGUIDs.EmptyResistor;
        }

        public double Value
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        /// <summary>
        /// The GUID parameter is not read. Every call resets the element to the same default part
        /// data, including a temperature range of -40 to 125.
        /// </summary>
        public override bool PopulateFromElementID(Guid GUID)
        {
            this.Area = 0;
            this.Height = 0;
            this.Cost1K = 0;
            this.Cost1M = 0;
            this.NotRecommendForNewDesign = false;
            this.ManufacturerName = "";
            this.MountType = MountTypes.SurfaceMount;
            this.PackageName = "";
            this.Region = RegionType.WorldWide;
            this.Quantity = 1;
            this.GUID = SwitcherPro.BusinessLayer.Enumerations.EmptyElementGUIDs.EmptyResistor;
            this.PartNumber = "Custom Label";
            this.Value = 0;
            this.TempAmbMax = 125;
            this.TempAmbMin = -40;

            return true;


        }
    }
}
