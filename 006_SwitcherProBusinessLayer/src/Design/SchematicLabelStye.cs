namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Defines the schematic drawing label style.
    /// </summary>
    public enum SchematicLabelStye
    {
        BlueBold = 0,
        BlackNormal = 1
    }
}
