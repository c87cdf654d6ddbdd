/*
 * Classifies design messages as primary, secondary or general, numbered 0 to 2.
 */
namespace SwitcherPro.BusinessLayer.Design
{
    public enum DesignMessageTypes
    {
        PrimaryMessage = 0,
        SecondaryMessage = 1,
        GeneralMessage = 2
    }
}
