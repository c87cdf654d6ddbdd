namespace SwitcherPro.UILogicPresenters.DesignOptions
{
    /// <summary>
    /// Presenter of the simple input view
    /// </summary>
    public interface ISimpleInputPresenter
    {
        /// <summary>
        /// Loads the initial design inputs.
        /// </summary>
        void LoadInitialDesignInputs();

        /// <summary>
        /// Sets the design change status.
        /// </summary>
        void SetDesignChangeStatus();

        /// <summary>
        /// Sets the final user inputs.
        /// </summary>
        void SetFinalUserInputs();

        /// <summary>
        /// Sets the controller min and max values.
        /// </summary>
        void SetControllerMinAndMax();

        /// <summary>
        /// Sets the visibility of the second output control panel.
        /// </summary>
        void SetOutput2ControlPanelVisibility();
    }
}
