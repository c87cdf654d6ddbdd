namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Defines the design's operation mode.
    /// </summary>
    public enum DesignOperationMode
    {
        /// <summary>
        /// The numeric values are explicit; renumbering them would change what any stored integers
        /// mean.
        /// </summary>
        Normal = 0,
        MultiVout = 1,
        MultiPhase =2        
    }

}
