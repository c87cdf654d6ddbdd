namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec
{
    using Design;

    /// <summary>
    /// IPartSpecificationCapacitor
    /// </summary>
    public interface IPartSpecificationCapacitor
    {
        /// <summary>
        /// Component includes all capacitors 
        /// OUT: Specification for Output Capacitor board
        /// IN: DesignInput
        /// IN: DesignCalculations
        /// IN: Controller
        /// </summary>
        /// <returns>OperationResult</returns>
        OperationResult CalculateSpecForOutputCapacitor(out ElementSpecification elementSpec, Controller _Controller, int targetNumOutCaps, DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum, ElementRoles theRole);
    }
}
