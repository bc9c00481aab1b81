/*
 * Describes a user by name, password, contact details and UserTypeId, and inherits AuditModel.
 * ClientId matches ClientModel.ClientId.
 */
namespace VELVOVEX.Desktop.Models
{
    public class UserModel : AuditModel
    {
        public int UserId { get; set; }
        public string FullName { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string MobileNo { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public int UserTypeId { get; set; }
        public int ClientId { get; set; }
    }
}
