/*
 * Declares a class with only an empty constructor and no state.
 */
namespace VELVOVEX.Desktop.Logics
{
    public class ProductUploaderLogic
    {
        public ProductUploaderLogic()
        {
        }
    }
}
