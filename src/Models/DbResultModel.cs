/*
 * Carries a database outcome. Only ResultCode 1 counts as success.
 */
namespace VELVOVEX.Desktop.Models
{
    public class DbResultModel
    {
        public int ResultCode { get; set; }

        public bool IsSuccess => ResultCode == 1;

        public string ResultMessage { get; set; }
    }
}
