/*
 * Builds SQL Server connection strings for three databases on one server, differing only in
 * Initial Catalog; the host comes from HostingConfig.GetServerIP and the credentials from the
 * DbUser and DbPassword appSettings entries, reread on every call.
 */
using System.Configuration;

namespace VELVOVEX.Desktop.Logics
{
    public class GlobalConfig
    {
        public static string GetVELVOVEXConnStr()
        {
            // A missing appSettings key yields null, which concatenates as empty text.
            return @"Data Source=" + HostingConfig.GetServerIP() + ";Initial Catalog=TIMSDB;User ID=" + ConfigurationManager.AppSettings["DbUser"] + ";Password=" + ConfigurationManager.AppSettings["DbPassword"];
        }

        public static string GetBeldarioConnStr() 
        {
            return @"Data Source=" + HostingConfig.GetServerIP() + ";Initial Catalog=BeldarioDB;User ID=" + ConfigurationManager.AppSettings["DbUser"] + ";Password=" + ConfigurationManager.AppSettings["DbPassword"];
        }

        public static string GetFBRConnStr() 
        {
            return @"Data Source=" + HostingConfig.GetServerIP() + ";Initial Catalog=FBRDB;User ID=" + ConfigurationManager.AppSettings["DbUser"] + ";Password=" + ConfigurationManager.AppSettings["DbPassword"];
        }
    }
}
