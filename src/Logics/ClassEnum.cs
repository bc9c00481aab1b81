/*
 * Declares PurchaseType nested inside Enums; None is zero, the default value.
 */
namespace VELVOVEX.Desktop.Logics
{
    public class Enums
    {
        public enum PurchaseType
        {
            None,
            Import,
            Local
        }
    }
}
