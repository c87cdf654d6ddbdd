namespace SwitcherPro.UILogicPresenters.DesignOptions
{
    /// <summary>
    /// Design change status 
    /// </summary>
    public enum DesignChangeStatus
    {
        /// <summary>
        /// Nothing changed
        /// </summary>
        NothingChanged,

        /// <summary>
        /// Just name changed
        /// </summary>
        OnlyNameChanged,

        /// <summary>
        /// Everything changed
        /// </summary>
        EverythingChanged
    }

    /// <summary>
    /// Presenter of the design option form
    /// </summary>
    public interface IDesignOptionFormPresenter
    {
        /// <summary>
        /// Updates the design.
        /// </summary>
        /// <returns></returns>
        bool UpdateDesign();
    }
}
