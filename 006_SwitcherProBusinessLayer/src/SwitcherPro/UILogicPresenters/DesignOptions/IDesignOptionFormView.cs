namespace SwitcherPro.UILogicPresenters.DesignOptions
{
    /// <summary>
    /// View of the design option form
    /// </summary>
    public interface IDesignOptionFormView
    {
        /// <summary>
        /// Gets a value indicating whether the view is a Windows Forms view.
        /// </summary>
        bool IsWinForms { get; }

        /// <summary>
        /// Gets or sets the design modification details.
        /// </summary>
        DesignOptionModel DesignModificationDetails { get; set; }

        /// <summary>
        /// Gets or sets the error text shown to the user.
        /// </summary>
        string UserErrorText { get; set; }

        /// <summary>
        /// Gets or sets the id of the previous design.
        /// </summary>
        string OldDesignId { get; set; }

        /// <summary>
        /// Gets or sets the id of the newly created design.
        /// </summary>
        int NewlyCreatedDesignID { get; set; }
    }
}
