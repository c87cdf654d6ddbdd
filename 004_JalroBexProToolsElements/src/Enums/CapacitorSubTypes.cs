/*
 * Numbered 1 to 7, so an unset variable holds 0, which names no member.
 */
namespace JalroBex.ProTools.Elements.Enums
{
    public enum CapacitorSubTypes
    {
        Electrolytic = 1,
        Organic = 2,
        OSCON = 3,
        POSCAP = 4,
        Tantalum = 5,
        NA = 6,
        Ceramic = 7
    }
}
