/*
 * Holds a city, its province id and its name, which defaults to empty.
 */
namespace VELVOVEX.Desktop.Models
{
    public class CityModel
    {
        public int CityId { get; set; }
        public int ProvinceId { get; set; }
        public string CityName { get; set; } = string.Empty;
    }
}
