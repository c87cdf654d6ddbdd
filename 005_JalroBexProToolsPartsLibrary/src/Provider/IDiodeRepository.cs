using System;
using System.Collections.Generic;
using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Interface for diode repository. Establish the set of method that should be implemeted by the Diode Repository class.
    /// </summary>
    public interface IDiodeRepository
    {
        /// <summary>
        /// Gets the diode data.
        /// </summary>
        /// <returns></returns>
        List<Diode> GetData();
        /// <summary>
        /// Gets the data in user friendly ranges (Vin MxMn) 
        /// </summary>
        /// <returns>List of Diodes</returns>
        List<Diode> GetDataUserFriendlyValues();
        /// <summary>
        /// Gets the diode data by Primary Key ID.
        /// </summary>
        /// <param name="DiodeID">The diode ID.</param>
        /// <returns></returns>
        List<Diode> GetDataByID(Guid DiodeID);
        /// <summary>
        /// Gets the diode data by part number.
        /// </summary>
        /// <param name="PartNumber">The part number.</param>
        /// <returns></returns>
        List<Diode> GetDataByPartNumber(string PartNumber);
        /// <summary>
        /// Gets the diode data used for Line board generation
        /// </summary>
        /// <param name="Vin">The vin.</param>
        /// <param name="Current">The current rating.</param>
        /// <param name="TypeID">The Type ID MUST BE passed in.</param>
        /// <param name="Priority">The priority.</param>
        /// <returns></returns>
        List<Diode> GetDataByVinCurrentMountAndPriority(decimal Vin, decimal Current, byte TypeID, byte? MountTypeID, byte Priority);

        /// <summary>
        /// Returns a list, not a single part, so callers must handle an empty result. The breakdown
        /// voltage is passed as a plain decimal with no nullable form, so a value is always
        /// required, unlike the nullable filters in the other lookups.
        /// </summary>
        List<Diode> GetDataByRecommendedDiodes(decimal breakDownVoltage);
    }
}
