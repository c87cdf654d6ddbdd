/*
 * Turns design IDs into live design objects and passes each request on to them. A request first
 * resolves the design's controller type, which is cached under "DesignContType" plus the ID. It
 * then builds the matching design subclass through one large switch, fills it from the database
 * and keeps it in the ASP.NET application cache under "DesignObject" plus the ID, with a 20-minute
 * sliding expiration. Every caller gets that same cached instance. So part-change validation and
 * what-if analysis remove the entry after using it, and compensation updates remove it before
 * loading, which makes the next load rebuild from saved data.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing.Imaging;
using System.Web.UI.WebControls;
using System.Windows.Media;
using System.Windows;
using SwitcherPro.BusinessLayer.SwiftParts;
using SwitcherPro.BusinessLayer.TPS40KParts;
using SwitcherPro.BusinessLayer.LoPwrDCParts;
using SwitcherPro2008.BusinessLayer.TPS40KParts;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.TPS56KParts;
using SwitcherPro2008.DataSets;

using Jalrobex.DesignReport;
using JalroBex.ProTools.PartsLibrary;

namespace SwitcherPro.BusinessLayer.Design
{
	/// <summary>
	/// Has no fields of its own. All design state lives in the cached design objects, so separate
	/// DesignEngine instances reach the same designs through the application cache.
	/// </summary>
	public class DesignEngine
	{
		#region Designer
		public DesignEngine()
		{
		}

		/// <summary>
		/// Answers through a static method on Design, so no design object is built or cached for
		/// this check.
		/// </summary>
		public bool isDesignEVM(int DesignID)
		{
			return Design.isDesignEVM(DesignID);
		}

		/// <summary>
		/// Reads the folder row by ID and reports whether its FolderTypeID equals the EVM object
		/// type; an unknown folder ID gives false. CreateNewDesign and ReDesignWithNewInput call it
		/// to decide whether the target folder must be swapped for the user's home folder.
		/// </summary>
		public bool isFolderEVM(int FolderID)
		{
			SwitcherPro2008.DataSets.FolderDataSetTableAdapters.FoldersTableAdapter FoldersTableAdapter = new SwitcherPro2008.DataSets.FolderDataSetTableAdapters.FoldersTableAdapter();
			SwitcherPro2008.DataSets.Core.FolderDataSet.FoldersDataTable FoldersDataTable = FoldersTableAdapter.GetDataByID(FolderID);

			// Only the first row is looked at; an empty result means no folder has this ID.
			if (FoldersDataTable.Rows.Count > 0)
			{
				SwitcherPro2008.DataSets.Core.FolderDataSet.FoldersRow FolderRow = FoldersDataTable[0];

				return (FolderRow.FolderTypeID == (int)DesignManagerObjectTypes.EVM);
			}
			return false;
		}

		/// <summary>
		/// Finds the user's MyDesignsRoot folder among the folders returned for that user and
		/// returns its ID. When the user has no folders, or none of that type, the result is -1,
		/// and the callers store that value in their ref FolderID.
		/// </summary>
		public int GetUsersHomeFolder(Guid UserID)
		{
			SwitcherPro2008.DataSets.FolderDataSetTableAdapters.FoldersTableAdapter FoldersTableAdapter = new SwitcherPro2008.DataSets.FolderDataSetTableAdapters.FoldersTableAdapter();
			// The first argument is passed as null, so only the user ID narrows the query.
			SwitcherPro2008.DataSets.Core.FolderDataSet.FoldersDataTable FoldersDataTable = FoldersTableAdapter.GetData(null, UserID);
			int location = 0;
			if (FoldersDataTable.Rows.Count > 0)
			{
				// Rows are scanned in the order the adapter returns them, and the first
				// MyDesignsRoot row wins.
				foreach (DataRow nextRow in FoldersDataTable.Rows)
				{
					// The type ID is read through its string form and parsed as a byte with the
					// invariant culture. A stored value outside 0-255 throws OverflowException
					// rather than being skipped.
					DesignManagerObjectTypes typeOfObject = (DesignManagerObjectTypes)byte.Parse(nextRow["FolderTypeID"].ToString(), CultureInfo.InvariantCulture);
					if (typeOfObject == DesignManagerObjectTypes.MyDesignsRoot)
					{
						location = int.Parse(nextRow["ID"].ToString(), CultureInfo.InvariantCulture);
						return location;
					}
				}
                return -1;
			}
            return -1;
		}

		/// <summary>
		/// Returns the enumerated type matching the find text.
		/// Type must be the type of enumeration wanted.
		/// </summary>
		/// <param name="TypeOfEnumeration"></param>
		/// <param name="Value"></param>
		/// <returns></returns>
		public static Object StringToEnum(Type TypeOfEnumeration, string Value)
		{
			// Foreach field type returned by typeof(enumeration_type)
			foreach (System.Reflection.FieldInfo fi in TypeOfEnumeration.GetFields())
			{
				// If the field name matches the input
				if (fi.Name == Value)
				{
					// The comparison above is an ordinal, case-sensitive string match, so the
					// input must match the member name exactly. For an enum member the field is
					// static, so GetValue(null) returns the member boxed as the enum type, and
					// callers cast it back.
					return fi.GetValue(null);
				}
			}
			// No match gives null; GetControllerTypeByControllerID turns that into
			// UnsupportedDevice.
			return null;
		}

		/// <summary>
		/// Creates a new design for the chosen controller and designs it. The controller type comes
		/// from the controller's part number, the operation mode from the phase and output counts,
		/// and the subclass from BuildDesignObjectByControllerType; the subclass then does the
		/// actual work in DesignWithInput. FolderID is ref because an EVM folder is swapped for the
		/// user's home folder, so the caller sees the folder actually used. DesignSpec and
		/// DesignPref are passed on by ref to DesignWithInput.
		/// </summary>
		public DesignOutput CreateNewDesign(string NewDesignName, Guid ControllerGUID, ref int FolderID, Guid UserID, ref DesignInputNullable DesignSpec,ref DesignPreference DesignPref)
		{
            Design Design;
			// An unsupported controller gets this result back as it is, carrying -1 and the user
			// message added below.
			DesignOutput RetVal = new DesignOutput(-1);
			OperationResult DesignResult;

			ControllerTypes ControllerType = GetControllerTypeByControllerID(ControllerGUID);
			DesignOperationMode mode = DesignOperationMode.Normal;
			// Mode rule: more than one phase with a single output is MultiPhase, one phase with
			// several outputs is MultiVout, and anything else is Normal. For example, 2 phases and
			// 1 output give MultiPhase, 1 phase and 3 outputs give MultiVout, and 2 phases with 2
			// outputs stay Normal. SetDesignModeByDesignId applies the same rule to the stored
			// inputs on reload, so the two must stay in step or a reloaded design could be rebuilt
			// as a different class.
			if (Convert.ToInt32(DesignSpec.NumberOfPhases) > 1 && Convert.ToInt32(DesignSpec.NumberOfOutputs) == 1)
			{
				mode = DesignOperationMode.MultiPhase;
			}
			else if (Convert.ToInt32(DesignSpec.NumberOfPhases) == 1 && Convert.ToInt32(DesignSpec.NumberOfOutputs) > 1)
			{
				mode = DesignOperationMode.MultiVout;
			}
			// The mode changes the chosen class for only one controller type; every other case in
			// the switch ignores it.
			DesignResult = BuildDesignObjectByControllerType(ControllerType, mode, out Design);
			if (!DesignResult.Success)
			{
				RetVal.AddUserMessage("Selected Controller isn't supported by the Designer at this time.");
				return RetVal;
			}
			// The folder is swapped before DesignWithInput runs, so the design is saved in the
			// user's home folder and never in the EVM folder.
			if (isFolderEVM(FolderID))
			{
				FolderID = GetUsersHomeFolder(UserID);
			}
			// The design's output is merged into RetVal with += rather than assigned, so anything
			// already in RetVal is kept.
			RetVal += Design.DesignWithInput(UserID, FolderID, NewDesignName, ControllerGUID, ref DesignSpec, ref DesignPref);
			return RetVal;
		}

		/// <summary>
		/// Re-runs the design of an existing design with new inputs. The design object comes from
		/// the cache or is rebuilt from its stored data, so its class and operation mode follow the
		/// saved design, not the new DesignSpec. When the load fails, RetVal stays DesignOutput(-1)
		/// and FolderID is left untouched.
		/// </summary>
		public DesignOutput ReDesignWithNewInput(int DesignId, string DesignName, ref int FolderID, Guid UserID, DesignInputNullable DesignSpec,ref DesignPreference DesignPref)
		{
            Design Design;
			DesignOutput RetVal = new DesignOutput(-1);
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(DesignId, out Type, out Design);

			if (OpResult.Success)
			{
				if (isFolderEVM(FolderID))
				{
					FolderID = GetUsersHomeFolder(UserID);
				}
				// Unlike CreateNewDesign, the design's output replaces RetVal instead of being
				// merged into it.
				RetVal = Design.ReDesignWithInput(DesignId, DesignName, UserID, FolderID, DesignSpec,ref DesignPref);
			}
			return RetVal;
		}

		/// <summary>
		/// Resolves a design's controller type and caches the answer under "DesignContType" plus
		/// the ID for 20 minutes of sliding expiration. Only LoadDesignObjectFromDatabase calls it,
		/// and it does so after rejecting IDs at or below zero.
		/// </summary>
		private ControllerTypes GetDesignControllerTypeByDesignID(int DesignID)
		{
			ControllerTypes retVal = ControllerTypes.UnsupportedDevice;

			if (System.Web.HttpRuntime.Cache["DesignContType" + DesignID] != null)
			{
				// The cache holds the boxed enum, so this unboxing cast recovers the exact
				// controller type.
				retVal = (ControllerTypes)System.Web.HttpRuntime.Cache["DesignContType" + DesignID];
			}
			else
			{
				SwitcherPro2008.DataSets.DesignDataSetTableAdapters.DesignsTableAdapter DesignsTableAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.DesignsTableAdapter();
				Guid? ControllerGuid = null;

				// The adapter writes the controller GUID through the ref argument; the GUID stays
				// null when the design has no controller.
				DesignsTableAdapter.SelectDesignControllerIDbyDesignID(DesignID, ref ControllerGuid);

				if (ControllerGuid == null)
				{
					// This outcome is not cached, so a design with no controller is looked up
					// again on every call.
					retVal = ControllerTypes.UnsupportedDevice;
				}
				else
				{
					retVal = GetControllerTypeByControllerID((Guid)ControllerGuid);
					// The key is written with the invariant-culture ID and read with plain
					// concatenation. For the positive IDs that reach here, both forms give the
					// same digits, so later reads find this entry.
					System.Web.HttpRuntime.Cache.Insert("DesignContType" + DesignID.ToString(CultureInfo.InvariantCulture), retVal, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(20));
				}
			}
			return retVal;
		}

		/// <summary>
		/// Maps a controller GUID to the ControllerTypes member whose name equals the controller's
		/// ElementPartNumber with hyphens removed. Every miss collapses to UnsupportedDevice: no
		/// controller row, a null part number, or a name that matches no member. The build switch
		/// then rejects that value. Nothing is cached here; GetDesignControllerTypeByDesignID
		/// caches the result per design.
		/// </summary>
		public static SwitcherPro.BusinessLayer.Enumerations.ControllerTypes GetControllerTypeByControllerID(Guid ControllerGUID)
		{
			SwitcherPro2008.DataSets.ControllerDataSetTableAdapters.ControllerViewTableAdapter ControllerViewTableAdapter = new SwitcherPro2008.DataSets.ControllerDataSetTableAdapters.ControllerViewTableAdapter();
			SwitcherPro2008.DataSets.Core.ControllerDataSet.ControllerViewDataTable ControllerViewDataTable = ControllerViewTableAdapter.GetDataSelectControllersByID(ControllerGUID);

			if (ControllerViewDataTable.Rows.Count > 0)
			{
				if (ControllerViewDataTable[0].IsNull("ElementPartNumber"))
				{
					return ControllerTypes.UnsupportedDevice;
				}
				string value = ControllerViewDataTable[0].ElementPartNumber;
				// Hyphens are stripped because enum member names cannot contain them. For example,
				// a part number "TPS54362-Q1" becomes "TPS54362Q1" and matches that member.
				value = value.Replace("-", "");
				Object type = DesignEngine.StringToEnum(typeof(ControllerTypes), value);
				if (type == null)
				{
					return ControllerTypes.UnsupportedDevice;
				}
				return (ControllerTypes)type;
			}
			return ControllerTypes.UnsupportedDevice;
		}

		/// <summary>
		/// Reports the ElementNotRecommendForNewDesign flag of a design's controller, read fresh
		/// from the database without using the design cache. A design with no controller throws
		/// NotSupportedException. A controller GUID with no view row makes the [0] index throw
		/// instead.
		/// </summary>
		public bool GetControllerNotRecommendedForNewDesignStatusByID(int designID)
		{
			Guid? ControllerGuid = null;
			SwitcherPro2008.DataSets.DesignDataSetTableAdapters.DesignsTableAdapter DesignsTableAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.DesignsTableAdapter();

			DesignsTableAdapter.SelectDesignControllerIDbyDesignID(designID, ref ControllerGuid);

			if (ControllerGuid == null)
			{
				throw new NotSupportedException(DesignMessageResource.ControllerNotSupported);
			}
			else
			{
				SwitcherPro2008.DataSets.ControllerDataSetTableAdapters.ControllerViewTableAdapter ControllerViewTableAdapter = new SwitcherPro2008.DataSets.ControllerDataSetTableAdapters.ControllerViewTableAdapter();
				SwitcherPro2008.DataSets.Core.ControllerDataSet.ControllerViewDataTable ControllerDataTable = ControllerViewTableAdapter.GetDataSelectControllersByID((Guid)ControllerGuid);
				return ControllerDataTable[0].ElementNotRecommendForNewDesign;
			}
		}

		/// <summary>
		/// Loads the design and asks it whether the part at PositionToChange may be replaced by the
		/// element NewElementGUID. A design that cannot be loaded gets a DontAllowChange result
		/// with an error icon rather than an exception.
		/// </summary>
		public ValidationResult ValidatePartChangeRequest(int DesignID, int PositionToChange, Guid NewElementGUID)
		{
			ValidationResult vr;
            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);
			if (!OpResult.Success)
			{
				vr = new ValidationResult(ValidationResult.DialogType.DontAllowChange, "Unable to Validate this Request.", "Error:", ValidationResult.IconType.error);
				return vr;
			}
			vr = Design.ValidatePartChangeRequest(PositionToChange, NewElementGUID);
			// The check puts the candidate and its trial quantities in the loaded design, so the
			// cached object is dropped and the next load reads the design as saved.
			System.Web.HttpRuntime.Cache.Remove("DesignObject" + DesignID);
			return vr;
		}

		/// <summary>
		/// Maps a controller type to a new, empty design subclass. Many enum members share one
		/// class, one case picks its class by deviceMode, and two cases call Init after
		/// construction. Any member without a case, UnsupportedDevice included, falls to default
		/// and gets a null design and a failed result. When the new object names a schematic, the
		/// schematic is loaded here, so the object comes back ready for DesignWithInput or
		/// PopulateFromDatabase.
		/// </summary>
		private OperationResult BuildDesignObjectByControllerType(SwitcherPro.BusinessLayer.Enumerations.ControllerTypes ControllerType, DesignOperationMode deviceMode, out Design _Design)
		{
			bool Success = false;
			_Design = null;

			switch (ControllerType)
			{
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS5450:
					_Design = new DesignTPS5450();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS54550:
					_Design = new DesignTPS54550();
					Success = true;
					break;

				// Grouped labels share one class: each member listed together builds the same
				// design type.
				case ControllerTypes.TPS5430:
				case ControllerTypes.TPS5431:
					_Design = new DesignTPS5430();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS5420:
					_Design = new DesignTPS5420();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS5410:
					_Design = new DesignTPS5410();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS54010:
					_Design = new DesignTPS54010();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS53313:
					_Design = new DesignTPS53313();
					Success = true;
					break;

				case ControllerTypes.TPS53355:
				case ControllerTypes.TPS53353:
					_Design = new DesignTPS53355();
					Success = true;
					break;

				case ControllerTypes.TPS54110:
					_Design = new DesignTPS54110();
					Success = true;
					break;

				case ControllerTypes.TPS54310:
					_Design = new DesignTPS54310();
					Success = true;
					break;

				// Six members build the same class here; the other multi-label cases below work
				// the same way.
				case ControllerTypes.TPS54311:
				case ControllerTypes.TPS54312:
				case ControllerTypes.TPS54313:
				case ControllerTypes.TPS54314:
				case ControllerTypes.TPS54315:
				case ControllerTypes.TPS54316:
					_Design = new DesignTPS54311();
					Success = true;
					break;

				case ControllerTypes.TPS54317:
					_Design = new DesignTPS54317();
					Success = true;
					break;

				case ControllerTypes.TPS54610:
					_Design = new DesignTPS54610();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40222:
					_Design = new DesignTPS40222();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS54810:
					_Design = new DesignTPS54810();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS54910:
					_Design = new DesignTPS54910();
					Success = true;
					break;

				case ControllerTypes.TPS54283:
				case ControllerTypes.TPS54383:
					_Design = new DesignTPS54283();
					Success = true;
					break;

				case ControllerTypes.TPS54286:
				case ControllerTypes.TPS54386:
					_Design = new DesignTPS54286();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40007:
					_Design = new DesignTPS40007();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40009:
					_Design = new DesignTPS40009();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS54917:
					_Design = new DesignTPS54917();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62200:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62201:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62202:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62203:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62204:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62205:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62207:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62208:
					_Design = new DesignTPS6220x();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62230:
					_Design = new DesignTPS62230();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62231:
					_Design = new DesignTPS62231();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62232:
					_Design = new DesignTPS62232();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62233:
					_Design = new DesignTPS62233();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62234:
					_Design = new DesignTPS62234();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62235:
					_Design = new DesignTPS62235();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62236:
					_Design = new DesignTPS62236();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62237:
					_Design = new DesignTPS62237();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62238:
					_Design = new DesignTPS62238();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62239:
					_Design = new DesignTPS62239();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS622310:
					_Design = new DesignTPS622310();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS622311:
					_Design = new DesignTPS622311();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS622312:
					_Design = new DesignTPS622312();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS622313:
					_Design = new DesignTPS622313();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS622314:
					_Design = new DesignTPS622314();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS82671:
					_Design = new DesignTPS82671();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS82675:
					_Design = new DesignTPS82675();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS82676:
					_Design = new DesignTPS82676();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS82690:
					_Design = new DesignTPS82690();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS82695:
					_Design = new DesignTPS82695();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS54350:
					_Design = new DesignTPS54350();
					Success = true;
					break;
				case ControllerTypes.TPS54352:
				case ControllerTypes.TPS54353:
				case ControllerTypes.TPS54354:
				case ControllerTypes.TPS54355:
				case ControllerTypes.TPS54356:
				case ControllerTypes.TPS54357:
					_Design = new DesignTPS5435x();
					Success = true;
					break;
			case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40055:
			case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40056:
			case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40057:
			case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40054:
					_Design = new DesignTPS40055();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62110:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62111:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62112:
					_Design = new DesignTPS6211x();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62240:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62242:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62243:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62260:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62261:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62262:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62263:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62290:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62291:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS62293:
					_Design = new DesignTPS6224x();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40210:
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40211:
					_Design = new DesignTPS40210();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS54331:
					_Design = new DesignTPS54331();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40200:
					_Design = new DesignTPS40200();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40021:
					_Design = new DesignTPS40021();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40190:
					_Design = new DesignTPS40190();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40193:
					_Design = new DesignTPS40193();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40192:
					_Design = new DesignTPS40192();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40042:
					_Design = new DesignTPS40042();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40040:
					_Design = new DesignTPS40040();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40041:
					_Design = new DesignTPS40041();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS54160:
					_Design = new DesignTPS54160();
					Success = true;
					break;

				case ControllerTypes.TPS54140:
				case ControllerTypes.TPS54060:
					_Design = new DesignTPS54140();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS54040:
					_Design = new DesignTPS54040();
					Success = true;
					break;

				case ControllerTypes.TPS54611:
				case ControllerTypes.TPS54612:
				case ControllerTypes.TPS54613:
				case ControllerTypes.TPS54614:
				case ControllerTypes.TPS54615:
				case ControllerTypes.TPS54616:
					_Design = new DesignTPS54611();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS54231:
					_Design = new DesignTPS54231();
					Success = true;
					break;
				
				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS54233:
					_Design = new DesignTPS54233();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40195:
					_Design = new DesignTPS40195();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS40170:
					_Design = new DesignTPS40170();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS54617:
					_Design = new DesignTPS54617();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS61087:
					_Design = new DesignTPS61087();
					Success = true;
					break;

				case SwitcherPro.BusinessLayer.Enumerations.ControllerTypes.TPS61085:
					_Design = new DesignTPS61085();
					Success = true;
					break;

				case ControllerTypes.TPS40077:
					_Design = new DesignTPS40077();
					Success = true;
					break;
				case ControllerTypes.TPS54332:
					_Design = new DesignTPS54332();
					Success = true;
					break;
				case ControllerTypes.TPS54232:
					_Design = new DesignTPS54232();
					Success = true;
					break;

				case ControllerTypes.TPS63000:
				case ControllerTypes.TPS63001:
				case ControllerTypes.TPS63002:
					_Design = new DesignTPS6300x();
					Success = true;
					break;

				case ControllerTypes.TPS63030:
				case ControllerTypes.TPS63031:
					_Design = new DesignTPS6303x();
					Success = true;
					break;
				case ControllerTypes.TPS54362Q1:
					_Design = new DesignTPS54362();
					Success = true;
					break;


				case ControllerTypes.TPS54620:
					_Design = new DesignTPS54620();
					Success = true;
					break;

				case ControllerTypes.TPS54418:
				case ControllerTypes.TPS54218:
				case ControllerTypes.TPS54318:
					_Design = new DesignTPS54418();
					Success = true;
					break;

				case ControllerTypes.TPS61175:
					_Design = new DesignTPS61175();
					Success = true;
					break;
				case ControllerTypes.TPS55386:
					_Design = new DesignTPS55386();
					Success = true;
					break;
				case ControllerTypes.TPS61170:
					_Design = new DesignTPS61170();
					Success = true;
					break;
				case ControllerTypes.TPS55383:
					_Design = new DesignTPS55383();
					Success = true;
					break;
				case ControllerTypes.TPS61220:
					_Design = new DesignTPS61220();
					Success = true;
					break;
				case ControllerTypes.TPS61221:
					_Design = new DesignTPS61221();
					Success = true;
					break;
				case ControllerTypes.TPS61222:
					_Design = new DesignTPS61222();
					Success = true;
					break;
				case ControllerTypes.TPS61240:
					_Design = new DesignTPS61240();
					Success = true;
					break;
				case ControllerTypes.TPS62060:
					_Design = new DesignTPS62060();
					Success = true;
					break;
				case ControllerTypes.TPS62065:
					_Design = new DesignTPS62065();
					Success = true;
					break;
				case ControllerTypes.TPS62067:
					_Design = new DesignTPS62067();
					Success = true;
					break;
				case ControllerTypes.TPS40304:
					_Design = new DesignTPS40304();
					Success = true;
					break;
				case ControllerTypes.TPS40303:
					_Design = new DesignTPS40303();
					Success = true;
					break;
				case ControllerTypes.TPS40305:
					_Design = new DesignTPS40305();
					Success = true;
					break;
				case ControllerTypes.TPS55332Q1:
					_Design = new DesignTPS55332();
					Success = true;
					break;
				case ControllerTypes.TPS40140:					
					// TPS40140 is the only controller whose class depends on the operation mode.
					// MultiPhase gets its own class and every other mode the dual-output one, as
					// its gain-phase calculator does; the mode is stored on the object.
					if (deviceMode == DesignOperationMode.MultiPhase)
					{
						_Design = new DesignTPS40140MultiPhase();
					}
					else
					{
						_Design = new DesignTPS40140DualOutput();
					}
					_Design._DesignMode = deviceMode;
					Success = true;
					break;
				case ControllerTypes.TPS51315:
					_Design = new DesignTPS51315();
					Success = true;
					break;
				case ControllerTypes.TPS54290:
					_Design = new DesignTPS54290();
					Success = true;
					break;
				case ControllerTypes.TPS54291:
					_Design = new DesignTPS54291();
					Success = true;
					break;
				case ControllerTypes.TPS54292:
					_Design = new DesignTPS54292();
					Success = true;
					break;
				case ControllerTypes.TPS63020:
					_Design = new DesignTPS63020();
					Success = true;
					break;
				case ControllerTypes.TPS63060:
					_Design = new DesignTPS63060();
					Success = true;
					break;
				case ControllerTypes.TPS63061:
					_Design = new DesignTPS63061();
					Success = true;
					break;
				case ControllerTypes.TPS54260:
					_Design = new DesignTPS54260();
					Success = true;
					break;
				case ControllerTypes.TPS54240:
					_Design = new DesignTPS54240();
					Success = true;
					break;
				case ControllerTypes.TPS54225:
					_Design = new DesignTPS54225();
					Success = true;
					break;
				case ControllerTypes.TPS54226:
					_Design = new DesignTPS54226();
					Success = true;
					break;
				case ControllerTypes.TPS54325:
					_Design = new DesignTPS54325();
					Success = true;
					break;
				case ControllerTypes.TPS54326:
					_Design = new DesignTPS54326();
					Success = true;
					break;
				case ControllerTypes.TPS84620:
					_Design = new DesignTPS84620();
					Success = true;
					break;

				case ControllerTypes.TPS62120:
					_Design = new DesignTPS62120();
					Success = true;
					break;
				case ControllerTypes.TPS62122:
					_Design = new DesignTPS62122();
					Success = true;
					break;
				case ControllerTypes.TPS62671:
					_Design = new DesignTPS62671();
					Success = true;
					break;
				case ControllerTypes.TPS62674:
					_Design = new DesignTPS62674();
					Success = true;
					break;
				case ControllerTypes.TPS62675:
					_Design = new DesignTPS62675();
					Success = true;
					break;
				case ControllerTypes.TPS54320:					
					Success = true;
					_Design = new DesignTPS54320();
					break;
				case ControllerTypes.TPS54425:
					_Design = new DesignTPS54425();
					Success = true;
					break;
				case ControllerTypes.TPS54426:
					_Design = new DesignTPS54426();
					Success = true;
					break;
				case ControllerTypes.TPS54521:					
					Success = true;
					_Design = new DesignTPS54521();
					break;
				case ControllerTypes.TPS56221:
					_Design = new DesignTPS56221();
					Success = true;
					break;
				case ControllerTypes.TPS56121:
					_Design = new DesignTPS56121();
					Success = true;
					break;
				case ControllerTypes.TPS62360:
					_Design = new DesignTPS62360();
					Success = true;
					break;
				case ControllerTypes.TPS62730:
					_Design = new DesignTPS62730();
					Success = true;
					break;
				case ControllerTypes.TPS62361:
					_Design = new DesignTPS62361();
					Success = true;
					break;
				case ControllerTypes.TPS82677:
					_Design = new DesignTPS82677();
					Success = true;
					break;
				case ControllerTypes.TPS5401:
					_Design = new DesignTPS5401();
					((DesignTPS5401)_Design).Init();
					Success = true;
					break;
				case ControllerTypes.TPS54062:
					_Design = new DesignTPS54062();
					((DesignTPS54062)_Design).Init();
					Success = true;
					break;
				case ControllerTypes.TPS54527:
					_Design = new DesignTPS54527();
					Success = true;
					break;
				case ControllerTypes.TPS54528:
					_Design = new DesignTPS54528();
					Success = true;
					break;
				case ControllerTypes.TPS84410:
					_Design = new DesignTPS84410();
					Success = true;
					break;
				case ControllerTypes.TPS62362:
					_Design = new DesignTPS62362();
					Success = true;
					break;
				case ControllerTypes.TPS54478:
					_Design = new DesignTPS54478();
					Success = true;
					break;

				case ControllerTypes.TPS61260:
					_Design = new DesignTPS61260();
					Success = true;
					break;

				case ControllerTypes.TPS61261:
					_Design = new DesignTPS61261();
					Success = true;
					break;

				case ControllerTypes.TPS40400:
					_Design = new DesignTPS40400();
					Success = true;
					break;

				case ControllerTypes.TPS54227:
					_Design = new DesignTPS54227();
					Success = true;
					break;

				case ControllerTypes.TPS62080:
					_Design = new DesignTPS62080();
					Success = true;
					break;
				case ControllerTypes.TPS62081:
					_Design = new DesignTPS62081();
					Success = true;
					break;
				case ControllerTypes.TPS62082:
					_Design = new DesignTPS62082();
					Success = true;
					break;
				// UnsupportedDevice and every member without a case land here, so callers get a
				// failed result and a null design.
				default:
					_Design = null;
					Success = false;
					break;
			}

			// The schematic is loaded only for a built design with a non-empty SchematicName; a
			// class without one skips this step.
			if (_Design != null && (!string.IsNullOrEmpty(_Design.SchematicName)))
			{
				_Design.LoadSchematicFromDataBase();
			}

			// Success records whether a case matched; the two results differ only in that flag and
			// their message text.
			if (Success)
			{
				return new OperationResult(true, "Build Design");
			}
			else
			{
				return new OperationResult(false, "Controller Not Supported At this Time");
			}
		}
		#endregion

		#region Design Outputs
		/// <summary>
		/// Returns the loop-response curves and stability details for one channel. When the design
		/// cannot be loaded, the caller still gets a one-element curve array and details flagged
		/// unstable, together with a failed result.
		/// </summary>
		public OperationResult GetDesignLoopResponseCurves(int DesignID, int ChannelNum, out LoopResponseCurve[] _Curves, out LoopDetails _Details)
		{
            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);

			if (!OpResult.Success)
			{
				_Curves = new LoopResponseCurve[1];
				_Details = new LoopDetails();
				_Details.isStable = false;
				return new OperationResult(false, "Loop Could not be calculated!");
			}

			// After a successful load the method reports success; the curves and details carry the
			// outcome of the calculation.
			OpResult = Design.GetLoopResponseCurves(Type, ChannelNum, out _Curves, out _Details);
			return new OperationResult(true, "success.");
		}

		/// <summary>
		/// Renders the design's schematic as a bitmap, or returns null when the design cannot be
		/// loaded.
		/// </summary>
		public Bitmap GetDesignSchematicImage(int DesignID)
		{
            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);

			if (!OpResult.Success)
			{
				return null;
			}

			return Design.GetSchematicImage();
		}

        /// <summary>
        /// Builds the schematic drawing for a report within workArea and also hands back the loaded
        /// design, so the report can read other values from the same object. Both the list and
        /// DesignObject are null when the load fails; designMessages goes to the design unchanged.
        /// </summary>
        public List<DrawingVisual> GetDesignSchematicVisualsForReport(int DesignID, out Design DesignObject, 
            Rect workArea, List<SwitcherProSchematicDesignReport.DesignMessage> designMessages)
        {
            Design Design;
            OperationResult OpResult;
            ControllerTypes Type;

            OpResult = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);

            if (!OpResult.Success)
            {
                DesignObject = null;
                return null;
            }

            DesignObject = Design;

            return Design.GetSchematicVisualsForReport(workArea, designMessages);
        }

        /// <summary>
        /// Expects an ID whose design loads, because the returned design is used without checking
        /// the load result.
        /// </summary>
        public List<ImageButton> GetDesignSchematicButtons(int DesignID)
		{
            Design Design;
			ControllerTypes Type;
			LoadDesignObjectFromDatabase(DesignID, out Type, out Design);

			return Design.GetSchematicButtons();
		}

		/// <summary>
		/// The one path by which every public method obtains a design. IDs at or below zero fail at
		/// once. Otherwise the controller type is resolved first, then the cache is tried, and only
		/// on a miss is the design rebuilt and populated from the database. The cached value is
		/// either the design itself, shared by all later callers, or the failure message of a
		/// populate that did not work. A build failure caches nothing and returns a null design.
		/// </summary>
		public OperationResult LoadDesignObjectFromDatabase(int DesignID, out ControllerTypes Type, out Design DesignObject)
		{
			DesignObject = null;

			if (DesignID <= 0)
			{
				Type = ControllerTypes.UnsupportedDevice;
				DesignObject = null;
				// No lookup is attempted for these IDs; Type gets UnsupportedDevice so the out
				// value is defined on this path too.
				return new OperationResult(false, "Design Id = 0 does not exist");
			}

			// Type is resolved before the cache check, so callers get the controller type even
			// when the design comes from the cache or the cached entry is a failure message.
			Type = GetDesignControllerTypeByDesignID(DesignID);

			if (System.Web.HttpRuntime.Cache["DesignObject" + DesignID] != null)
			{
				object Obj;
				Obj = System.Web.HttpRuntime.Cache["DesignObject" + DesignID.ToString(CultureInfo.InvariantCulture)];
				// A string in this slot is the message a failed populate left behind; the ID keeps
				// failing with that message until the entry expires.
				if (Obj is String)
				{
					return new OperationResult(false, "No design in Cache!" + Obj.ToString());
				}
				else
				{
					// The cached instance itself is returned, not a copy. Any change a caller
					// makes to it is seen by later loads until the entry is removed or expires.
					DesignObject = (Design)Obj;
					return new OperationResult(true, "loaded from cache!");
				}
			}

			// The mode comes from the stored inputs, so the rebuilt object gets the same class
			// CreateNewDesign chose for those counts.
			DesignOperationMode mode = SetDesignModeByDesignId(DesignID);
			// An unsupported controller ends here with the build's failure message and nothing
			// cached, so every later call tries the build again.
			OperationResult OpResult = BuildDesignObjectByControllerType(Type, mode, out DesignObject);
            if (OpResult.Success)
            {
                OpResult = DesignObject.PopulateFromDatabase(DesignID);
                if (OpResult.Success)
                {
                    // Twenty minutes of sliding expiration: each access within that window keeps
                    // the object alive for another twenty minutes.
                    System.Web.HttpRuntime.Cache.Insert("DesignObject" + DesignID.ToString(CultureInfo.InvariantCulture), DesignObject, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(20));
                }
                else
                {
                    // A design whose population failed caches its message, but only for one
                    // minute. Later calls within that minute fail with it, and the rebuild is
                    // retried soon after.
                    System.Web.HttpRuntime.Cache.Insert("DesignObject" + DesignID.ToString(CultureInfo.InvariantCulture), OpResult.UserMessage, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(1));
                }
            }
            // The result is whichever came last: the build failure, the populate failure or the
            // populate success.
            return OpResult;
		}
		
		/// <summary>
		/// Derives the operation mode from the design's first stored input row, using the same rule
		/// CreateNewDesign applies to a new spec. A design with no input row makes the [0] index
		/// throw.
		/// </summary>
		DesignOperationMode SetDesignModeByDesignId(int DesignId)
		{
			DesignOperationMode mode = DesignOperationMode.Normal;
			SwitcherPro2008.DataSets.DesignInputDataSet.DesignInputsDataTable designInput = new SwitcherPro2008.DataSets.DesignInputDataSet.DesignInputsDataTable();
			SwitcherPro2008.DataSets.DesignInputDataSetTableAdapters.DesignInputsTableAdapter designInputAdapter = new SwitcherPro2008.DataSets.DesignInputDataSetTableAdapters.DesignInputsTableAdapter();
			designInput = designInputAdapter.GetData(DesignId);
			if (designInput[0].NumberOfPhases > 1 && designInput[0].NumberOfOutputs == 1)
			{
				mode = DesignOperationMode.MultiPhase;
			}
			else if (designInput[0].NumberOfPhases == 1 && designInput[0].NumberOfOutputs > 1)
			{
				mode = DesignOperationMode.MultiVout;
			}
			return mode;
		}


		/// <summary>
		/// Returns the inputs held by the loaded design, or null when it cannot be loaded.
		/// </summary>
		public DesignInputNullable GetDesignSpecFromDesign(int DesignID)
		{
            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);

			if (!OpResult.Success)
			{
				return null;
			}

			return Design.GetDesignInputFromDesign();
		}

		#region NetList Functions
		/// <summary>
		/// Produces the design's netlist text. NetList is set to an empty string before any exit,
		/// so the load-failure and unsupported-device paths both leave it empty. After that point
		/// its content is whatever GetNetList writes.
		/// </summary>
		public OperationResult ExportToNetlist(int DesignID, out string NetList)
		{
			NetList = "";

            Design Design;
			OperationResult Op;
			ControllerTypes Type;

			Op = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);
			if (!Op.Success)
			{
				return Op;
			}

			// Checked after loading because netlist support is a property of the design subclass,
			// not of the ID.
			if (!Design.NetListSupported)
			{
				return new OperationResult(false, "Export to Netlist not yet supported for this device.");
			}

			Op = Design.GetNetList(out NetList);
			if (!Op.Success)
			{
				return Op;
			}

			// On success, GetNetList's own result is replaced by a fixed success message.
			Op = new OperationResult(true, "NetList Export Success");
			return Op;
		}

		/// <summary>
		/// False covers both a design that cannot be loaded and one whose class does not support
		/// netlists.
		/// </summary>
		public bool NetListForDesignSupported(int DesignID)
		{
            Design Design;
			OperationResult Op;
			ControllerTypes Type;

			Op = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);
			if (!Op.Success)
			{
				return false;
			}
			return Design.NetListSupported;
		}
		#endregion

		/// <summary>
		/// Reads the part number from the loaded design object; an unloadable design gives an empty
		/// string.
		/// </summary>
		public string GetControllerPartNumberByDesignID(int DesignID)
		{
            Design Design;
			OperationResult Op;
			ControllerTypes Type;

			Op = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);
			if (!Op.Success)
			{
				return "";
			}

			return Design.ControllerPartNumber;
		}
		//WhatIf
		public OperationResult GetDesignWhatIfAnalysis(int DesignID, WhatIfMode ModeOfOperation, ref WhatIfTestCase TestCase, ref ComponentTable Components,
			ref FrequencyTable Frequencies, ref bool isComponentsLocked, out LoopResponseCurve[] WhatIfCurves, out double ILpp, out double DutyCycle, out double MinLCalculated, out LoopDetails WhatIfDetails, int ChannelNum)
		{
            // Runs one what-if step on a channel, as chosen by ModeOfOperation.
            // GetDataFromRealDesign reads the design's real test case, components, frequencies,
            // outputs and lock state. GetDataBasedOnNewComponents applies edited component values,
            // and GetDataBasedOnNewFrequencies derives components from edited frequencies. Each
            // branch ends by calculating loop curves. Then the crossover row of Frequencies is
            // refreshed and the cached design is dropped, because trial values were written into
            // the shared object.
            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);

			if (!OpResult.Success)
			{
				// On load failure every out value gets a default (zeros, a one-element curve array
				// and unstable details), and the ref arguments are left as passed in.
				WhatIfCurves = new LoopResponseCurve[1];
				ILpp = 0;
				DutyCycle = 0;
				MinLCalculated = 0;
				WhatIfDetails = new LoopDetails();
				WhatIfDetails.isStable = false;
				return new OperationResult(false, "GetDesignWhatIfAnalysis Failed while building design, this controller is not supported.");
			}
			ILpp = 0;
			DutyCycle = 0;
			MinLCalculated = 0;
			if (ModeOfOperation == WhatIfMode.GetDataFromRealDesign)
			{
				// The entry is removed before reading, yet the object already loaded is still used
				// below; the next load rebuilds it from saved data.
				System.Web.HttpRuntime.Cache.Remove("DesignObject" + DesignID);
				//The actual elements and conditions of the design are queried from the design object.

				Design.RetrieveDesignWhatIfTestCase(ChannelNum, ref TestCase);
				Design.RetrieveDesignCompensationComponentsTable(ChannelNum, ref Components);
				Design.RetrieveDesignCompensationFrequenciesTable(ChannelNum, ref Frequencies);

				//Retrieve the Calculated Calculation from the Switching Controller
				Design.RetrieveDesignWhatIfTestCaseOutputs(ChannelNum, out ILpp, out DutyCycle,out MinLCalculated);

				OpResult = Design.GetLoopResponseCurves(Type, ChannelNum, out WhatIfCurves, out WhatIfDetails);
				// Only this branch reports the design's real lock state; the two trial branches
				// below always report unlocked.
				isComponentsLocked = Design.isCompensationLocked(ChannelNum);
			}
			else if (ModeOfOperation == WhatIfMode.GetDataBasedOnNewComponents)
			{
				//The new components and conditions are passed to the design object,
				//which returns how the design would turn out.

				Design.SetDesignWhatIfTestCase(ChannelNum, TestCase);
				Design.SetDesignCompensationComponentsFromComponentTable(ChannelNum, Components);
				//When User Changes a components value, it also changes the frequencies values.So update the frequency Table
				Design.RetrieveDesignCompensationComponentsTable(ChannelNum, ref Components);
				Design.RetrieveDesignCompensationFrequenciesTable(ChannelNum, ref Frequencies);
				//calculate for Result
				Design.WhatIfAnalysisForceUpdateDesignCalculations(ChannelNum);

				//Retrieve the Calculated Calculation from the Switching Controller
				Design.RetrieveDesignWhatIfTestCaseOutputs(ChannelNum, out ILpp, out DutyCycle, out MinLCalculated);

				// The curves are calculated after the forced update, so they reflect the trial
				// components and conditions.
				OpResult = Design.GetLoopResponseCurves(Type, ChannelNum, out WhatIfCurves, out WhatIfDetails);
				isComponentsLocked = false;
			}
			else if (ModeOfOperation == WhatIfMode.GetDataBasedOnNewFrequencies)
			{
				//The new frequencies are used to determine the new components
				//of the what if test case, which the design object then calculates.
				Design.SetDesignWhatIfTestCase(ChannelNum, TestCase);
				// Here the frequencies set the compensation components. The component table,
				// passed by ref, is then brought in line before both tables are read back from the
				// design.
				Design.SetDesignCompensationComponentsFromFrequenciesTable(ChannelNum, Frequencies);
				Design.SetDesignCompensationComponentsNamesFromComponentTable(ref Components);
                //Get the changes in the main frequency tabel also
                Design.RetrieveDesignCompensationComponentsTable(ChannelNum, ref Components);
                Design.RetrieveDesignCompensationFrequenciesTable(ChannelNum, ref Frequencies);
                //calculate for Result
                Design.WhatIfAnalysisForceUpdateDesignCalculations(ChannelNum);

				//Retrieve the Calculated Calculation from the Switching Controller
				Design.RetrieveDesignWhatIfTestCaseOutputs(ChannelNum, out ILpp, out DutyCycle, out MinLCalculated);

				OpResult = Design.GetLoopResponseCurves(Type, ChannelNum, out WhatIfCurves, out WhatIfDetails);
				isComponentsLocked = false;
			}
			else
			{
				// Any other value, such as a WhatIfMode cast from an out-of-range integer, throws;
				// on this path the cached entry is not removed.
				throw new Exception("Error in GetDesignWhatIfAnalysis - bad mode");
			}
			
			// Only the first row whose FrequencyType is FreqCrossOver (7) gets the calculated
			// crossover. It is rounded with Math.Round's default half-to-even rule, so 10500.5
			// becomes 10500 and 10501.5 becomes 10502. A table without such a row is left as it
			// is.
			for (int i = 0; i < Frequencies.Rows.Count; i++)
			{
				if ((int)Frequencies.Rows[i]["FrequencyType"] == (int)FrequencyTypes.FreqCrossOver)
				{
					Frequencies.Rows[i]["Value"] = Math.Round(WhatIfDetails.CrossOverFreq);
					break;
				}
			}
			//after the results have been calculated remove the design obj from cache to avoid calc when user change values in schematic.
			System.Web.HttpRuntime.Cache.Remove("DesignObject" + DesignID);
			return new OperationResult(true, "What if case successfully calculated.");
		}

		/// <summary>
		/// Writes edited compensation values from the component table into the design. It then
		/// recalculates the feedback divider resistor for the channel's current output voltage.
		/// Each virtual capacitor or resistor is swapped for a virtual part found by value, rating
		/// and tolerance; rows whose socket is empty or holds another element type are skipped. The
		/// first value with no matching part ends the method with a failure, and changes from
		/// earlier rows stay in the cached design object.
		/// </summary>
		public OperationResult SaveChangesToCompensationComponents(int channelNum, int DesignID, ComponentTable Components, bool isComponentsLocked)
		{
			string RefDes;
			int SockedId;
			Capacitor NewCap = null;
			Resistor NewRes = null;
			double DesiredValue;
            Design Design;
			ControllerTypes Type;
			
			// Expects a loadable design ID; the load result is not checked before the design is
			// used.
			LoadDesignObjectFromDatabase(DesignID, out Type, out Design);
			
			for (int i = 0; i < Components.Rows.Count; i++)
			{
				// SocketID and Value are parsed with the invariant culture, so the table must hold
				// them in that format, such as "4700" or "0.5".
				SockedId = int.Parse(Components.Rows[i]["SocketID"].ToString(), CultureInfo.InvariantCulture);
				RefDes = Components.Rows[i]["Name"].ToString();

				Element el = Design.GetComponent(SockedId);
				// A socket with no element is skipped without error.
				if (el != null)
				{
					if (el.ElementType == ElementTypes.VirtualCapacitor)
					{
						DesiredValue = double.Parse(Components.Rows[i]["Value"].ToString(), CultureInfo.InvariantCulture);
						// Capacitor values from the table are scaled by 10^-12 before the search.
						// For example, "4700" is searched as 4.7e-9, the farad value of 4700 pF.
						DesiredValue = DesiredValue / Math.Pow(10, 12);
						// The replacement keeps the old part's voltage rating and tolerance;
						// passing false skips the FindReasonableVoltageRatingForVoltage step.
						_SelectVirtualCapacitor(DesiredValue, ((Capacitor)el).VoltageRating,
							(ToleranceSpecifications)(int)((Capacitor)el).Tolerance,
							out NewCap, false);

						if (NewCap != null)
						{
							// The new part takes its quantity and visibility from the old part,
							// its reference designator from the row, and its lock state from the
							// caller's flag.
							NewCap.Quantity = el.Quantity;

							NewCap.OverrideLock(isComponentsLocked);
							NewCap.RefDes = RefDes;
							NewCap.isVisible = el.isVisible;

							// The new part goes into the same socket; this method passes true as
							// the third argument for every change.
							Design.ChangeComponent(SockedId, (Element)NewCap, true);
						}
						else
						{
							return new OperationResult(false, "New Cap Value "
								+ Formatter.ConvertToUserFriendlyValue(DesiredValue.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Henrys)
								+ " Couldn't be saved to database, no virtual package can handle this value!");
						}
					}
					else if (el.ElementType == ElementTypes.VirtualResistor)
					{
						// Resistor values are used as given, with no scaling, and keep the old
						// part's wattage and tolerance.
						DesiredValue = double.Parse(Components.Rows[i]["Value"].ToString(), CultureInfo.InvariantCulture);
						_SelectVirtualResistor(DesiredValue, ((Resistor)el).WattageRating, ((Resistor)el).Tolerance, out NewRes);
						if (NewRes != null)
						{
							NewRes.Quantity = el.Quantity;

							NewRes.OverrideLock(isComponentsLocked);
							NewRes.RefDes = RefDes;

							NewRes.isVisible = el.isVisible;

							Design.ChangeComponent(SockedId, (Element)NewRes, true);
						}
						else
						{
							return new OperationResult(false, "New Res Value "
								+ Formatter.ConvertToUserFriendlyValue(DesiredValue.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Ohms)
								+ " Couldn't be saved to database, no virtual package identified!");
						}
					}
				}
			}

			//get the resistors back and convert them
			double Vout, Vfb, Vtol;
			// Only the current output voltage from this call is used. The divider resistor is then
			// recalculated for that same voltage, now with the new compensation parts in place.
			Design.GetOutputVoltage(channelNum, out Vout, out Vfb, out Vtol);
			double NewR;
			double PreviousWatts;
			double NewWatts;
			Design.CalculateNewOutputVoltage(channelNum, Vout, out NewR, out PreviousWatts, out NewWatts);

			int Position;
			Design.GetVariableVoltageDividerPositionByChannel(channelNum, out Position);
			// A negative position skips the divider update.
			if (Position >= 0)
			{
				// The element at this position is cast to Resistor, so the divider position must
				// hold a resistor.
				Resistor R = (Resistor)Design.GetComponent(Position);

				// The divider resistor takes the newly calculated wattage but keeps its own
				// tolerance, quantity, lock state, reference designator and visibility.
				_SelectVirtualResistor(NewR, NewWatts, R.Tolerance, out NewRes);
				if (NewRes != null)
				{
					NewRes.Quantity = R.Quantity;

					NewRes.OverrideLock(R.isLocked);
					NewRes.RefDes = R.RefDes;
					NewRes.isVisible = R.isVisible;

					Design.ChangeComponent(Position, NewRes,true);
				}
				else
				{
					return new OperationResult(false, "New Res Value "
						+ Formatter.ConvertToUserFriendlyValue(NewR.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Ohms)
						+ " Couldn't be saved to database, no virtual package identified!");
				}
			}

			return new OperationResult(true, "Saved Components Successfully.");
		}
		#endregion

		#region Efficiency
		/// <summary>
		/// Returns the calculated efficiency curve for a channel. An unloadable design gives a
		/// curve with a single all-zero point instead of null.
		/// </summary>
		public EfficiencyCurve GetDesignEfficiencyCurve(int DesignID, int ChannelNum)
		{
			EfficiencyCurve RetCurve;
            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);

			if (!OpResult.Success)
			{
				RetCurve = new EfficiencyCurve();
				RetCurve.AddGraphData(new EfficiencyGraphData(0, 0, 0));
				return RetCurve;
			}

			RetCurve = Design.GetEfficiencyCurve(ChannelNum);
			return RetCurve;
		}
		#endregion

		#region Analyis
		/// <summary>
		/// Fills AnalysisData from the design for its controller type. A failure returns a result
		/// that starts with a message naming the design ID and then appends the underlying result
		/// with +=, so the caller sees both layers. AnalysisData stays null when loading fails.
		/// </summary>
		public OperationResult GetAnalysisInformation(int DesignID, out DataTable AnalysisData)
		{
			AnalysisData = null;
            Design Design;
			OperationResult GAOpResult;
			ControllerTypes Type;

			GAOpResult = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);

			if (!GAOpResult.Success)
			{
				OperationResult RetOp = new OperationResult(false, "Get Analysis Information Failed for Design ID = " + DesignID + " !");
				RetOp.AddToUserMessage("failed while trying to build design object from Controller Type.");
				RetOp += GAOpResult;
				return RetOp;
			}

			GAOpResult = Design.GetAnalysisInformation(Type, out AnalysisData);

			if (!GAOpResult.Success)
			{
				OperationResult RetOp = new OperationResult(false, "Get Analysis Information Failed for Design ID = " + DesignID + " !");
				RetOp.AddToUserMessage("failed while trying to populate design object from database.");
				RetOp += GAOpResult;
				return RetOp;
			}

			GAOpResult = new OperationResult(true, "GetAnalysisInformation succeeded.");
			return GAOpResult;
		}
		#endregion

		#region POST DESIGN CHANGES
		/// <summary>
		/// Returns -1 when the design cannot be loaded; otherwise returns the design's channel for
		/// that element position.
		/// </summary>
		public int GetChannelNumFromElementPosition(int DesignID, int ElementPosition)
		{
            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);

			if (!OpResult.Success)
			{
				return -1;
			}
			return Design.GetChannelNumFromElementPostion(ElementPosition);
		}

		#region OUTPUT VOLTAGE
		/// <summary>
		/// Reads a channel's output voltage and its two limits; all three stay -1 when the design
		/// cannot be loaded or the read fails before setting them.
		/// </summary>
		public OperationResult OutputVoltageGet(int DesignID, int ChannelNum, out double VoltageOutput, out double VoltageOutputMinLimit, out double VoltageOutputMaxLimit)
		{
			VoltageOutput = -1;
			VoltageOutputMinLimit = -1;
			VoltageOutputMaxLimit = -1;

            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);

			if (!OpResult.Success)
			{
				OperationResult RetOp = new OperationResult(false, "Get OutputVoltage Failed for Design ID = " + DesignID + " !");
				RetOp.AddToUserMessage("failed while trying to build design object from Controller Type.");
				RetOp += OpResult;
				return RetOp;
			}

			OpResult = Design.GetOutputVoltage(ChannelNum, out VoltageOutput, out VoltageOutputMinLimit, out VoltageOutputMaxLimit);

			if (!OpResult.Success)
			{
				OperationResult RetOp = new OperationResult(false, "Get Output Voltage Failed for Design ID = " + DesignID + " !");
				RetOp.AddToUserMessage("failed while trying to retrieve Voltage from Design.");
				RetOp += OpResult;
				return RetOp;
			}

			OpResult = new OperationResult(true, "GetOutputVoltage succeeded.");
			return OpResult;
		}

		/// <summary>
		/// Asks the design what feedback resistor value, achieved output voltage and wattage rating
		/// a desired output voltage leads to. All three outputs stay -1 when loading fails.
		/// </summary>
		public OperationResult OutputVoltageCalculateNew(int DesignID, int ChannelNum,
			double DesiredVoltageOutput, out double CalculatedResistorValue, out double CalculatedOutputVoltage, out double CalculatedWattagRating)
		{
			CalculatedOutputVoltage = -1;
			CalculatedResistorValue = -1;
			CalculatedWattagRating = -1;

            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);

			if (!OpResult.Success)
			{
				OperationResult RetOp = new OperationResult(false, "Get CalculateNewOutputVoltage Failed for Design ID = " + DesignID + " !");
				RetOp.AddToUserMessage("failed while trying to build design object from Controller Type.");
				RetOp += OpResult;
				return RetOp;
			}

			OpResult = Design.CalculateNewOutputVoltage(ChannelNum, DesiredVoltageOutput, out CalculatedResistorValue, out CalculatedOutputVoltage, out CalculatedWattagRating);

			if (!OpResult.Success)
			{
				OperationResult RetOp = new OperationResult(false, "Get Output Voltage Failed for Design ID = " + DesignID + " !");
				RetOp.AddToUserMessage("failed while trying to retrieve Voltage from Design.");
				RetOp += OpResult;
				return RetOp;
			}

			OpResult = new OperationResult(true, "CalculateNewOutputVoltage succeeded.");
			return OpResult;
		}

		/// <summary>
		/// Loads the design and asks it for the channel's variable divider position; it expects a
		/// loadable design ID because the load result is not checked.
		/// </summary>
		private void GetVariableVoltageDividerPositionByChannel(int DesignID, int ChannelNum, out int Position)
		{
            Design Design;
			ControllerTypes Type;

			LoadDesignObjectFromDatabase(DesignID, out Type, out Design);

			Design.GetVariableVoltageDividerPositionByChannel(ChannelNum, out Position);
		}

		#endregion

		/// <summary>
		/// Re-checks compensation after a power-stage part changed. The cached design is dropped
		/// first, so the load below rebuilds from the database and sees the part as saved. Only a
		/// part with an inductor or output-capacitor role leads to UpdateCompensation on that
		/// part's channel. Any other role returns success with nothing changed.
		/// </summary>
		public OperationResult UpdateCompensationSelectionBasedOnNewPowerStage(int DesignID, int Position)
		{
			//first remove the design object from cache.
			System.Web.HttpRuntime.Cache.Remove("DesignObject" + DesignID);

            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);

			if (!OpResult.Success)
			{
				OperationResult RetOp = new OperationResult(false, "Failed in UpdateCompensationSelection.");
				RetOp.AddToUserMessage("while trying to build a Design Object From Controller Type");
				RetOp += OpResult;
				return RetOp;
			}

			//find out what this one element position does:
			ElementRoles Role = Design.GetRoleByPartPosition(Position);
			bool Found = false;

			switch (Role)
			{
				case ElementRoles.Inductor:
				case ElementRoles.CapacitorOutBulk:
				case ElementRoles.CapacitorOutBulkExtra:
				case ElementRoles.CapacitorOutHighFreq:
					Found = true;
					break;
				default:
					Found = false;
					break;
			}

			if (!Found)
			{
				// Success here means no update was needed; only the message separates it from a
				// real update.
				return new OperationResult(true, "no Compensation adjustment needed");
			}

			//Figure out what Channel This Position Refferences
			int ChannelNum = Design.GetChannelNumFromElementPostion(Position);
			// The channel comes from the design's own position mapping, so only that channel's
			// compensation is updated.
			OpResult = Design.UpdateCompensation(ChannelNum);

			if (!OpResult.Success)
			{
				OperationResult RetOp = new OperationResult(false, "Failed in UpdateCompensationSelection.");
				RetOp.AddToUserMessage("while updating the design element xRef table.");
				RetOp += OpResult;
				return RetOp;
			}
			return new OperationResult(true, "Successfully updated Compensation");
		}

		/// <summary>
		/// Passes the snubber settings for a channel to the loaded design: the enable flag and the
		/// names of the new resistor and capacitor. Both load and update failures return a result
		/// that chains this method's message with the underlying one.
		/// </summary>
		public OperationResult UpdateSnubberCircuitRC(int DesignID, int ChannelNum, bool Enabled, string NewResistorName, string NewCapacitorName)
		{
            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);

			if (!OpResult.Success)
			{
				OperationResult RetOp = new OperationResult(false, "Failed in UpdateSnubberCircuit.");
				RetOp.AddToUserMessage("while trying to build a Design Object From Controller Type");
				RetOp += OpResult;
				return RetOp;
			}

			OpResult = Design.UpdateSnubberCircuitRC(ChannelNum, Enabled, NewResistorName, NewCapacitorName);
			if (!OpResult.Success)
			{
				OperationResult RetOp = new OperationResult(false, "Failed in UpdateSnubberCircuit.");
				RetOp.AddToUserMessage("while updating the design element xRef table.");
				RetOp += OpResult;
				return RetOp;
			}

			return new OperationResult(true, "Successfully updated Compensation");
		}

		/// <summary>
		/// Fills StressData from the design for its controller type. StressData stays null when
		/// loading fails, and failures carry both this method's message and the underlying one.
		/// </summary>
		public OperationResult GetStressInformation(int DesignID, out DataTable StressData)
		{
			StressData = null;
            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(DesignID, out Type, out Design);
			if (!OpResult.Success)
			{
				OperationResult RetOp = new OperationResult(false, "Failed in Get Stress Information.");
				RetOp.AddToUserMessage("while trying to build a Design Object From Controller Type");
				RetOp += OpResult;
				return RetOp;
			}
			OpResult = Design.GetStressInformation(Type, out StressData);
			if (!OpResult.Success)
			{
				OperationResult RetOp = new OperationResult(false, "Failed in Get Stress Information.");
				RetOp.AddToUserMessage("while trying to calculate Stress info.");
				RetOp += OpResult;
				return RetOp;
			}
			return new OperationResult(true, "Get Strees Information Succeeded.");
		}
		
		#region Selection Functions
		/// <summary>
		/// Finds a virtual capacitor in the database by value, voltage rating and tolerance, and
		/// returns it as a new element with quantity 1. Negative or infinite inputs fail without a
		/// query, and a tolerance at or below zero defaults to twenty percent. With
		/// lookForHigherVoltageRating, the requested rating is first passed through
		/// Capacitor.FindReasonableVoltageRatingForVoltage. The first row of the query's default
		/// view is taken, so the query's order decides which part wins.
		/// </summary>
		public static OperationResult _SelectVirtualCapacitor(double DesiredCapValue, double DesiredCapVoltRating, ToleranceSpecifications DesiredTolerance, out Capacitor ReturnCap, bool lookForHigherVoltageRating)
		{
			if (DesiredCapValue < 0 || DesiredCapVoltRating < 0)
			{
				ReturnCap = null;
				return new OperationResult(false, "SelectVirtualCapacitor Failed due invalid inputs");
			}
			if (Double.IsInfinity(DesiredCapValue))
			{
				ReturnCap = null;
				return new OperationResult(false, "SelectVirtualCapacitor Failed due invalid inputs");
			}

			if (DesiredCapVoltRating < 0)
			{
				ReturnCap = null;
				return new OperationResult(false, "SelectVirtualCapacitor Failed due to negative voltage rating.");
			}

			if (DesiredTolerance <= 0)
			{
				DesiredTolerance = ToleranceSpecifications.TwentyPercent;
			}

			SwitcherPro2008.DataSets.Core.CapacitorDataSet.CapacitorViewDataTable CapView = new SwitcherPro2008.DataSets.Core.CapacitorDataSet.CapacitorViewDataTable();
			SwitcherPro2008.DataSets.CapacitorDataSetTableAdapters.CapacitorViewTableAdapter CapAdapter = new SwitcherPro2008.DataSets.CapacitorDataSetTableAdapters.CapacitorViewTableAdapter();

			if (lookForHigherVoltageRating)
			{
				DesiredCapVoltRating = Capacitor.FindReasonableVoltageRatingForVoltage(DesiredCapVoltRating);
			}

			// The doubles are cast to decimal for the query; such a cast throws OverflowException
			// for NaN or for magnitudes beyond decimal's range.
			CapView = CapAdapter.GetDataBySelectCapacitorVirtualByValueAndVoltageAndTolerance((decimal)DesiredCapValue, (decimal)DesiredCapVoltRating, (int)DesiredTolerance);

			if (CapView.Rows.Count < 1)
			{
				ReturnCap = null;
				return new OperationResult(false, "SelectVirtualCapacitor Failed, Couldn't find a Cap in the Database.");
			}

			// The element is created as VirtualCapacitor and filled from the GUID of the chosen
			// row; if the fill fails, the method returns null with a failure.
			ReturnCap = new Capacitor(ElementTypes.VirtualCapacitor);
			bool result = ReturnCap.PopulateFromElementID((Guid)CapView.DefaultView[0][CapView.GUIDColumn.ColumnName]);

			if (result == false)
			{
				ReturnCap = null;
				return new OperationResult(false, "SelectVirtualCapacitor Failed, Couldn't Populate Capacitor From Database.");
			}

			// Quantity 1 is a starting value; SaveChangesToCompensationComponents overwrites it
			// with the replaced part's quantity.
			ReturnCap.Quantity = 1;
			return new OperationResult(true, "SelectVirtualCapacitor Succeeded.");
		}

		/// <summary>
		/// Follows the same pattern for resistors. A negative value or wattage fails, and a value
		/// above 1,000,000,000 fails, which also catches positive infinity; exactly 1e9 is still
		/// accepted. A tolerance at or below zero defaults to one percent. The first returned row
		/// becomes a new Resistor with quantity 1.
		/// </summary>
		public static OperationResult _SelectVirtualResistor(double DesiredResValue, double DesiredResWattRating, ToleranceSpecifications DesiredTolerance, out Resistor ReturnRes)
		{
			if (DesiredResValue < 0)
			{
				ReturnRes = null;
				return new OperationResult(false, "SelectVirtualResistor Failed due invalid inputs");
			}

			if (DesiredResValue > 1000000000)
			{
				ReturnRes = null;
				return new OperationResult(false, "SelectVirtualResistor Failed due a large value of resistor.");
			}

			if (DesiredResWattRating < 0)
			{
				ReturnRes = null;
				return new OperationResult(false, "SelectVirtualResistor Failed due to negative wattage rating.");
			}

			if (DesiredTolerance <= 0)
			{
				DesiredTolerance = ToleranceSpecifications.OnePercent;
			}

			SwitcherPro2008.DataSets.Core.ResistorDataSet.ResistorViewDataTable ResView = new SwitcherPro2008.DataSets.Core.ResistorDataSet.ResistorViewDataTable();
			SwitcherPro2008.DataSets.ResistorDataSetTableAdapters.ResistorViewTableAdapter ResAdapter = new SwitcherPro2008.DataSets.ResistorDataSetTableAdapters.ResistorViewTableAdapter();

			ResView = ResAdapter.GetDataByValueAndWattsAndTolerance((decimal)DesiredResValue, (decimal)DesiredResWattRating, (int)DesiredTolerance);

			if (ResView.Rows.Count < 1)
			{
				ReturnRes = null;
				return new OperationResult(false, "SelectVirtualResistor Failed, Couldn't find a Res in the Database.");
			}

			ReturnRes = new Resistor();
			bool result = ReturnRes.PopulateFromElementID(ResView[0].GUID);

			if (result == false)
			{
				ReturnRes = null;
				return new OperationResult(false, "SelectVirtualResistor Failed, Couldn't Populate Resistor From Database.");
			}

			ReturnRes.Quantity = 1;
			return new OperationResult(true, "SelectVirtualResistor Succeeded.");
		}
		#endregion

		/// <summary>
		/// Recomputes the current-limit resistor for the channel that owns the part at position.
		/// The work is done on the cached design, so the result stays in the shared object for
		/// later loads.
		/// </summary>
		public OperationResult UpdateCurrentLimitResistorSocket(int designId, int position)
		{
			Design design = new Design();
			ControllerTypes Type;
			OperationResult Op = LoadDesignObjectFromDatabase(designId, out Type, out design);

			if (!Op.Success)
			{
				OperationResult RetOp = new OperationResult(false, "Failed when Updating Current Limit Resistor Calculations.");
				RetOp.AddToUserMessage("while trying to build a Design Object From Controller Type");
				RetOp += Op;
				return RetOp;
			}

			int channelNum = design.GetChannelNumFromElementPostion(position);
			Op = design.UpdateCurrentLimitResistor(channelNum);

			if (!Op.Success)
			{
				OperationResult RetOp = new OperationResult(false, "when Updating Current Limit Resistor Calculations.");
				RetOp.AddToUserMessage("while updating the design element xRef table.");
				RetOp += Op;
				return RetOp;
			}

			return new OperationResult(true, "Successfully updated Current Limit Resistor");
		}

		/// <summary>
		/// Runs the design's follow-up updates for the channel of the part at position after a
		/// design change. The updates are made on the cached instance that later loads also get.
		/// </summary>
		public OperationResult UpdateOtherComponents(int designId, int position)
		{
			Design design = new Design();
			ControllerTypes Type;
			OperationResult Op = LoadDesignObjectFromDatabase(designId, out Type, out design);

			if (!Op.Success)
			{
				OperationResult RetOp = new OperationResult(false, "Failed when Updating other compoents.");
				RetOp.AddToUserMessage("while trying to build a Design Object From Controller Type");
				RetOp += Op;
				return RetOp;
			}

			int channelNum = design.GetChannelNumFromElementPostion(position);
			Op = design.UpdateOtherComponentsAfterDesignChange(channelNum);

			if (!Op.Success)
			{
				OperationResult RetOp = new OperationResult(false, "when Updating other components.");
				RetOp.AddToUserMessage("while updating the design element xRef table.");
				RetOp += Op;
				return RetOp;
			}

			return new OperationResult(true, "Successfully updated other components.");
		}

		/// <summary>
		/// check if controller supports the loop calculations.
		/// </summary>
		/// <param name="designId">design Id to check</param>
		/// <returns>bool</returns>
		public bool SkipLoopCalculations(int designId)
		{
			Design design = new Design();

			ControllerTypes Type;
			OperationResult Op = LoadDesignObjectFromDatabase(designId, out Type, out design);

			// A design that cannot be loaded (bad ID, unsupported controller or a cached failure
			// message) leaves design null, and loop calculations are then skipped.
			if (design != null)
			{
				return design.SkipLoopCalculations();
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// default clone operation get free socket
		/// </summary>
		/// <param name="designId">design Id to use.jic</param>
		/// <param name="position">position of part to use</param>
		/// <returns>AvailableSockets</returns>
		public virtual IList<int> GetAvailableCloneSocketsByPosition(int designId, int position)
		{
			// Expects a loadable design ID; the load result is not checked before the design is
			// asked for free clone sockets for the part at position.
			Design design = new Design();

			ControllerTypes Type;
			OperationResult Op = LoadDesignObjectFromDatabase(designId, out Type, out design);
			return design.GetAvailableCloneSocketsByPosition(position);
		}

		#region Function to get Values from Virtual Bench

		/// <summary>
		/// Returns the design's measured efficiency data for a channel, or null when the design
		/// cannot be loaded.
		/// </summary>
		public JalroBex.ProTools.Elements.BoardMeasurementsDataSet GetMeasuredEfficiencyCurve(int designID, int ChannelNum)
		{
			EfficiencyCurve RetCurve;
            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(designID, out Type, out Design);

			if (!OpResult.Success)
			{
				RetCurve = new EfficiencyCurve();
				RetCurve.AddGraphData(new EfficiencyGraphData(0, 0, 0));
				return null;
			}

			return Design.GetEfficiencyCurveMeasured(ChannelNum);
		}

		/// <summary>
		/// False when the design cannot be loaded; otherwise the design's own answer.
		/// </summary>
		public bool IsEfficiencyCalculated(int designID)
		{
			EfficiencyCurve RetCurve;
            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(designID, out Type, out Design);

			if (!OpResult.Success)
			{
				RetCurve = new EfficiencyCurve();
				RetCurve.AddGraphData(new EfficiencyGraphData(0, 0, 0));
				return false;
			}

			return Design.IsEfficiencyCalculated();
		}

		/// <summary>
		/// Tells whether measured loop data should be shown; false when the design cannot be
		/// loaded.
		/// </summary>
		public bool DisplayLoopMeasuredData(int designID)
		{
			EfficiencyCurve RetCurve;
            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(designID, out Type, out Design);

			if (!OpResult.Success)
			{
				RetCurve = new EfficiencyCurve();
				RetCurve.AddGraphData(new EfficiencyGraphData(0, 0, 0));
				return false;
			}

			return Design.DisplayLoopMeasuredData();
		}

		/// <summary>
		/// Returns measured loop data for a channel, along with its crossover frequency, gain
		/// margin and phase margin. The three values are zeroed first, so they stay 0 when loading
		/// fails and null is returned.
		/// </summary>
		public JalroBex.ProTools.Elements.BoardMeasurementsDataSet GetMeasuredLoopCurve(int designIdSelected, int channelNum, out double frequencyCrossover, out double gainMargin, out double phaseMargin)
		{
			frequencyCrossover = 0.0;
			gainMargin = 0.0;
			phaseMargin = 0.0;
            Design Design;
			OperationResult OpResult;
			ControllerTypes Type;

			OpResult = LoadDesignObjectFromDatabase(designIdSelected, out Type, out Design);

			if (!OpResult.Success)
			{
				return null;
			}

			return Design.GetLoopCurveMeasured(channelNum, out frequencyCrossover, out gainMargin, out phaseMargin);
		}


		#endregion
		#endregion

		#region WhatIf Defintion

		/// <summary>
		/// Selects the branch of GetDesignWhatIfAnalysis. The values are explicit, so a mode passed
		/// as an integer maps to the same branch, and any other integer throws there.
		/// </summary>
		public enum WhatIfMode
		{
			GetDataFromRealDesign = 0,
			GetDataBasedOnNewComponents = 1,
			GetDataBasedOnNewFrequencies = 2,
		}

		/// <summary>
		/// Numbered condition kinds; WhatIfTestCase below keys its conditions by name strings
		/// instead.
		/// </summary>
		public enum ConditionTypes
		{
			IndValue = 0,
			IndDCR = 1,
			CapValue = 2,
			CapESR = 3,
			CapQty = 4,
			Vin = 5,
			Load = 6,
			UpperFetRdson = 7,
			UpperFetQty = 8,
			SwitchingFreq = 9,
		}

		/// <summary>
		/// Kinds of compensation frequency, stored as integers in FrequencyTable's FrequencyType
		/// column; GetDesignWhatIfAnalysis finds the crossover row by FreqCrossOver. NotDefined is
		/// -1, outside the 0-7 range of the others.
		/// </summary>
		public enum FrequencyTypes
		{
			EAPoleAtFo = 0,
			FirstZero = 1,
			SecondZero = 2,
			FirstPole = 3,
			SecondPole = 4,
			FreqIntCrossOver = 5,
			FreqDominantPole = 6,
			FreqCrossOver = 7,
			NotDefined = -1,
		}

		/// <summary>
		/// A DataTable of editable compensation parts with four non-null columns: integer SocketID,
		/// and string Name, Value and Units. SocketID and Units are read-only, so once a row is in
		/// the table only Name and Value can change; writing the others throws ReadOnlyException.
		/// Value is text, and SaveChangesToCompensationComponents parses it with the invariant
		/// culture.
		/// </summary>
		[Serializable()]
		public class ComponentTable : DataTable
		{
			public ComponentTable()
			{
				DataColumn NewColumn = new DataColumn();
				NewColumn.DataType = System.Type.GetType("System.Int32");
				NewColumn.AllowDBNull = false;
				NewColumn.Caption = "SocketID";
				NewColumn.ColumnName = "SocketID";
				NewColumn.ReadOnly = true;
				this.Columns.Add(NewColumn);
				NewColumn = new DataColumn();
				NewColumn.DataType = System.Type.GetType("System.String");
				NewColumn.AllowDBNull = false;
				NewColumn.Caption = "Name";
				NewColumn.ColumnName = "Name";
				NewColumn.ReadOnly = false;
				this.Columns.Add(NewColumn);
				NewColumn = new DataColumn();
				NewColumn.DataType = System.Type.GetType("System.String");
				NewColumn.AllowDBNull = false;
				NewColumn.Caption = "Value";
				NewColumn.ColumnName = "Value";
				NewColumn.ReadOnly = false;
				this.Columns.Add(NewColumn);
				NewColumn = new DataColumn();
				NewColumn.DataType = System.Type.GetType("System.String");
				NewColumn.AllowDBNull = false;
				NewColumn.Caption = "Units";
				NewColumn.ColumnName = "Units";
				NewColumn.ReadOnly = true;
				this.Columns.Add(NewColumn);
			}
		}

		/// <summary>
		/// The frequency counterpart of ComponentTable: integer FrequencyType, string Name and
		/// Units, and a double Value, all non-null and all writable. GetDesignWhatIfAnalysis relies
		/// on Value being writable when it overwrites the crossover value.
		/// </summary>
		[Serializable()]
		public class FrequencyTable : DataTable
		{
			public FrequencyTable()
			{
				DataColumn NewColumn = new DataColumn();
				NewColumn.DataType = System.Type.GetType("System.Int32");
				NewColumn.AllowDBNull = false;
				NewColumn.Caption = "FrequencyType";
				NewColumn.ColumnName = "FrequencyType";
				NewColumn.ReadOnly = false;
				this.Columns.Add(NewColumn);
				NewColumn = new DataColumn();
				NewColumn.DataType = System.Type.GetType("System.String");
				NewColumn.AllowDBNull = false;
				NewColumn.Caption = "Name";
				NewColumn.ColumnName = "Name";
				NewColumn.ReadOnly = false;
				this.Columns.Add(NewColumn);
				NewColumn = new DataColumn();
				NewColumn.DataType = System.Type.GetType("System.Double");
				NewColumn.AllowDBNull = false;
				NewColumn.Caption = "Value";
				NewColumn.ColumnName = "Value";
				NewColumn.ReadOnly = false;
				this.Columns.Add(NewColumn);
				NewColumn = new DataColumn();
				NewColumn.DataType = System.Type.GetType("System.String");
				NewColumn.AllowDBNull = false;
				NewColumn.Caption = "Units";
				NewColumn.ColumnName = "Units";
				NewColumn.ReadOnly = false;
				this.Columns.Add(NewColumn);
			}
		}

		/// <summary>
		/// Holds the what-if inputs as two Hashtables keyed by each entry's Name, filled with
		/// defaults at construction. Hashtable.Add throws ArgumentException on a repeated key, so
		/// every default needs a distinct name.
		/// </summary>
		[Serializable()]
		public class WhatIfTestCase
		{
			/// <summary>
			/// Maps condition names to WhatIfCondition objects: Vin, Vout, Load and SwitchingFreq
			/// by default.
			/// </summary>
			public Hashtable Conditions;
			/// <summary>
			/// Maps component names to WhatIfComponent objects: the inductor, three output
			/// capacitors, a high-side switch and a low-side rectifier by default.
			/// </summary>
			public Hashtable Components;

			public WhatIfTestCase()
			{
				// Each helper fills only its own table, so adding components before conditions
				// does not change the result.
				Conditions = new Hashtable();
				Components = new Hashtable();
				AddComponentsToHashTable();
				AddConditionsToHashTable();
			}

			/// <summary>
			/// The four conditions keep the WhatIfCondition defaults, so their values start at 0
			/// and accept any finite number until limits are narrowed.
			/// </summary>
			protected void AddConditionsToHashTable()
			{
				WhatIfCondition Condition = new WhatIfCondition();
				Condition.Name = "Vin";
				Conditions.Add(Condition.Name, Condition);

				Condition = new WhatIfCondition();
				Condition.Name = "Vout";
				Conditions.Add(Condition.Name, Condition);

				Condition = new WhatIfCondition();
				Condition.Name = "Load";
				Conditions.Add(Condition.Name, Condition);

				Condition = new WhatIfCondition();
				Condition.Name = "SwitchingFreq";
				Conditions.Add(Condition.Name, Condition);
			}

			/// <summary>
			/// Each component sets its limits before its value, resistance and quantity, because
			/// the setters drop anything outside the limits in force at the time. For example,
			/// OutputCap1's Value of 100 sticks only because ValueMaxLimit was raised to 100000
			/// first. Under the constructor's limit of 10 it would be ignored, and Value would stay
			/// 0.
			/// </summary>
			protected void AddComponentsToHashTable()
			{
				WhatIfComponent Component = new WhatIfComponent();
				Component.Name = "Inductor";
				Component.ValueMaxLimit = 100000;
				Component.ValueMinLimit = 0.01;
				Component.Value = 10;
				Component.ValueUnits = "μH";
				Component.ResistanceMaxLimit = 10000;
				Component.ResistanceMinLimit = 1;
				Component.Resistance = 50;
				Component.ResistanceUnits = "mΩ";
				// The inductor's quantity limits stay at the constructor's 0 to 10, so Qty 1 is
				// accepted and then flagged read-only by QtyReadOnly.
				Component.Qty = 1;
				Component.QtyReadOnly = true;
				Component.Description = "Inductor";
				Components.Add(Component.Name, Component);

				Component = new WhatIfComponent();
				Component.Name = "OutputCap1";
				Component.ValueMaxLimit = 100000;
				Component.ValueMinLimit = 0;
				Component.Value = 100;
				Component.ValueUnits = "μF";
				Component.ResistanceMaxLimit = 10000;
				Component.ResistanceMinLimit = 0;
				Component.Resistance = 50;
				Component.ResistanceUnits = "mΩ";
				Component.QtyMaxLimit = 100;
				Component.QtyMinLimit = 0;
				Component.Qty = 1;
				Component.QtyReadOnly = false;
				Component.Description = "OutputCap1";
				Components.Add(Component.Name, Component);

				Component = new WhatIfComponent();
				Component.Name = "OutputCap2";
				Component.ValueMaxLimit = 100000;
				Component.ValueMinLimit = 0;
				Component.Value = 100;
				Component.ValueUnits = "μF";
				Component.ResistanceMaxLimit = 10000;
				Component.ResistanceMinLimit = 0;
				Component.Resistance = 50;
				Component.ResistanceUnits = "mΩ";
				Component.QtyMaxLimit = 100;
				Component.QtyMinLimit = 0;
				Component.Qty = 1;
				Component.QtyReadOnly = false;
				Component.Description = "OutputCap2";
				Components.Add(Component.Name, Component);

				Component = new WhatIfComponent();
				Component.Name = "OutputCap3";
				Component.ValueMaxLimit = 100000;
				Component.ValueMinLimit = 0;
				Component.Value = 100;
				Component.ValueUnits = "μF";
				Component.ResistanceMaxLimit = 10000;
				Component.ResistanceMinLimit = 0;
				Component.Resistance = 50;
				Component.ResistanceUnits = "mΩ";
				Component.QtyMaxLimit = 100;
				Component.QtyMinLimit = 0;
				Component.Qty = 1;
				Component.QtyReadOnly = false;
				Component.Description = "OutputCap3";
				Components.Add(Component.Name, Component);

				Component = new WhatIfComponent();
				Component.Name = "HighSideSwitch";
				// A zero range pins the switch's value at 0, and ValueReadOnly flags it; only
				// resistance and quantity have usable ranges.
				Component.ValueMaxLimit = 0;
				Component.ValueMinLimit = 0;
				Component.Value = 0;
				Component.ValueUnits = "";
				Component.ValueReadOnly = true;
				Component.ResistanceMaxLimit = 10000;
				Component.ResistanceMinLimit = 1;
				Component.Resistance = 10;
				Component.ResistanceUnits = "mΩ";
				Component.QtyMaxLimit = 100;
				Component.QtyMinLimit = 1;
				Component.Qty = 1;
				Component.QtyReadOnly = false;
				Component.Description = "HighSideSwitch";
				Components.Add(Component.Name, Component);

				Component = new WhatIfComponent();
				Component.Name = "LowSideRectifier";
				Component.ValueMaxLimit = 10;
				Component.ValueMinLimit = 0.01;
				// Value 0 is below this component's 0.01 minimum, so the setter ignores it. The
				// field keeps the 0 the constructor gave it, so the outcome is the same.
				Component.Value = 0;
				Component.ValueUnits = "";
				Component.ValueReadOnly = true;
				Component.ResistanceMaxLimit = 10000;
				Component.ResistanceMinLimit = 1;
				Component.Resistance = 10;
				Component.ResistanceUnits = "mΩ";
				Component.QtyMaxLimit = 100;
				Component.QtyMinLimit = 1;
				Component.Qty = 1;
				Component.QtyReadOnly = false;
				Component.Description = "LowSideRectifier";
				Components.Add(Component.Name, Component);
			}
		}

		/// <summary>
		/// One what-if condition whose Value setter ignores values outside [ValueMinLimit,
		/// ValueMaxLimit]. The defaults span every finite double, so any finite number is accepted
		/// until the limits are narrowed. NaN fails both comparisons and is dropped. ReadOnly is
		/// only a flag; nothing in this class enforces it.
		/// </summary>
		[Serializable()]
		public class WhatIfCondition
		{
			private string _Name;
			private double _Value;
			private double _ValueMaxLimit;
			private double _ValueMinLimit;
			private string _Description;
			public bool ReadOnly;

			public string Name
			{
				get
				{
					return _Name;
				}
				set
				{
					// A null name is ignored, and the previous name is kept.
					if (value != null)
					{
						_Name = value;
					}
				}
			}

			public double Value
			{
				get
				{
					return _Value;
				}
				set
				{
					// The bounds are inclusive, and narrowing the limits later does not re-check a
					// value already stored.
					if (value >= _ValueMinLimit && value <= _ValueMaxLimit)
					{
						_Value = value;
					}
				}
			}

			public double ValueMaxLimit
			{
				get
				{
					return _ValueMaxLimit;
				}
				set
				{
					_ValueMaxLimit = value;
				}
			}

			public double ValueMinLimit
			{
				get
				{
					return _ValueMinLimit;
				}
				set
				{
					_ValueMinLimit = value;
				}
			}

			public string Description
			{
				get
				{
					return _Description;
				}
				set
				{
					_Description = value;
				}
			}

			public WhatIfCondition()
			{
				_Name = "Not Set";
				_Value = 0;
				// double.MinValue is the most negative finite double, so the default range covers
				// every finite value and leaves both infinities outside it.
				_ValueMaxLimit = double.MaxValue;
				_ValueMinLimit = double.MinValue;
				_Description = "Not Set";
				ReadOnly = false;
			}
		}

		/// <summary>
		/// One what-if component with three range-checked numbers, Value, Resistance and Qty, each
		/// with its own inclusive limits and read-only flag. The setters silently drop out-of-range
		/// input, so a limit must be set before the value it guards. Changing a limit never moves a
		/// value already stored: setting Value to 5 and then ValueMaxLimit to 2 leaves Value at 5.
		/// </summary>
		[Serializable()]
		public class WhatIfComponent
		{
			private string _Name;
			private string _Description;

			private double _Value;
			private double _ValueMaxLimit;
			private double _ValueMinLimit;
			private string _ValueUnits;
			public bool ValueReadOnly;

			public bool isDiode = false;

			private double _Resistance;
			private double _ResistanceMaxLimit;
			private double _ResistanceMinLimit;
			private string _ResistanceUnits;
			public bool ResistanceReadOnly;

			private int _Qty;
			private int _QtyMaxLimit;
			private int _QtyMinLimit;
			public bool QtyReadOnly;

			public string Name
			{
				get
				{
					return _Name;
				}
				set
				{
					if (value != null)
					{
						_Name = value;
					}
				}
			}

			public string Description
			{
				get
				{
					return _Description;
				}
				set
				{
					_Description = value;
				}
			}

			public double Value
			{
				get
				{
					return _Value;
				}
				set
				{
					if (value >= _ValueMinLimit && value <= _ValueMaxLimit)
					{
						_Value = value;
					}
				}
			}

			public double ValueMaxLimit
			{
				get
				{
					return _ValueMaxLimit;
				}
				set
				{
					_ValueMaxLimit = value;
				}
			}

			public double ValueMinLimit
			{
				get
				{
					return _ValueMinLimit;
				}
				set
				{
					_ValueMinLimit = value;
				}
			}

			public string ValueUnits
			{
				get
				{
					return _ValueUnits;
				}
				set
				{
					_ValueUnits = value;
				}
			}

			public double Resistance
			{
				get
				{
					return _Resistance;
				}
				set
				{
					if (value >= _ResistanceMinLimit && value <= _ResistanceMaxLimit)
					{
						_Resistance = value;
					}
				}
			}

			public double ResistanceMaxLimit
			{
				get
				{
					return _ResistanceMaxLimit;
				}
				set
				{
					_ResistanceMaxLimit = value;
				}
			}

			public double ResistanceMinLimit
			{
				get
				{
					return _ResistanceMinLimit;
				}
				set
				{
					_ResistanceMinLimit = value;
				}
			}

			public string ResistanceUnits
			{
				get
				{
					return _ResistanceUnits;
				}
				set
				{
					_ResistanceUnits = value;
				}
			}

			public int Qty
			{
				get
				{
					return _Qty;
				}
				set
				{
					// Quantities are checked the same inclusive way as the doubles; a Qty outside
					// [QtyMinLimit, QtyMaxLimit] leaves the old quantity in place.
					if (value >= _QtyMinLimit && value <= _QtyMaxLimit)
					{
						_Qty = value;
					}
				}
			}

			public int QtyMaxLimit
			{
				get
				{
					return _QtyMaxLimit;
				}
				set
				{
					_QtyMaxLimit = value;
				}
			}

			public int QtyMinLimit
			{
				get
				{
					return _QtyMinLimit;
				}
				set
				{
					_QtyMinLimit = value;
				}
			}

			/// <summary>
			/// The constructor follows the same limits-first order: ValueMaxLimit 10 and
			/// ValueMinLimit 0 come before Value 0, and QtyMaxLimit 10 and QtyMinLimit 0 come
			/// before Qty 0.
			/// </summary>
			public WhatIfComponent()
			{
				Name = "Not Set";
				Description = "Not Set";
				ValueMaxLimit = 10;
				ValueMinLimit = 0;
				Value = 0;
				ValueReadOnly = false;
				ValueUnits = "Not Set";
				// Both resistance limits start at the field default of 0, so a Resistance of 1
				// would be dropped if it came first; setting the limits to 1 and 10000 beforehand
				// lets it through.
				ResistanceMaxLimit = 10000;
				ResistanceMinLimit = 1;
				Resistance = 1;
				ResistanceReadOnly = false;
				ResistanceUnits = "mΩ";
				QtyMaxLimit = 10;
				QtyMinLimit = 0;
				QtyReadOnly = false;
				Qty = 0;
			}

			/// <summary>
			/// Zeroes value, resistance and quantity by writing the fields directly, which bypasses
			/// the limits. Resistance becomes 0 even though the default ResistanceMinLimit is 1,
			/// and limits and flags stay unchanged.
			/// </summary>
			public void SetToEmptyComponent()
			{
				_Value = 0;
				_Resistance = 0;
				_Qty = 0;
			}
		}
		#endregion
	}
}
