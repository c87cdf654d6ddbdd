using System;
using System.Collections.Generic;
using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Interface for inductor repository. Establish the set of method that should be implemeted by the Inductor Repository class.
    /// </summary>
    public interface IInductorRepository
    {
        /// <summary>
        /// Get inductors data with all of the DatashheetValueResult and DatasheetValues
        /// </summary>
        /// <returns></returns>
        List<Inductor> GetData();

        /// <summary>
        /// Get the inductor data with filter based on element id
        /// </summary>
        /// <param name="GUID">Element ID</param>
        /// <returns></returns>
        List<Inductor> GetDataByID(Guid GUID);

        /// <summary>
        /// Get the data based on wording
        /// </summary>
        /// <param name="MaxValue">Maximum value</param>
        /// <param name="MinValue">Minimum Value</param>
        /// <param name="RMSRatingMin">Minimum RMS Ratings</param>
        /// <param name="RMSRatingMax">Maximum RMS ratings</param>
        /// <param name="SATRatingMin">Minimum Sat ratings</param>
        /// <param name="SATRatingMax">Maximum Sat Ratings</param>
        /// <param name="MaxHeight">Maximum Height</param>
        /// <param name="RegionID">Region ID</param>
        /// <returns></returns>
        List<Inductor> GetDataByValueAndRmsAndSATandHeightAndRegion(System.Nullable<decimal> MaxValue, System.Nullable<decimal> MinValue, System.Nullable<decimal> RMSRatingMin,
                                                                  System.Nullable<decimal> RMSRatingMax, System.Nullable<decimal> SATRatingMin, System.Nullable<decimal> SATRatingMax,
                                                                  System.Nullable<short> MaxHeight, System.Nullable<byte> RegionID);

        /// <summary>
        /// Get the inductor data based on the matching filter
        /// </summary>
        /// <param name="MaxValue">Maximum Value</param>
        /// <param name="MinValue">Minimum value</param>
        /// <param name="RMSRatingMin">Minimum RMS Ratings</param>
        /// <param name="RMSRatingMax">Maximum RMS Ratings</param>
        /// <param name="SATRatingMin">Minimum SAT Ratings</param>
        /// <param name="SATRatingMax">Maximum SAT Ratings</param>
        /// <param name="MaxHeight">Maximum Height</param>
        /// <param name="RegionID">Region ID</param>
        /// <param name="DCRMax"> DCR</param>
        /// <returns></returns>
        List<Inductor> GetDataByValueAndRmsAndSATandHeightAndRegionAndDCR(System.Nullable<decimal> MaxValue, System.Nullable<decimal> MinValue, System.Nullable<decimal> RMSRatingMin,
                                                                  System.Nullable<decimal> RMSRatingMax, System.Nullable<decimal> SATRatingMin, System.Nullable<decimal> SATRatingMax,
                                                                  System.Nullable<short> MaxHeight, System.Nullable<byte> RegionID, System.Nullable<decimal> DCRMax);

        /// <summary>
        /// Get inductor values with MaxValue.
        /// </summary>
        /// <returns>List of Inductors</returns>
        List<Inductor> GetDataUserFriendlyValues();

        /// <summary>
        /// Get the recommend inductors data based on the given current rating
        /// </summary>
        /// <param name="currentRating">Current Rating</param>
        /// <returns></returns>
        List<Inductor> GetDataByRecommendedInductors(decimal currentRating, decimal currentRatingHigherLim);
    }
}
