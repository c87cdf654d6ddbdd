using System;
using System.Collections.Generic;
using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Interface for capacitor repository. Establish the set of method that should be implemeted by the Capacitor Repository class.
    /// </summary>
    public interface ICapacitorRepository
    {
        /// <summary>
        /// Get capacitor data
        /// </summary>
        /// <returns></returns>
        List<Capacitor> GetData();

        /// <summary>
        /// Get capacitor filter by element id
        /// </summary>
        /// <param name="guid">Element ID</param>
        /// <returns></returns>
        List<Capacitor> GetDataByID(Guid GUID);

        /// <summary>
        /// Get capacitor filter by part number
        /// </summary>
        /// <param name="partNumber">Part Number</param>
        /// <returns></returns>
        List<Capacitor> GetDataByPartNumber(string partNumber);

        /// <summary>
        /// Get capacitor by image friendly index
        /// </summary>
        /// <param name="MaxValue"> Maximum Value</param>
        /// <param name="MinValue">Minimum Value</param>
        /// <param name="TypeID">Type ID</param>
        /// <param name="VoltageRating">Voltage Rating</param>
        /// <param name="ACCurrentRating">AC Current Rating</param>
        /// <param name="MinESR"> minimum ESR Rating</param>
        /// <param name="MaxESR">Max ESR Value</param>
        /// <param name="Tolerance">Tolerance</param>
        /// <param name="MaxHeight">Max height</param>
        /// <param name="RegionID">Region ID</param>
        /// <returns></returns>
        List<Capacitor> GetDataBySelectCapacitorOutput(System.Nullable<decimal> MaxValue, System.Nullable<decimal> MinValue, System.Nullable<byte> TypeID, System.Nullable<decimal> VoltageRating,
                                                             System.Nullable<decimal> ACCurrentRating, System.Nullable<decimal> MinESR, System.Nullable<decimal> MaxESR, System.Nullable<byte> Tolerance,
                                                             System.Nullable<short> MaxHeight, System.Nullable<byte> RegionID);

        /// <summary> 
        /// Get capacitor with MaxValue,MinValue,VoltageRating,MaxESR
        /// </summary>
        /// <returns>List of Capacitors</returns>
        List<Capacitor> GetDataUserFriendlyValues();

        /// <summary>
        /// Get Recommended capacitors
        /// </summary>
        /// <param name="capVoltageRating">Capacitor Voltage Rating</param>
        /// <returns></returns>
        List<Capacitor> GetDataByRecommendedCapacitors(System.Nullable<decimal> capVoltageRating);
    }
}
