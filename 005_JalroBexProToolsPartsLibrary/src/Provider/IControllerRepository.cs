using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Interface for controller repository. Establish the set of method that should be implemeted by the Controller Repository class.
    /// </summary>
    public interface IControllerRepository
    {
        /// <summary>
        /// Get filter controller value by controller part number
        /// </summary>
        /// <param name="ControllerPartNumber">Controller Part Number</param>
        /// <returns></returns>
        ControllerDataSet.ControllerViewDataTable GetDataByPartNumber(string ControllerPartNumber);

        /// <summary>
        /// Get Controllers from ControllerView
        /// </summary>
        /// <returns></returns>
        ControllerDataSet.ControllerViewDataTable GetDataControllerView();

        /// <summary>
        /// Get Controllers from ControllerView based on the id
        /// </summary>
        /// <param name="ControllerGUID">Controller ID</param>
        /// <returns></returns>
        ControllerDataSet.ControllerViewDataTable GetDataSelectControllersByID(System.Guid ControllerGUID);
    }
}
