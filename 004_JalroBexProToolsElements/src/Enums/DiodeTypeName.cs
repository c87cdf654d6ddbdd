/*
 * Numbered 1 to 6, so the default value 0 names no member.
 */
namespace JalroBex.ProTools.Elements.Enums
{
    public enum DiodeTypeName
    {
        Fast = 1,
        UltraFast = 2,
        Schottky = 3,
        Rectifier = 4,
        Zener = 5,
        SBRDiode = 6
    }
}
