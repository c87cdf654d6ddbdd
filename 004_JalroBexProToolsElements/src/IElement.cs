/*
 * Declares the properties an element exposes, each with both get and set, so an implementer must
 * accept writes to every one. Package values appear under Package-prefixed names, alongside the
 * mount type, region, manufacturer, cost and temperature members.
 */
using System;
using JalroBex.ProTools.Elements.Enums;

namespace JalroBex.ProTools.Elements
{
    public interface IElement
    {
        /// <summary>
        /// GUID cannot be null, while NewElementGuid may be null. The two are separate properties,
        /// and nothing in this contract ties them together.
        /// </summary>
        Guid GUID { get; set; }
        string ElementPartNumber { get; set; }
        int PackageID { get; set; }
        string PackageName { get; set; }
        Nullable<decimal> PackageArea { get; set; }
        Nullable<decimal> PackageHeight { get; set; }
        Nullable<decimal> PackageLength { get; set; }
        Nullable<decimal> PackageWidth { get; set; }
        byte MountTypeID { get; set; }
        string MountTypeName { get; set; }
        byte RegionID { get; set; }
        string ElementSimpleDescription { get; set; }
        Nullable<decimal> ElementValue { get; set; }
        byte TypeID { get; set; }
        string TypeName { get; set; }
        string RegionName { get; set; }
        int ManufacturerID { get; set; }
        string ManufacturerName { get; set; }
        bool ElementNotRecommendForNewDesign { get; set; }
        Nullable<short> ElementPackageTemperatureAmbMin { get; set; }
        Nullable<short> ElementPackageTemperatureAmbMax { get; set; }
        Nullable<byte> PinCount { get; set; }
        Nullable<decimal> TypicalWorstCaseLoss { get; set; }
        Nullable<Guid> NewElementGuid { get; set; }
        Nullable<decimal> Cost1K { get; set; }
        Nullable<decimal> Cost1M { get; set; }
    }
}
