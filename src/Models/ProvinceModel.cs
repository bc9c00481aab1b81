/*
 * Pairs a province id with its description text, which starts empty.
 */
namespace VELVOVEX.Desktop.Models
{
    public class ProvinceModel
    {
        public int ProvinceId { get; set; }
        public string ProvinceDesc { get; set; } = string.Empty;
    }
}
