/*
 * Named element IDs for an empty resistor, an empty capacitor and an optional line.
 */
namespace SwitcherPro.BusinessLayer.Enumerations
{
    public enum EmptyElementIDs
    {
        EmptyResistor = 0,
        EmptyCapacitor = 844,
        OptionalLine = 895
    }
}
