using System;

namespace SwitcherPro.UILogicPresenters.DesignOptions
{
    /// <summary>
    /// Simple input view
    /// </summary>
    public interface ISimpleInputView
    {
        /// <summary>
        /// Gets or sets the minimum input voltage text.
        /// </summary>
        string TextBoxInputRangeVinMin { get; set; }

        /// <summary>
        /// Gets or sets the maximum input voltage text.
        /// </summary>
        string TextBoxInputRangeVinMax { get; set; }

        /// <summary>
        /// Gets or sets the output voltage text.
        /// </summary>
        string TextBoxOutputRangeVout { get; set; }

        /// <summary>
        /// Gets or sets the output current text.
        /// </summary>
        string TextBoxOutputRangeIout { get; set; }

        /// <summary>
        /// Gets or sets the second output voltage text.
        /// </summary>
        string TextBoxOutput2RangeVout { get; set; }

        /// <summary>
        /// Gets or sets the second output current text.
        /// </summary>
        string TextBoxOutput2RangeIout { get; set; }

        /// <summary>
        /// Gets or sets the design name text.
        /// </summary>
        string TextBoxDesignName { get; set; }

        /// <summary>
        /// Gets or sets the design option model.
        /// </summary>
        DesignOptionModel MyDesignOptionModel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether automatic component pick is active.
        /// </summary>
        bool ChkBoxAutoComponentPickActive { get; set; }

        /// <summary>
        /// Gets or sets the controller minimum input voltage.
        /// </summary>
        decimal Controller_VinMin { get; set; }

        /// <summary>
        /// Gets or sets the controller maximum input voltage.
        /// </summary>
        decimal Controller_VinMax { get; set; }

        /// <summary>
        /// Gets or sets the controller minimum output voltage.
        /// </summary>
        decimal Controller_VoutMin { get; set; }

        /// <summary>
        /// Gets or sets the controller maximum output voltage.
        /// </summary>
        decimal Controller_VoutMax { get; set; }

        /// <summary>
        /// Gets or sets the controller maximum output current.
        /// </summary>
        decimal Controller_IoutMax { get; set; }

        /// <summary>
        /// Gets or sets the controller minimum output current.
        /// </summary>
        decimal Controller_IoutMin { get; set; }

        /// <summary>
        /// Gets or sets the controller id.
        /// </summary>
        Guid Controller_GUID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the multiple output panel is visible.
        /// </summary>
        bool MultiVoutPanelVisibility { get; set; }

        /// <summary>
        /// Gets or sets the number of outputs.
        /// </summary>
        int NumberOfOutputs { get; set; }

        /// <summary>
        /// Gets or sets the number of phases.
        /// </summary>
        int NumberOfPhases { get; set; }

        /// <summary>
        /// Gets or sets the current design id.
        /// </summary>
        string CurrentDesignID { get; set; }
    }
}
