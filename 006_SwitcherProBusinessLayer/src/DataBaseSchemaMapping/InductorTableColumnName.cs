/*
 * Supplies inductor table column names as static strings, each matching its field name.
 */
namespace SwitcherPro.BusinessLayer.DataBaseSchemaMapping
{
    public static class InductorTableColumnName
    {
        public static string GUID = "GUID";
        public static string RMSRating = "RMSRating";
    }
}
