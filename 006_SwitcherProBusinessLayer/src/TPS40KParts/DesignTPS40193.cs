/*
 * Sets up a switcher design for the TPS40193 controller and maps its parts between roles,
 * positions, reference designators and socket kinds. The constructor sets both gate drive models,
 * looks up this part's schematic id in the database, loads the schematic XAML and fills in default
 * gate charge, design input and single channel values. GetPartPositionByRole,
 * GetRoleByPartPosition, GetDefaultRefDesByPosition and the socket methods all share one integer
 * index space defined by ElementPositions. Decouple picks fixed-value virtual parts for the
 * support circuitry, and the analysis overrides read soft start and bias figures from the selected
 * controller in _Controller.
 */
using System;
using System.Globalization;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
  /// <summary>
  /// This object is for TPS40193 specific design parameters and routines.  It inherits DesignTPS40K.
  /// </summary>
  public class DesignTPS40193 : DesignTPS40K
  {
    /// <summary>
    /// The numeric values are the shared position index. GetPartPositionByRole and
    /// GetRoleByPartPosition must be edited together with this list. DefaultRefDes is read with the
    /// same integers, so renumbering a member here changes which reference designator the part
    /// gets.
    /// </summary>
    public enum ElementPositions
    {
      Controller = 0,
      CapInputBulk = 1,
      CapInputHighFreq = 2,
      CapBoot = 3,
      CapOutputBulk = 4,
      CapCompC7 = 5,
      CapCompC6 = 6,
      ResCompR3 = 7,
      ResShortCircuitProtect = 8,
      ResCompR5 = 9,
      ResDividerOutputBottom = 10,
      ResDividerOutputTop = 11,
      CapCompC8 = 12,
      ResBoot = 13,
      MosFetTop = 14,
      Inductor = 15,
      MosFetBottom = 16,
      CapOutputHighFreq = 17,
      ResEnablePullUp = 18,
      CapByPass = 19,
      ResPowerGood = 20,
      CapVddFilter = 21,
      ResVddFilter = 22,
    }

    /// <summary>
    /// Indexed by the same integers as ElementPositions, not by name. For example, position 14
    /// (MosFetTop) yields "Q2", 15 (Inductor) yields "L1" and 16 (MosFetBottom) yields "Q3". Both
    /// enums have 23 members, 0 through 22, and must stay the same length.
    /// </summary>
    public enum DefaultRefDes
    {
      U1 = 0,
      C7 = 1,
      C9 = 2,
      C6 = 3,
      C10 = 4,
      C1 = 5,
      C3 = 6,
      R6 = 7,
      R9 = 8,
      R10 = 9,
      R7 = 10,
      R8 = 11,
      C2 = 12,
      R13 = 13,
      Q2 = 14,
      L1 = 15,
      Q3 = 16,
      C8 = 17,
      R4 = 18,
      C5 = 19,
      R12 = 20,
      C4 = 21,
      R11 = 22,
    }

    /// <summary>
    /// Constructor.  Class specific initaliztions related to decision variables, constraints, and schematic are
    /// performed here.  Schematic is loaded here.
    /// </summary>
    public DesignTPS40193()
    {
      // High side and low side get identical clamped gate voltage models built from the same four
      // arguments.
      GateVoltageBehaviorHighSide = new GateVoltageClamped(0.0, 5.3, -0.35, 1.0);
      GateVoltageBehaviorLowSide = new GateVoltageClamped(0.0, 5.3, -0.35, 1.0);

      // The table adapter query fills schematicId through the ref parameter. If the query leaves
      // it null, .Value throws InvalidOperationException, and construction fails before the XAML
      // load.
      int? schematicId = 0;
      new SchematicsTableAdapter().GetDataByBasePartReference("TPS40193", ref schematicId);
      _SchematicID = schematicId.Value;

      // Runs only after _SchematicID has been assigned just above.
      LoadSchematicXamlFile();

      // 30 * 10^-9 evaluates to 3e-8 for both the lower and upper FET gate charge specs.
      _GateChargeLowerFETSpec = 30 * Math.Pow(10, -9);
      _GateChargeUpperFETSpec = 30 * Math.Pow(10, -9);

      // The arguments are positional, so their order must match the DesignInput constructor. The
      // 300 * Math.Pow(10, 3) argument evaluates to 300000.
      _DesignSpecDefaults = new DesignInput(
        1,
        DesignPriorities.Efficiency,
        ElementTypes.CapCeramic,
        false,
        true,
        false,
        true,
        0.001,
        true,
        25,
        300 * Math.Pow(10, 3),
        ControllerApplicationTypes.Simple,
        4.2);

      // Default values for the single channel this controller supports, again passed positionally
      // to the DesignInputChannel constructor.
      var inputChannel1Defaults = new DesignInputChannel(
        1.8,
        4.5,
        15.0,
        20.0,
        1.0,
        20.0,
        0.01,
        0.050,
        15,
        4,
        10,
        45,
        0.0);

      // Index 0 is the only channel slot filled. No other channel gets defaults here.
      _DesignSpecDefaults.SetChannel(0, inputChannel1Defaults);

      _KagrSpec = 0.2;
    }

    /// <summary>
    /// Gets the element position according by it's role in the design. The positions are defined by an enumerated list in the class.
    /// </summary>
    /// <param name="ChannelNum">Not Used, just here to comply with the interface.</param>
    /// <param name="Role"></param>
    /// <returns></returns>
    public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
    {
      // Stays -1 for any role this part does not use, so callers must treat -1 as "no such part".
      // ChannelNum is ignored because the design has one channel.
      var pos = -1;

      switch (Role)
      {
        case ElementRoles.Controller:
          pos = (int)ElementPositions.Controller;
          break;

        case ElementRoles.CapacitorInBulk:
          pos = (int)ElementPositions.CapInputBulk;
          break;

        case ElementRoles.CapacitorInHighFreq:
          pos = (int)ElementPositions.CapInputHighFreq;
          break;

        case ElementRoles.CapacitorBoot:
          pos = (int)ElementPositions.CapBoot;
          break;

        case ElementRoles.CapacitorOutBulk:
          pos = (int)ElementPositions.CapOutputBulk;
          break;

        case ElementRoles.CapacitorCompC7:
          pos = (int)ElementPositions.CapCompC7;
          break;

        case ElementRoles.CapacitorCompC6:
          pos = (int)ElementPositions.CapCompC6;
          break;

        case ElementRoles.ResistorCompR3:
          pos = (int)ElementPositions.ResCompR3;
          break;

        // The ResistorTh1 role is stored at the ResShortCircuitProtect position.
        // GetRoleByPartPosition maps it back the same way, so both methods must change together.
        case ElementRoles.ResistorTh1:
          pos = (int)ElementPositions.ResShortCircuitProtect;
          break;

        case ElementRoles.ResistorCompR5:
          pos = (int)ElementPositions.ResCompR5;
          break;

        case ElementRoles.ResistorCompBotDivider:
          pos = (int)ElementPositions.ResDividerOutputBottom;
          break;

        case ElementRoles.ResistorCompTopDivider:
          pos = (int)ElementPositions.ResDividerOutputTop;
          break;

        case ElementRoles.CapacitorCompC8:
          pos = (int)ElementPositions.CapCompC8;
          break;

        case ElementRoles.ResistorBoot:
          pos = (int)ElementPositions.ResBoot;
          break;

        case ElementRoles.MosFETHighSide:
          pos = (int)ElementPositions.MosFetTop;
          break;

        case ElementRoles.Inductor:
          pos = (int)ElementPositions.Inductor;
          break;

        case ElementRoles.MosFETLowSide:
          pos = (int)ElementPositions.MosFetBottom;
          break;

        case ElementRoles.CapacitorOutHighFreq:
          pos = (int)ElementPositions.CapOutputHighFreq;
          break;

        case ElementRoles.ResistorENABLEPullUp:
          pos = (int)ElementPositions.ResEnablePullUp;
          break;

        case ElementRoles.CapacitorByPass:
          pos = (int)ElementPositions.CapByPass;
          break;

        case ElementRoles.ResistorPowerGood:
          pos = (int)ElementPositions.ResPowerGood;
          break;

        case ElementRoles.CapacitorVddFilter:
          pos = (int)ElementPositions.CapVddFilter;
          break;

        case ElementRoles.ResistorVddFilter:
          pos = (int)ElementPositions.ResVddFilter;
          break;

        // Roles outside this part's set, such as any role not listed above, end here and give -1.
        default:
          pos = -1;
          break;
      }

      return pos;
    }

    /// <summary>
    /// Gets the role of an element element according to its position.  The positions are defined by an enumerated list in the class.
    /// </summary>
    /// <param name="Pos">The position of the element as an integer.</param>
    /// <returns></returns>
    public override ElementRoles GetRoleByPartPosition(int Pos)
    {
      ElementPositions positionEnum;
      try
      {
        // Casting an int to an enum accepts any value, so an out-of-range Pos such as 23 or -1
        // falls to the default branch below and yields RoleNotDefined.
        positionEnum = (ElementPositions)Pos;
      }
      catch (Exception)
      {
        return ElementRoles.RoleNotDefined;
      }

      var role = ElementRoles.RoleNotDefined;

      // Each case is the inverse of the matching case in GetPartPositionByRole. A round trip role
      // to position to role returns the same role for every listed role.
      switch (positionEnum)
      {
        case ElementPositions.Controller:
          role = ElementRoles.Controller;
          break;

        case ElementPositions.CapInputBulk:
          role = ElementRoles.CapacitorInBulk;
          break;

        case ElementPositions.CapInputHighFreq:
          role = ElementRoles.CapacitorInHighFreq;
          break;

        case ElementPositions.CapBoot:
          role = ElementRoles.CapacitorBoot;
          break;

        case ElementPositions.CapOutputBulk:
          role = ElementRoles.CapacitorOutBulk;
          break;

        case ElementPositions.CapCompC7:
          role = ElementRoles.CapacitorCompC7;
          break;

        case ElementPositions.CapCompC6:
          role = ElementRoles.CapacitorCompC6;
          break;

        case ElementPositions.ResCompR3:
          role = ElementRoles.ResistorCompR3;
          break;

        case ElementPositions.ResShortCircuitProtect:
          role = ElementRoles.ResistorTh1;
          break;

        case ElementPositions.ResCompR5:
          role = ElementRoles.ResistorCompR5;
          break;

        case ElementPositions.ResDividerOutputBottom:
          role = ElementRoles.ResistorCompBotDivider;
          break;

        case ElementPositions.ResDividerOutputTop:
          role = ElementRoles.ResistorCompTopDivider;
          break;

        case ElementPositions.CapCompC8:
          role = ElementRoles.CapacitorCompC8;
          break;

        case ElementPositions.ResBoot:
          role = ElementRoles.ResistorBoot;
          break;

        case ElementPositions.MosFetTop:
          role = ElementRoles.MosFETHighSide;
          break;

        case ElementPositions.Inductor:
          role = ElementRoles.Inductor;
          break;

        case ElementPositions.MosFetBottom:
          role = ElementRoles.MosFETLowSide;
          break;

        case ElementPositions.CapOutputHighFreq:
          role = ElementRoles.CapacitorOutHighFreq;
          break;

        case ElementPositions.ResEnablePullUp:
          role = ElementRoles.ResistorENABLEPullUp;
          break;

        case ElementPositions.CapByPass:
          role = ElementRoles.CapacitorByPass;
          break;

        case ElementPositions.ResPowerGood:
          role = ElementRoles.ResistorPowerGood;
          break;

        case ElementPositions.CapVddFilter:
          role = ElementRoles.CapacitorVddFilter;
          break;

        case ElementPositions.ResVddFilter:
          role = ElementRoles.ResistorVddFilter;
          break;

        default:
          role = ElementRoles.RoleNotDefined;
          break;
      }

      return role;
    }

    /// <summary>
    /// Gets and returns the position of each element specifically for this
    /// controller given a currently supported schematic for this controller.
    /// </summary>
    /// <param name="Position">The position of the element in this design.</param>
    /// <returns>The default refDes for this position.</returns>
    public override string GetDefaultRefDesByPosition(int Position)
    {
      // Checks that Position names a DefaultRefDes member before casting. For example, 14 returns
      // "Q2", while 23 or -1 return the "NoRefDes" marker.
      if (Enum.IsDefined(typeof(DefaultRefDes), Position))
      {
        return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
      }
      return "NoRefDes";
    }

    /// <summary>
    /// This method is needed so that the iregUI will know which enumeration
    /// to use when filling the multirow template with the corresponding element
    /// positions.
    /// </summary>
    /// <returns>An Array of Numbers Corresponding to all possible element positions.</returns>
    public override Array GetElementPositionsEnumerationArray()
    {
      // Enum.GetValues returns all 23 ElementPositions values sorted by value, so the UI sees
      // positions 0 through 22 in order.
      return Enum.GetValues(typeof(ElementPositions));
    }

    /// <summary>
    /// Only the Controller position (0) returns true. Every other integer, including out-of-range
    /// ones, returns false.
    /// </summary>
    public override bool GetSocketReadOnlyInfoByPosition(int Pos)
    {
      var readOnlyInfo = false;

      var position = (ElementPositions)Pos;
      switch (position)
      {
        case ElementPositions.Controller:

          readOnlyInfo = true;

          break;

        default:

          readOnlyInfo = false;

          break;
      }

      return readOnlyInfo;
    }

    /// <summary>
    /// Sorts each position into a socket kind. C6, C7, C8, R3 and R5 are compensation sockets, and
    /// the top and bottom divider resistors are output voltage divider sockets. The boot,
    /// short-circuit, enable pull-up, bypass, power good and VDD filter parts allow only label
    /// changes, and the rest are normal.
    /// </summary>
    public override SocketTypes GetSocketTypeByPosition(int Pos)
    {
      ElementPositions position;
      try
      {
        // As in GetRoleByPartPosition, the cast accepts any integer. Out-of-range values therefore
        // reach the default branch, which returns Normal rather than NotDefined.
        position = (ElementPositions)Pos;
      }
      catch (Exception)
      {
        return SocketTypes.NotDefined;
      }

      var socketType = SocketTypes.NotDefined;

      switch (position)
      {
        case ElementPositions.Controller:
          socketType = SocketTypes.Normal;
          break;

        case ElementPositions.CapInputBulk:
          socketType = SocketTypes.Normal;
          break;

        case ElementPositions.CapInputHighFreq:
          socketType = SocketTypes.Normal;
          break;

        case ElementPositions.CapBoot:
          socketType = SocketTypes.OnlyLabelCanBeChanged;
          break;

        case ElementPositions.CapOutputBulk:
          socketType = SocketTypes.Normal;
          break;

        case ElementPositions.CapCompC7:
          socketType = SocketTypes.Compensation;
          break;

        case ElementPositions.CapCompC6:
          socketType = SocketTypes.Compensation;
          break;

        case ElementPositions.ResCompR3:
          socketType = SocketTypes.Compensation;
          break;

        case ElementPositions.ResShortCircuitProtect:
          socketType = SocketTypes.OnlyLabelCanBeChanged;
          break;

        case ElementPositions.ResCompR5:
          socketType = SocketTypes.Compensation;
          break;

        case ElementPositions.ResDividerOutputBottom:
          socketType = SocketTypes.OuputVoltageDivider;
          break;

        case ElementPositions.ResDividerOutputTop:
          socketType = SocketTypes.OuputVoltageDivider;
          break;

        case ElementPositions.CapCompC8:
          socketType = SocketTypes.Compensation;
          break;

        case ElementPositions.ResBoot:
          socketType = SocketTypes.OnlyLabelCanBeChanged;
          break;

        case ElementPositions.MosFetTop:
          socketType = SocketTypes.Normal;
          break;

        case ElementPositions.Inductor:
          socketType = SocketTypes.Normal;
          break;

        case ElementPositions.MosFetBottom:
          socketType = SocketTypes.Normal;
          break;

        case ElementPositions.CapOutputHighFreq:
          socketType = SocketTypes.Normal;
          break;

        case ElementPositions.ResEnablePullUp:
          socketType = SocketTypes.OnlyLabelCanBeChanged;
          break;

        case ElementPositions.CapByPass:
          socketType = SocketTypes.OnlyLabelCanBeChanged;
          break;

        case ElementPositions.ResPowerGood:
          socketType = SocketTypes.OnlyLabelCanBeChanged;
          break;

        case ElementPositions.CapVddFilter:
          socketType = SocketTypes.OnlyLabelCanBeChanged;
          break;

        case ElementPositions.ResVddFilter:
          socketType = SocketTypes.OnlyLabelCanBeChanged;
          break;

        default:
          socketType = SocketTypes.Normal;
          break;
      }
      return socketType;
    }

    /// <summary>
    /// Used for human readable engineering exception reporting.  This calculates the maximum
    /// gain of the PWM.  Overridden so that what is technically correct can be used instead
    /// of the expedient.
    /// </summary>
    /// <param name="VinMax">Maximum Input Voltage</param>
    /// <param name="VinMin">Minimum Input Voltage</param>
    /// <returns>Gain</returns>
    protected override double CalculateGainOfPWM(double VinMax, double VinMin)
    {
      // Returns the midpoint of the input voltage range. For example, VinMax 15 and VinMin 4.5
      // give (15 + 4.5) / 2 = 9.75.
      return (VinMax + VinMin) / 2.0;
    }

    /// <summary>
    /// Selects capacitors and resistors that are needed to set the filter and boot supply.
    /// </summary>
    protected override OperationResult Decouple(int ChannelNum)
    {
      // Starts as a success. Later selections append their messages and fold their Success into
      // this result, so the routine keeps going after a failed step and reports the combined state
      // at the end.
      var returnResult = new OperationResult(true, "\nDecouple Routine Started.");

      // INBYP
      var busResult = SelectVirtualCapacitorForRole(
        ChannelNum,
        ElementRoles.CapacitorByPass,
        4.7 * Math.Pow(10, -6),
        6.3,
        ToleranceSpecifications.TenPercent);
      returnResult.AddToUserMessage(busResult.UserMessage);

      // The boot resistor is requested at a value of 0, sixteenth-watt, one percent.
      busResult = SelectVirtualResistorForRole(
        ChannelNum,
        ElementRoles.ResistorBoot,
        0,
        Resistor.SixteenthWatt,
        ToleranceSpecifications.OnePercent);
      returnResult.AddToUserMessage(busResult.UserMessage);

      returnResult.Success = returnResult.Success && busResult.Success;

      // VCCFLT
      busResult = SelectVirtualCapacitorForRole(
        ChannelNum,
        ElementRoles.CapacitorVddFilter,
        1.0e-6,
        25,
        ToleranceSpecifications.TenPercent);
      returnResult.AddToUserMessage(busResult.UserMessage);
      returnResult.Success = returnResult.Success && busResult.Success;

      busResult = SelectVirtualResistorForRole(
        ChannelNum,
        ElementRoles.ResistorVddFilter,
        0,
        Resistor.SixteenthWatt,
        ToleranceSpecifications.OnePercent);
      returnResult.AddToUserMessage(busResult.UserMessage);
      returnResult.Success = returnResult.Success && busResult.Success;

      // RPWRGD
      busResult = SelectVirtualResistorForRole(
        ChannelNum,
        ElementRoles.ResistorPowerGood,
        100 * Math.Pow(10, 3),
        Resistor.SixteenthWatt,
        ToleranceSpecifications.OnePercent);
      returnResult.AddToUserMessage(busResult.UserMessage);
      returnResult.Success = returnResult.Success && busResult.Success;

      // REN
      busResult = SelectVirtualResistorForRole(
        ChannelNum,
        ElementRoles.ResistorENABLEPullUp,
        100 * Math.Pow(10, 3),
        Resistor.SixteenthWatt,
        ToleranceSpecifications.OnePercent);
      returnResult.AddToUserMessage(busResult.UserMessage);
      returnResult.Success = returnResult.Success && busResult.Success;

      busResult = SelectVirtualResistorForRole(
        ChannelNum,
        ElementRoles.ResistorTh1,
        3.9 * Math.Pow(10, 3),
        Resistor.SixteenthWatt,
        ToleranceSpecifications.OnePercent);
      returnResult.AddToUserMessage(busResult.UserMessage);
      returnResult.Success = returnResult.Success && busResult.Success;

      // The boot capacitor is 220 * 10^-9 = 2.2e-7, rated 10, at ten percent tolerance. It is
      // selected last because its outcome controls the early return below.
      var cBootCapacitance = 220 * Math.Pow(10, -9);

      var busTolerance = ToleranceSpecifications.TenPercent;

      const double cBootDC = 10d;

      busResult = SelectVirtualCapacitorForRole(
        ChannelNum,
        ElementRoles.CapacitorBoot,
        cBootCapacitance,
        cBootDC,
        busTolerance);

      // A failed boot capacitor selection merges its result into returnResult with the
      // OperationResult + operator and returns at once, skipping the completion messages. On
      // success, only the fixed "Boot Cap Selected." text is added, not busResult's own message.
      if (!busResult.Success)
      {
        returnResult = returnResult + busResult;
        return returnResult;
      }
      returnResult.AddToUserMessage("Boot Cap Selected.");

      returnResult.AddToUserMessage("Standard Parts Selection Complete.");
      return returnResult;
    }

    protected override double AnalysisCalculateSoftStartMin()
    {
      // Soft start is taken directly from the controller's internal minimum time, with no external
      // component involved. _Controller must already be set, or this call fails.
      return _Controller.SoftStartInternalTimeMin;
    }

    protected override double AnalysisCalculateSoftStartMax()
    {
      // Same as the minimum, using the controller's internal maximum soft start time.
      return _Controller.SoftStartInternalTimeMax;
    }

    protected override double AnalysisCalculateControllerLoss(double Vin)
    {
      // Controller loss is bias current times input voltage. For example, a BiasCurrent of 0.005
      // at Vin 12 gives 0.005 * 12 = 0.06.
      return _Controller.BiasCurrent * Vin;
    }
  }
}
