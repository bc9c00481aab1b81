/*
 * Describes one business party by names, Ntn, Cnic, location, contact and type fields, and
 * inherits AuditModel. Every string starts as an empty string, so fields that were never filled
 * read as "" rather than null.
 */
namespace VELVOVEX.Desktop.Models
{
    public class BusinessEntityModel : AuditModel
    {
        public int BusinessEntityId { get; set; }
        public string FullName { get; set; } = string.Empty;
        public string BusinessName { get; set; } = string.Empty;
        public string Ntn { get; set; } = string.Empty;
        public string Cnic { get; set; } = string.Empty;
        public string Province { get; set; } = string.Empty;
        public string City { get; set; } = string.Empty;
        public string Address { get; set; } = string.Empty;
        public string RegistrationType { get; set; } = string.Empty;
        public string BusinessType { get; set; } = string.Empty;
        public string EntityType { get; set; } = string.Empty;
        public string PhoneNo { get; set; } = string.Empty;
        public string MobileNo { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string Website { get; set; } = string.Empty;
        /// <summary>
        /// Carries the same key as ClientBusinessModel.ClientBusinessId and stays zero until it is
        /// assigned.
        /// </summary>
        public int ClientBusinessId { get; set; }
    }
}
