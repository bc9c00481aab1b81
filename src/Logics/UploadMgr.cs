using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExcelDataReader;
using System.Data;
using System.Text;
using VELVOVEX.Desktop.Models;
using VELVOVEX.Desktop.FBRModels;
using VELVOVEX.Desktop.FBRDataAccess;

namespace VELVOVEX.Desktop.Logics
{
    public static class UploadMgr
    {
        private static UoMData _uomData = new UoMData();
        private static TransTypeData _transTypeData = new TransTypeData();

        public static List<ProductModel> ReadExcelFile(string filePath)
        {
            List<ProductModel> list = new List<ProductModel>();

            // Required to read old .xls file
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
            {
                using (var reader = ExcelReaderFactory.CreateReader(stream))
                {
                    // UseHeaderRow turns the first sheet row into column names, so the sheet needs
                    // Description, Price, TransType, HS. Code and Unit headers.
                    var dtSetConfiguration = new ExcelDataSetConfiguration()
                    {
                        ConfigureDataTable = (_) => new ExcelDataTableConfiguration()
                        {
                            UseHeaderRow = true
                        }
                    };

                    var dtSet = reader.AsDataSet(dtSetConfiguration);
                    // Only the first worksheet is read.
                    DataTable dt = dtSet.Tables[0];
                    
                    foreach (DataRow row in dt.Rows)
                    {
                        ProductModel pm = new ProductModel();
                        // ProductCode is filled from Description as well; no separate code column
                        // is read.
                        pm.ProductCode = row["Description"].ToString();
                        pm.ProductDesc = row["Description"].ToString();
                        // A blank Price cell arrives as DBNull, which Convert.ToDecimal rejects,
                        // aborting the whole read.
                        pm.Price = Convert.ToDecimal(row["Price"]);
                        // Program.TransTypes must contain this exact description, or transType is
                        // null and the next line throws.
                        TransTypeModel transType =  Program.TransTypes.Where(x => x.TransactionTypeDesc == "Goods at standard rate (default)").FirstOrDefault();
                        pm.TransTypeId = transType.TransactionTypeId;
                        pm.TransType = row["TransType"].ToString();
                        // Every row gets the same fixed rate id and 18% rate, whatever the sheet
                        // holds.
                        pm.TaxRateId = 728;
                        pm.TaxRateDesc = "18%";
                        pm.TaxRateValue = "18";
                        pm.SroId = 0;
                        pm.SroSerNo = string.Empty;
                        pm.SroDesc = string.Empty;
                        pm.HsCode = row["HS. Code"].ToString();
                        pm.UoMId = GetUoMId(row["Unit"].ToString());
                        pm.UoMDesc = row["Unit"].ToString();
                        pm.SroItemId = 0;
                        pm.SroItemDesc = "-";
                        pm.IsProduct = true;
                        pm.IsActive = true;
                        // Program.ClientBusiness must be set before any file is read.
                        pm.ClientBusinessId = Program.ClientBusiness.ClientBusinessId;
                        list.Add(pm);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Exact, case-sensitive match on the Unit text. Anything else maps to -1, so "kg" gives
        /// -1.
        /// </summary>
        public static int GetUoMId(string uom)
        {
            if (uom == "KG")
            {
                return 13;
            }
            else if (uom == "Numbers, pieces, units")
            {
                return 69;
            }
            else if (uom == "Meter")
            {
                return 118;
            }
            else
            {
                return -1;
            }
        }
    }
}
