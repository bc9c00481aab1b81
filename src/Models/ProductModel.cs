/*
 * Holds a product and its tax setup, inheriting audit stamps. Each shown description pairs with an
 * id: TransType with TransTypeId, TaxRate with TaxRateId, Sro with SroId, UoM with UoMId and
 * SroItem with SroItemId.
 */
using System.ComponentModel;

namespace VELVOVEX.Desktop.Models
{
    public class ProductModel : AuditModel
    {
        public int ProductId { get; set; }

        /// <summary>
        /// DisplayName sets the header text when bound to a grid. Properties without one show their
        /// own name.
        /// </summary>
        [DisplayName("Product Code")]
        public string ProductCode { get; set; } = string.Empty;

        [DisplayName("Product Desc")]
        public string ProductDesc { get; set; } = string.Empty;

        [DisplayName("Product Price")]
        public decimal Price { get; set; }

        [DisplayName("Trans Type")]
        public string TransType { get; set; } = string.Empty;

        public int TransTypeId { get; set; }

        [DisplayName("Tax%")]
        public string TaxRateDesc { get; set; } = string.Empty;

        /// <summary>
        /// Kept as text, not as a number.
        /// </summary>
        [DisplayName("Tax Value")]
        public string TaxRateValue { get; set; } = string.Empty;

        public int TaxRateId { get; set; }

        [DisplayName("Sro Ser#")]
        public string SroSerNo { get; set; } = string.Empty;

        [DisplayName("Sro Desc")]
        public string SroDesc { get; set; } = string.Empty;

        public int SroId { get; set; }

        [DisplayName("HS Code")]
        public string HsCode { get; set; } = string.Empty;

        [DisplayName("UoM")]
        public string UoMDesc { get; set; } = string.Empty;
        public int UoMId { get; set; }

        [DisplayName("Sro Item")]
        public string SroItemDesc { get; set; } = "-";

        public int SroItemId { get; set; }

        [DisplayName("Product Type")]
        public bool IsProduct { get; set; }

        public int ClientBusinessId { get; set; }
        public int ProductCategoryId { get; set; }
    }
}
