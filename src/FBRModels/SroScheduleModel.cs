/*
 * Holds two integers, srO_ID and serNo, and the text srO_DESC.
 */
namespace VELVOVEX.Desktop.FBRModels
{
    public class SroScheduleModel
    {
        public int srO_ID { get; set; }
        public int serNo { get; set; }
        public string srO_DESC { get; set; }
    }
}
