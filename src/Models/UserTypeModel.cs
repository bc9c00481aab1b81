/*
 * Holds a user type id and name; the name defaults to empty.
 */
namespace VELVOVEX.Desktop.Models
{
    public class UserTypeModel
    {
        public int UserTypeId { get; set; }
        public string UserType { get; set; } = string.Empty;
    }
}
