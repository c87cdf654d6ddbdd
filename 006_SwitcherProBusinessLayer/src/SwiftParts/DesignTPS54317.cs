namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Design object to generate SWIFT design for TPS54317, a member of the TPS54x10 family (its
    /// loop uses the TPS54x10 calculator); its own figures come from its controller row.
    /// </summary>
    public class DesignTPS54317 : DesignTPS54x10Family
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DesignTPS54317()
            : base()
        {

        }
    }
}
