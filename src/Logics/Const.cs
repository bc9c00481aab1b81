/*
 * Holds string keys whose values equal property names of the models, such as WarehouseModel's
 * WarehouseId, WHCode and WHName, ProductModel's ProductId and CityModel's CityName. Code can name
 * those properties by string through these keys. The class has no state of its own, and its
 * constructor does nothing.
 */
namespace VELVOVEX.Desktop.Logics
{
    public class Const
    {
        public Const() { }

        /// <summary>
        /// These first six are plain static fields, not const or readonly. They are read at run
        /// time, so any assignment anywhere changes the value for every caller.
        /// </summary>
        public static string Invalid = "Invalid";
        public static string Valid = "Valid";
        public static string Import = "Import";
        public static string WarehouseId = "WarehouseId";
        public static string WHCode = "WHCode";
        public static string WHName = "WHName";
        /// <summary>
        /// The const members from here on are fixed at compile time and copied into each caller.
        /// Changing one means rebuilding everything that uses it.
        /// </summary>
        public const string Unregistered = "Unregistered";
        public const string Registered = "Registered";
        public const string Individual = "Individual";
        public const string BusinessName = "BusinessName";
        public const string BusinessEntityId = "BusinessEntityId";
        public const string Location = "Location";
        public const string ClientId = "ClientId";
        public const string ClientName = "ClientName";
        public const string ClientBusinessId = "ClientBusinessId";
        public const string FullName = "FullName";
        public const string CustomerId = "CustomerId";
        public const string ProductId = "ProductId";
        public const string ProductCode = "ProductCode";
        public const string ProductDesc = "ProductDesc";
        public const string CityId = "CityId";
        public const string CityName = "CityName";
        public const string ProvinceId = "ProvinceId";
        public const string ProvinceDesc = "ProvinceDesc";
        public const string HsCodeId = "HsCodeId";
        public const string HsCodeDesc = "HsCodeDesc";
        public const string TransactionTypeId = "TransactionTypeId";
        public const string TransactionTypeDesc = "TransactionTypeDesc";
        public const string UserTypeId = "UserTypeId";
        public const string UserType = "UserType";
    }
}
