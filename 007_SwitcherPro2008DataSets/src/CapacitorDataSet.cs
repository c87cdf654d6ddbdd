/*
 * Re-exposes the core capacitor data set in this namespace, adding no members.
 */
namespace SwitcherPro2008.DataSets
{
    public class CapacitorDataSet : Core.CapacitorDataSet
    {
        /// <summary>
        /// The base parameterless constructor still runs implicitly.
        /// </summary>
        public CapacitorDataSet()
        { }
    }
}
