/*
 * Describes a client business: owner and business names, ShortName, Ntn, Cnic, contact and
 * location text, the dates SubDate and SubExpiryDate, SbxStr and PrdStr, and IsProductionReady.
 * ClientId holds the same key as ClientModel.ClientId.
 */
using System;

namespace VELVOVEX.Desktop.Models
{
    public class ClientBusinessModel : AuditModel
    {
        public int ClientBusinessId { get; set; }
        public string OwnerName { get; set; } = string.Empty;
        public string BusinessName { get; set; } = string.Empty;
        public string ShortName { get; set; } = string.Empty;
        public string Ntn { get; set; } = string.Empty;
        public string Cnic { get; set; } = string.Empty;
        public string PhoneNo { get; set; } = string.Empty;
        public string Province { get; set; } = string.Empty;
        public string City { get; set; } = string.Empty;
        public string Address { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string Website { get; set; } = string.Empty;
        public string Type { get; set; } = string.Empty;
        /// <summary>
        /// DateTime is a value type, so an unset date is DateTime.MinValue rather than null; test
        /// for that before comparing dates.
        /// </summary>
        public DateTime SubDate { get; set; }
        public DateTime SubExpiryDate { get; set; }
        public string SbxStr { get; set; } = string.Empty;
        public string PrdStr { get; set; } = string.Empty;
        public bool IsProductionReady { get; set; }
        public int ClientId { get; set; }
    }
}
