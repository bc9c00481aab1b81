/*
 * Declares a class with no members; nothing here reads or writes data.
 */
namespace VELVOVEX.Desktop.FBRDataAccess
{
    public class UoMData
    {
    }
}
