/*
 * Holds a design's option values: name, output and phase counts, input and output voltage and
 * current limits, validity and auto-pick flags, a change status and a GUID. Each property reads or
 * writes its backing field directly, with no checks or change notifications.
 */
using System;

namespace SwitcherPro.UILogicPresenters.DesignOptions
{
	public class DesignOptionModel
	{
		private string designName;
		private int numberOfOutputs;

		/// <summary>
		/// Starts at 1, so one phase is assumed until set; every other numeric field starts at
		/// zero.
		/// </summary>
		private int numberOfPhases = 1; //default

		private double userInputVinMin;
		private double userInputVinMax;
		private double userInputVoutMax;
		private double userInputIoutMax;
		private double userInputVout2Max;
		private double userInputIout2Max;

		/// <summary>
		/// Only stored here; nothing in this class derives it from the user input values.
		/// </summary>
		private bool isUserInputValid;

		private bool isAutoComponentPickActive;

		/// <summary>
		/// Backs the DesignChangeStatus property and holds a DesignChangeStatus value, not a bool.
		/// </summary>
		private DesignChangeStatus isOnlyDesignNameChanged;

		/// <summary>
		/// Not generated here; it keeps its default until ControllerGUID is assigned.
		/// </summary>
		private Guid controllerDesignerGUID; 

		public Guid ControllerGUID
		{
			get {return controllerDesignerGUID;} 
			set {controllerDesignerGUID = value; }
		}

		public DesignChangeStatus DesignChangeStatus
		{
			get { return isOnlyDesignNameChanged; }
			set { isOnlyDesignNameChanged = value; }
		}

		public bool IsUserInputValid
		{
			get { return isUserInputValid; }
			set { isUserInputValid = value; }
		}

		public bool IsAutoComponentPickActive
		{
			get { return isAutoComponentPickActive; }
			set { isAutoComponentPickActive = value; }
		}



		public double UserInputVinMin
		{
			get { return userInputVinMin; }
			set { userInputVinMin = value; }
		}
		public double UserInputVinMax
		{
			get { return userInputVinMax; }
			set { userInputVinMax = value; }
		}

		public double UserInputVoutMax
		{
			get { return userInputVoutMax; }
			set { userInputVoutMax = value; }
		}

		public double UserInputIoutMax
		{
			get { return userInputIoutMax; }
			set { userInputIoutMax = value; }
		}

		public double UserInputVout2Max
		{
			get { return userInputVout2Max; }
			set { userInputVout2Max = value; }
		}

		public double UserInputIout2Max
		{
			get { return userInputIout2Max; }
			set { userInputIout2Max = value; }
		}


		public string DesignName
		{
			get { return designName; }
			set { designName = value; }
		}

		public int NumberOfOutputs
		{
			get { return numberOfOutputs; }
			set { numberOfOutputs = value; }
		}

		public int NumberOfPhases
		{
			get { return numberOfPhases; }
			set { numberOfPhases = value; }
		}
	}
}
