/*
 * Holds a rate's integer id, text description and decimal value.
 */
namespace VELVOVEX.Desktop.FBRModels
{
    public class RateModel
    {
        public int ratE_ID { get; set; }
        public string ratE_DESC { get; set; }
        public decimal ratE_VALUE { get; set; }
    }
}
