/*
 * Pairs an integer item id with its text description.
 */
namespace VELVOVEX.Desktop.FBRModels
{
    public class SroItemModel
    {
        public int srO_ITEM_ID { get; set; }
        public string srO_ITEM_DESC { get; set; }
    }
}
