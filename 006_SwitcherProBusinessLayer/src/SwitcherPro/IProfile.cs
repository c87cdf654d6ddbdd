namespace SwitcherPro
{
	/// <summary>
	/// Used to save custom user interface settings for the SwitcherPro
	/// application.
	/// </summary>
	public interface IProfile
	{ 
		/// <summary>
		/// Get the active user name.
		/// </summary>
		string GetUser { get; }

		/// <summary>
		/// Get the custom profile property.
		/// </summary>
		/// <param name="propertyName">
		/// Name of the property. 
		/// </param>
		/// <returns>
		/// Extracted value of the profile property.
		/// </returns>
		object GetPropertyValue(string propertyName);

		/// <summary>
		/// Set the custom profile property.
		/// </summary>
		/// <param name="propertyName">
		/// Name of the property.
		/// </param>
		/// <param name="propertyValue">
		/// Value of the profile property.
		/// </param>
		void SetPropertyValue(string propertyName, object propertyValue);

		/// <summary>
		/// The members below are typed shortcuts for settings that would otherwise go through
		/// GetPropertyValue and SetPropertyValue by name.
		/// </summary>
		bool EfficiencyShowPointLabels { get; set; }
		bool LoopResponseCheckTotalGain { get; set; }
		int DesignIDSelected { get; set; }
		bool LoopResponseCheckTotalPhase { get; set; }
		bool LoopResponseCheckCompPhase { get; set; }
		bool EfficiencyShowVinMin { get; set; }
		bool LoopResponseCheckPowerStagePhase { get; set; }
		bool LoopResponseErrAmpGain { get; set; }
		bool LoopResponseCheckCompGain { get; set; }
		bool LoopResponseCheckPowerStageGain { get; set; }
		bool EfficiencyShowVinMax { get; set; }
		int SelectedFolderID { get; set; }
		string DesignName { get; set; }
		/// <summary>
		/// Read-only, so callers can test whether the selected design is an EVM but cannot set that
		/// flag through the profile.
		/// </summary>
		bool DesignIDSelectedIsEVM { get; }
		int NewlyCreatedDesignID { get; set; }
		int DesignUpdated { get; set; }
		/// <summary>
		/// Write-only; implementers receive the flag but callers have no getter to read it back.
		/// </summary>
		bool SetControlsDirty { set; }
		int MyDesignRootFolderID { get; set; }
		string NewlyCreatedDesignName { get; set; }
		bool ShowWizardAtStartUp { get; set; }
		/// <summary>
		/// Returns an IProfile, so callers can stay on the interface rather than a concrete profile
		/// class.
		/// </summary>
		IProfile GetProfileInstace();
		void ClearCache();
		void RemoveCachedObjects();
		int SelectedLibraryIndex { get; set; }
		string SelectedRepository { get; set; } 
	}
}
