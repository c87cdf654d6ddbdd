/*
 * Defines the MOSFET lookups a data source must offer, each returning a list of MosFET objects:
 * all rows from a view, by identifier or part number, by filter criteria, by user-friendly values,
 * by owning controller for internal parts, and by recommended ratings. Even single-key lookups
 * return a list, and how rows are read is left to the implementer.
 */
using System;
using System.Collections.Generic;
using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Interface for mosfet repository. Establish the set of method that should be implemeted by the MosFET Repository class.
    /// </summary>
    public interface IMosFETRepository
    {
        List<MosFET> GetDataMosFETview();
        List<MosFET> GetDataByID(Guid GUID);

        List<MosFET> GetDataByPartNumber(string PartNumber);
       
        /// <summary>
        /// Each of the six criteria is nullable, so a caller can leave any of them unset; what an
        /// unset one means is up to the implementation.
        /// </summary>
        List<MosFET> GetDataByTypeAndVoltageAndGateChargeAndForwardCurrentAndHeightAndMount(System.Nullable<Boolean> IsTypeNFet
                                                                                          , System.Nullable<decimal> MinVoltage
                                                                                          , System.Nullable<decimal> MaxGateCharge
                                                                                          , System.Nullable<decimal> MinForwardCurrent
                                                                                          , System.Nullable<short> MaxHeight
                                                                                          , System.Nullable<byte> MountType);

        List<MosFET> GetDataByUserFriendly();
        /// <summary>
        /// These three internal lookups share a controller key and add criteria in turn: position,
        /// then also channel number.
        /// </summary>
        List<MosFET> GetInternalMosFETsDataByControllerID(Guid ControllerGUID);

        List<MosFET> GetInternalMosFETsDataByControllerIDAndPosition(Guid ControllerGUID, byte position);

        List<MosFET> GetInternalMosFETsDataByControllerIDAndPositionAndChannel(Guid ControllerGUID, byte position, int channelNo);

        List<MosFET> GetDataByRecommendedMosfets(decimal breakDownVoltage, decimal gateVoltage);
    }
}
