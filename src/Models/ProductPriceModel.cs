/*
 * Holds a product price and the moment it takes effect. It is linked by ProductId and has its own
 * creator stamp.
 */
using System;

namespace VELVOVEX.Desktop.Models
{
    public class ProductPriceModel
    {
        public int PriceId { get; set; }
        public int ProductId { get; set; }
        public decimal ProductPrice { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedAt { get; set; }
    }
}
