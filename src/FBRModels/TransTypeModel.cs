/*
 * Pairs a transaction type id with its description text.
 */
namespace VELVOVEX.Desktop.FBRModels
{
    public class TransTypeModel
    {
        public int TransactionTypeId { get; set; }
        public string TransactionTypeDesc { get; set; } = string.Empty;
    }
}
