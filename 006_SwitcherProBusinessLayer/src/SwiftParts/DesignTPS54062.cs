/*
 * Describes the TPS54062 design by filling the inherited XAML map with thirteen records rather
 * than overriding lookup methods. The constructor only sets the schematic name, and Init must run
 * before position, role, reference designator or socket queries can find any records.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    public class DesignTPS54062 : DesignSWIFTWithXamlMap
    {
        public DesignTPS54062()
        {
            SchematicName = "TPS54062";
        }

        /// <summary>
        /// Public entry point that builds the map.
        /// </summary>
        public void Init()
        {
            InitializeXamlSchematic();
        }

        private void InitializeXamlSchematic()
        {
            // The map is cleared first so a repeated Init does not stack duplicate records.
            XamlMapClear();
            // Only the controller record is marked read-only; the following four-argument calls
            // pass false.
            XamlMapAdd(00, "U1",  ElementRoles.Controller,                 SocketTypes.Normal, true);
            XamlMapAdd(01, "C2",  ElementRoles.CapacitorInBulk,            SocketTypes.Normal);
            XamlMapAdd(02, "C3",  ElementRoles.CapacitorInHighFreq,        SocketTypes.Normal);
            XamlMapAdd(03, "R1",  ElementRoles.ResistorCompTopDivider,     SocketTypes.OuputVoltageDivider);
            XamlMapAdd(04, "R2",  ElementRoles.ResistorCompBotDivider,     SocketTypes.Compensation);
            XamlMapAdd(05, "R4",  ElementRoles.ResistorENABLEPullUp,       SocketTypes.OnlyLabelCanBeChanged);
            XamlMapAdd(06, "C5",  ElementRoles.CapacitorOptional1,         SocketTypes.OnlyLabelCanBeChanged);
            XamlMapAdd(07, "C6",  ElementRoles.CapacitorSlowStart,         SocketTypes.OnlyLabelCanBeChanged);
            XamlMapAdd(08, "L1",  ElementRoles.Inductor,                   SocketTypes.Normal);
            XamlMapAdd(09, "C9",  ElementRoles.CapacitorOutBulk,           SocketTypes.Normal);
            XamlMapAdd(10, "C11", ElementRoles.CapacitorOutHighFreq,       SocketTypes.Normal);
            XamlMapAdd(11, "C7",  ElementRoles.CapacitorBoot,              SocketTypes.OnlyLabelCanBeChanged);
            XamlMapAdd(12, "C4",  ElementRoles.CapacitorByPass,            SocketTypes.OnlyLabelCanBeChanged);
            // The Validate result is not checked here, and Init still returns normally.
            XamlMapValidate();
        }
    }
}
