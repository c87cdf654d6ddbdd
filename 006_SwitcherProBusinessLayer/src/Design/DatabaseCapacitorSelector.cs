/*
 * Picks one capacitor part from the database that meets a capacitor specification and the design's
 * height limit. getCapacitor first clamps the spec's resistance bounds. It then starts from the
 * smallest standard value at or above ValueMin and queries the capacitor view, stepping up
 * standard values for up to four tries until rows come back or ValueMax is reached. Matching rows
 * are listed in the messages and sorted by package area or ESR according to the design priority.
 * The first row's GUID then loads the returned Capacitor. Success in the OperationResult is set
 * only when a part was chosen.
 */
using SwitcherPro.BusinessLayer;
using static SwitcherPro2008.DataSets.Core.CapacitorDataSet;
using System;
using System.Globalization;
using System.Web;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro2008.DataSets.CapacitorDataSetTableAdapters;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.Design
{
	internal class DatabaseCapacitorSelector
	{
		DesignInput _designInput;
		ElementSpecification _capSpec;

		public DatabaseCapacitorSelector(DesignInput designInput, ElementSpecification capSpec)
		{
			_designInput = designInput;
			_capSpec = capSpec;
		}

		public OperationResult getCapacitor(out Capacitor tempCap)
		{
			OperationResult returnValue = new OperationResult(false, "");
			tempCap = null;

			Double ChosenCapValue = 0;
			// The voltage rating asked for is the larger of VoltageRatingTarget and VoltageMax.
			Double ChosenCapVoltage = _capSpec.VoltageRatingTarget;
			if (_capSpec.VoltageRatingTarget < _capSpec.VoltageMax)
			{ ChosenCapVoltage = _capSpec.VoltageMax; }
			Byte? targetType = (Byte)_capSpec.TargetType;
			Int16? heightMax = (Int16)(_designInput.HeightMax);
			// Qty splits the RMS current among parallel parts, so each part only needs
			// CurrentRmsMax / Qty; e.g. 3 A over 2 parts asks 1.5 A of each.
			Int32 Qty = _capSpec.QtyMax;
			var DAL_CapacitorDataSet = new CapacitorViewDataTable();
			var DAL_CapacitorDataSetTableAdapter = new CapacitorViewTableAdapter();
			// An infinite maximum ESR becomes 1 ohm, and zero becomes 0.001 ohm, so the query gets
			// a finite, nonzero bound. These values and the negative-minimum clamp below are
			// written back into _capSpec.
			if (double.IsInfinity(_capSpec.ResistanceMax))
			{ _capSpec.ResistanceMax = 1; }
			else if (_capSpec.ResistanceMax == 0)
			{ _capSpec.ResistanceMax = 0.001; }

			if (_capSpec.ResistanceMin < 0)
			{ _capSpec.ResistanceMin = 0; }

			// The first try uses the smallest standard value not below ValueMin, clamped to
			// ValueMax.
			ChosenCapValue = DesignCalculations.FindStandardValueCapacitor(_capSpec.ValueMin, StandardValueOptions.FindLargerOrEqual);
			if (ChosenCapValue > _capSpec.ValueMax)
			{ ChosenCapValue = _capSpec.ValueMax; }

			Boolean stopBecauseOfValueMax = false;

			// After each empty result, the value moves to the next larger standard value. Once it
			// would pass ValueMax, it is clamped to ValueMax and that query is the last one.
			for (int i = 0; i < 4; i++) // iterate max of 4 times until we find caps
			{
				if (ChosenCapValue > _capSpec.ValueMax)
				{
					ChosenCapValue = _capSpec.ValueMax;
					stopBecauseOfValueMax = true;
				}

				// The query receives ChosenCapValue and ValueMin as its value bounds, the chosen
				// voltage, the per-part current and the clamped ESR bounds.
				DAL_CapacitorDataSet = DAL_CapacitorDataSetTableAdapter.GetDataBySelectCapacitorOutput((Decimal)ChosenCapValue, (Decimal)_capSpec.ValueMin, targetType, (Decimal)ChosenCapVoltage, (Decimal)(_capSpec.CurrentRmsMax / Qty), (Decimal)_capSpec.ResistanceMin, 
																										(Decimal)_capSpec.ResistanceMax, 
																										null, 
																										heightMax, 
																										null);
		
				if (DAL_CapacitorDataSet.Rows.Count != 0 || stopBecauseOfValueMax)
				{ break; }

				ChosenCapValue = DesignCalculations.FindStandardValueCapacitor(ChosenCapValue, StandardValueOptions.FindLarger);
			}

			// If every try came back empty, only a not-found message listing the requirements is
			// returned, and tempCap stays null.
			if (DAL_CapacitorDataSet.Rows.Count == 0)
			{
				returnValue.AddToUserMessage(OutputCapSelectionUtilities.GetCapacitorSelectionNotFoundMessage(_capSpec.ValueMin, ChosenCapVoltage, _capSpec.CurrentRmsMax/Qty, Qty, _capSpec.ResistanceMax, _capSpec.ResistanceMin, _capSpec.TargetType));
			}
			else
			{
				returnValue.AddToUserMessage(String.Format("{0} Capacitors found in the database.", DAL_CapacitorDataSet.Rows.Count));

				foreach (CapacitorViewRow row in DAL_CapacitorDataSet)
				{
          returnValue.AddToUserMessage(String.Format("{0}, value = {1}, ESR = {2}",
                                                     row.ElementPartNumber,
                                                     Formatter.ConvertToUserFriendlyValue(row.ElementValue.ToString(System.Globalization.CultureInfo.InvariantCulture), ElectricalUnitTypes.Farads),
                                                     Formatter.ConvertToUserFriendlyValue(row.CapacitorMaxESR.ToString(System.Globalization.CultureInfo.InvariantCulture), ElementTypes.VirtualResistor)));
				}
				Guid? capacitorID;
				// Size priority sorts by package area, then ESR. Efficiency and any other priority
				// sort by ESR, then area. Part number is the last key, so ties resolve the same
				// way each run.
				if (_designInput.DesignPriority == DesignPriorities.Size)
				{
					DAL_CapacitorDataSet.DefaultView.Sort =
						DAL_CapacitorDataSet.PackageAreaColumn.ColumnName + "," +
						DAL_CapacitorDataSet.CapacitorMaxESRColumn.ColumnName + "," +
						DAL_CapacitorDataSet.ElementPartNumberColumn.ColumnName;
				}
				else if (_designInput.DesignPriority == DesignPriorities.Efficiency)
				{
					DAL_CapacitorDataSet.DefaultView.Sort = DAL_CapacitorDataSet.CapacitorMaxESRColumn.ColumnName + "," +
						DAL_CapacitorDataSet.PackageAreaColumn.ColumnName + "," +
						DAL_CapacitorDataSet.ElementPartNumberColumn.ColumnName;
				}
				else
				{
					DAL_CapacitorDataSet.DefaultView.Sort =
						DAL_CapacitorDataSet.CapacitorMaxESRColumn.ColumnName + "," +
						DAL_CapacitorDataSet.PackageAreaColumn.ColumnName + "," +
						DAL_CapacitorDataSet.ElementPartNumberColumn.ColumnName;
				}

				// The top row of the sorted view is chosen. Its GUID loads the full part, and
				// Quantity records how many parts the current was split across.
				capacitorID = (System.Guid)DAL_CapacitorDataSet.DefaultView[0][DAL_CapacitorDataSet.GUIDColumn.ColumnName];
				tempCap = new Capacitor();
				tempCap.PopulateFromElementID((System.Guid)capacitorID);
				tempCap.Quantity = Qty;
				returnValue.Success = true;
				returnValue.AddToUserMessage(tempCap.PartNumber + " selected.");
			}

			return returnValue;			
		}
	}
}
