/*
 * Holds a warehouse's code, name and location, with audit stamps inherited.
 */
namespace VELVOVEX.Desktop.Models
{
    public class WarehouseModel : AuditModel
    {
        public int WarehouseId { get; set; }
        public string WHCode { get; set; } = string.Empty;
        public string WHName { get; set; } = string.Empty;
        public string Location { get; set; } = string.Empty;
    }
}
