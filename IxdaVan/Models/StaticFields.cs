/*
 * Keeps one page name in a single static, app-wide field.
 */
namespace IxdaVan.Models
{
    public static class StaticFields
    {
        public static string PageName;
    }
}
