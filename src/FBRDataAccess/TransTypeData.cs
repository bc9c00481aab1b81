/*
 * Loads the whole TransTypes table through MainData on the FBR connection string and hands it back
 * as a DataTable.
 */
using System.Collections.Generic;
using System.Data;
using VELVOVEX.Desktop.Logics;

namespace VELVOVEX.Desktop.FBRDataAccess
{
    public class TransTypeData
    {
        MainData _mainData = new MainData(ConnString.FBR);

        public DataTable GetDataDt()
        {
            // The query has no filter, so it passes an empty parameter list and returns every row
            // and column.
            var dt = _mainData.ExecuteQueryDt(
                "SELECT * FROM TransTypes;",
                new List<KeyValuePair<string, object>>() {
                });
            return dt;
        }
    }
}
