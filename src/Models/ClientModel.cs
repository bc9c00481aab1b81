/*
 * Describes a client by name, mobile number, email and location. ClientBusinessModel and UserModel
 * carry its ClientId.
 */
namespace VELVOVEX.Desktop.Models
{
    public class ClientModel : AuditModel
    {
        public int ClientId { get; set; }
        public string ClientName { get; set; } = string.Empty;
        public string MobileNo { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string Province { get; set; } = string.Empty;
        public string City { get; set; } = string.Empty;
        public string Address { get; set; } = string.Empty;
    }
}
