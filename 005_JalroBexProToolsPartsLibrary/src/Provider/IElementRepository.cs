using System;
using System.Collections.Generic;
using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Contract for generic parts of any element type. Lookups by ID or part number still return
    /// lists, so callers should expect zero or several matches.
    /// </summary>
    public interface IElementRepository
    {
        /// <summary>
        /// Gets the data by part number.
        /// </summary>
        /// <param name="PartNumber">The part number.</param>
        /// <returns>List of Elements</returns>
        List<Element> GetDataByPartNumber(string PartNumber);
        /// <summary>
        /// Gets the data by the PK ID.
        /// </summary>
        /// <param name="GUID">The GUID.</param>
        /// <returns>List of Elements</returns>
        List<Element> GetData(Guid GUID);
        /// <summary>
        /// Gets a List of all elements.
        /// </summary>
        /// <returns>List of Elements</returns>
        List<Element> GetData();

        /// <summary>
        /// These are fixed IDs exposed as properties so callers compare against them rather than
        /// hard-coding GUID values.
        /// </summary>
        Guid EmptyResistor { get; }
        Guid EmptyCapacitor { get; }
        Guid OptionalLine { get; }
        Guid OpenResistor { get; }

        /// <summary>
        /// Gets List of elements that match ElementTypeID(Capacitor,Resistor, etc.)
        /// </summary>
        /// <param name="ElementTypeID">The element type ID.</param>
        /// <returns>List of Elements</returns>
        List<Element> GetDataByElementType(int ElementTypeID);
    }
}
