/*
 * Reuses the fixed-part buck design of its base class for a variant whose schematic has no divider
 * resistors. The base constructor runs first with its own setup. This Init then overwrites the
 * name, socket map, messages and default inputs. Base values it does not reassign, such as the
 * divider defaults, stay as the base set them.
 */
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.XamlMap;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS62082 : DesignTPS62080
    {
        #region Constructors

        public DesignTPS62082()
        {
            Init();
        }

        void Init()
        {
            this.SchematicName = "TPS62082";
            // Resolves to this class's own InitializeXamlSchematic, which clears the base map and
            // lays out five sockets, 0 to 4, with no R1 or R2.
            this.InitializeXamlSchematic();

            this.GateVoltageBehaviorHighSide = new GateVoltageEqualToVin();
            this.GateVoltageBehaviorLowSide = new GateVoltageEqualToVin();
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62082 device", false);


            // Differs from the base defaults in the 2.6e-4 figure here and in the first and
            // seventh channel values below (3.3 and 1.65 against 2.0 and 1.755).
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false,
                true, false, true, 2.6e-4, true, 25, 2000000, ControllerApplicationTypes.Simple, 0.0);

            DesignInputChannel channelDefault = new DesignInputChannel(3.3, 2.3, 6.0, 1.2, .001, 3.0, 1.65,  //=OutputSpec!F13
                .35, 10, 4, 10, 45, 0.0);

            _DesignSpecDefaults.SetChannel(0, channelDefault);
        }

        void InitializeXamlSchematic()
        {
            XamlMapClear();

            XamlMapAdd(0, "U1", ElementRoles.Controller, SocketTypes.Normal, true);
            XamlMapAdd(1, "C1", ElementRoles.CapacitorInHighFreq, SocketTypes.Normal, false);
            XamlMapAdd(2, "L1", ElementRoles.Inductor, SocketTypes.Normal, false);
            XamlMapAdd(3, "R3", ElementRoles.ResistorPowerGood, SocketTypes.OnlyLabelCanBeChanged, false);
            XamlMapAdd(4, "C2", ElementRoles.CapacitorOutBulk, SocketTypes.Normal, false);

            XamlMapValidate();
        }
        #endregion Constructors
    }
}
