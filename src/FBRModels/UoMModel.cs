/*
 * Pairs an integer uoM_ID with a text description.
 */
namespace VELVOVEX.Desktop.FBRModels
{
    public class UoMModel
    {
        public int uoM_ID { get; set; }
        public string description { get; set; }
    }
}
