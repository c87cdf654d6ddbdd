using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Interface for simple controller repository. Establish the set of method that should be implemeted by the Simple Controller Repository class.
    /// </summary>
    public interface ISimpleControllerRepository
    {
        /// <summary>
        /// Gets List of Simple Controllers from Simple Controller View
        /// </summary>
        /// <returns>ControllerSimpleDataSet</returns>
        ControllerSimpleDataSet.ControllerSimpleDataTable GetData();

        /// <summary>
        /// Get simple Controller Filter  (Vout,IoutMax, VinMin, VinMax)
        /// </summary>
        /// <param name="Vout"></param>
        /// <param name="IoutMax"></param>
        /// <param name="VinMin"></param>
        /// <param name="VinMax"></param>
        /// <returns></returns>
        ControllerSimpleDataSet.ControllerSimpleDataTable GetDataBy(System.Nullable<decimal> Vout, System.Nullable<decimal> IoutMax, System.Nullable<decimal> VinMin, System.Nullable<decimal> VinMax);

        /// <summary>
        /// Get a simple controller by filtering data based on element id
        /// </summary>
        /// <param name="GUID">element id</param>
        /// <returns></returns>
        ControllerSimpleDataSet.ControllerSimpleDataTable GetDataByID(System.Guid GUID);

        /// <summary>
        /// Get Simple Controllers from Simple Controller View based on the Part Number of the Simple Controller
        /// </summary>
        /// <param name="PartNumber">Simple Controller Part Number</param>
        /// <returns></returns>
        ControllerSimpleDataSet.ControllerSimpleDataTable GetDataByNumber(string PartNumber);
    }
}
