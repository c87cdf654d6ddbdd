/*
 * Holds desktop-run state as plain in-memory objects: Profile keeps the user's selections plus a
 * name-keyed value bag, and the two view classes are property holders with no logic of their own.
 * Two values are read from App.config appSettings at each access: the user id and the WinForms
 * flag. Profile asks a new DesignEngine whether the selected design is an EVM, and it removes that
 * design's entry from the ASP.NET runtime cache by id.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using SwitcherPro;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.UILogicPresenters.DesignOptions;

namespace SwitcherProDT
{
    /// <summary>
    /// The user's selections (design, folder, library), kept in memory for the run.
    /// </summary>
    internal class Profile : IProfile
    {
        /// <summary>
        /// Backs GetPropertyValue and SetPropertyValue only. ClearCache empties it, but the named
        /// properties below are separate and keep their values.
        /// </summary>
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        private bool controlsDirty;

        /// <summary>
        /// The desktop user's id (App.config UserID), owner of the folders and designs.
        /// </summary>
        public string GetUser
        {
            // Read at every access with no caching. A missing UserID key gives null.
            get { return ConfigurationManager.AppSettings["UserID"]; }
        }

        public object GetPropertyValue(string propertyName)
        {
            object value;
            // For an unknown name, TryGetValue leaves value null, so the method returns null
            // instead of throwing. A stored null reads the same way, so the two cases can't be
            // told apart.
            properties.TryGetValue(propertyName, out value);
            return value;
        }

        public void SetPropertyValue(string propertyName, object propertyValue)
        {
            // The indexer adds or overwrites, so setting the same name twice keeps the last value.
            properties[propertyName] = propertyValue;
        }

        public bool EfficiencyShowPointLabels { get; set; }
        public bool LoopResponseCheckTotalGain { get; set; }
        public int DesignIDSelected { get; set; }
        public bool LoopResponseCheckTotalPhase { get; set; }
        public bool LoopResponseCheckCompPhase { get; set; }
        public bool EfficiencyShowVinMin { get; set; }
        public bool LoopResponseCheckPowerStagePhase { get; set; }
        public bool LoopResponseErrAmpGain { get; set; }
        public bool LoopResponseCheckCompGain { get; set; }
        public bool LoopResponseCheckPowerStageGain { get; set; }
        public bool EfficiencyShowVinMax { get; set; }
        public int SelectedFolderID { get; set; }
        public string DesignName { get; set; }

        public bool DesignIDSelectedIsEVM
        {
            // A new engine is built on each read and checks the current DesignIDSelected, so the
            // answer follows any change to the id.
            get { return new DesignEngine().isDesignEVM(DesignIDSelected); }
        }

        public int NewlyCreatedDesignID { get; set; }
        public int DesignUpdated { get; set; }

        public bool SetControlsDirty
        {
            set { controlsDirty = value; }
        }

        public int MyDesignRootFolderID { get; set; }
        public string NewlyCreatedDesignName { get; set; }
        public bool ShowWizardAtStartUp { get; set; }

        public IProfile GetProfileInstace()
        {
            // Returns this same instance, so every caller shares one set of selections.
            return this;
        }

        public void ClearCache()
        {
            properties.Clear();
        }

        /// <summary>
        /// Drops the selected design's object from the engine's cache, so it is read again.
        /// </summary>
        public void RemoveCachedObjects()
        {
            // The key is "DesignObject" followed by the id; for example, id 42 gives
            // "DesignObject42". Removing a key that isn't cached does nothing.
            HttpRuntime.Cache.Remove("DesignObject" + DesignIDSelected);
        }

        public int SelectedLibraryIndex { get; set; }
        public string SelectedRepository { get; set; }
    }

    /// <summary>
    /// The simple input form as plain values: the command fills them, SimpleInputPresenter reads
    /// and writes them, and the command prints them.
    /// </summary>
    internal class SimpleInputView : ISimpleInputView
    {
        public string CurrentDesignID { get; set; }
        public string TextBoxDesignName { get; set; }
        public string TextBoxInputRangeVinMin { get; set; }
        public string TextBoxInputRangeVinMax { get; set; }
        public string TextBoxOutputRangeVout { get; set; }
        public string TextBoxOutputRangeIout { get; set; }
        public string TextBoxOutput2RangeVout { get; set; }
        public string TextBoxOutput2RangeIout { get; set; }
        public int NumberOfOutputs { get; set; }
        public int NumberOfPhases { get; set; }
        public bool MultiVoutPanelVisibility { get; set; }
        public bool ChkBoxAutoComponentPickActive { get; set; }
        public Guid Controller_GUID { get; set; }
        public decimal Controller_VinMin { get; set; }
        public decimal Controller_VinMax { get; set; }
        public decimal Controller_VoutMin { get; set; }
        public decimal Controller_VoutMax { get; set; }
        public decimal Controller_IoutMin { get; set; }
        public decimal Controller_IoutMax { get; set; }
        public DesignOptionModel MyDesignOptionModel { get; set; }
    }

    /// <summary>
    /// The design option form as plain values, filled and read by DesignOptionFormPresenter.
    /// </summary>
    internal class DesignOptionFormView : IDesignOptionFormView
    {
        public bool IsWinForms
        {
            // Only the exact string "1" counts, so "true", " 1" or a missing key all give false.
            get { return ConfigurationManager.AppSettings["IsWinFormsApplication"] == "1"; }
        }

        public DesignOptionModel DesignModificationDetails { get; set; }
        public string UserErrorText { get; set; }
        public string OldDesignId { get; set; }
        public int NewlyCreatedDesignID { get; set; }
    }
}
