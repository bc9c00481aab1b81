namespace VELVOVEX.Desktop.Logics
{
    public class GlobalConfig
    {
        public static string GetVELVOVEXConnStr()
        {
            return @"Data Source=" + HostingConfig.GetServerIP() + ";Initial Catalog=TIMSDB;User ID=apiuser;Password=<password>;TrustServerCertificate=True";
        }

        public static string GetBeldarioConnStr() 
        {
            return @"Data Source=" + HostingConfig.GetServerIP() + ";Initial Catalog=BeldarioDB;User ID=apiuser;Password=<password>;TrustServerCertificate=True";
        }

        public static string GetFBRConnStr() 
        {
            return @"Data Source=" + HostingConfig.GetServerIP() + ";Initial Catalog=FBRDB;User ID=apiuser;Password=<password>;TrustServerCertificate=True";
        }
    }
}
