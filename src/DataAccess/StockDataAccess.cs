/*
 * Fetches the stock report for the current client by calling uspGetStockReport with
 * Program.ClientBusiness.ClientBusinessId, which must be set before the call.
 */
using System.Collections.Generic;
using System.Data;
using VELVOVEX.Desktop.Logics;

namespace VELVOVEX.Desktop.DataAccess
{
    public class StockDataAccess
    {
        MainData _mainData = new MainData(ConnString.VELVOVEX);

        public DataTable GetStockReportDataDt()
        {
            var dt = _mainData.ExecuteProcedureDt(
                "uspGetStockReport",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair < string, object >("@ClientBusinessId", Program.ClientBusiness.ClientBusinessId),
                });
            return dt;
        }
    }
}
