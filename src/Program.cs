/*
 * Starts the app with a modal login and runs MainForm only when the login ends with OK; any other
 * result returns from Main. LoadSession, called by LoginForm, fills the static properties that
 * later forms read. These are the user, their client business and lookup lists from the FBR and
 * other connections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VELVOVEX.Desktop.FBRDataAccess;
using VELVOVEX.Desktop.FBRModels;
using VELVOVEX.Desktop.Logics;
using VELVOVEX.Desktop.Models;
using VELVOVEX.Desktop.TALREVODataAccess;

namespace VELVOVEX.Desktop
{
    public static class Program
    {
        public static UserModel LoggedInUser { get; set; }
        public static ClientBusinessModel ClientBusiness { get; set; }
        public static List<ProvinceModel> Provinces { get; set; }
        public static List<CityModel> Cities { get; set; }
        public static List<TransTypeModel> TransTypes { get; set; }
        public static string StartUpPath { get; set; }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (var login = new LoginForm())
            {
                if (login.ShowDialog() != DialogResult.OK)
                    return;
            }
            Application.Run(new MainForm());
        }

        public static void LoadSession(UserModel user)
        {
            var converter = new DataConverter();
            var fbrData = new MainData(ConnString.FBR);

            LoggedInUser = user;
            // FirstOrDefault leaves ClientBusiness null when the client has no business row, a
            // case MainForm's title handles with ?.
            ClientBusiness = converter.ConvertToList<ClientBusinessModel>(new ClientBusinessData().GetDataDt(user.ClientId)).FirstOrDefault();
            // Provinces are ordered by id and cities by name, both read with plain queries on the
            // FBR connection.
            Provinces = converter.ConvertToList<ProvinceModel>(fbrData.ExecuteQueryDt("SELECT * FROM Provinces ORDER BY ProvinceId;"));
            Cities = converter.ConvertToList<CityModel>(fbrData.ExecuteQueryDt("SELECT * FROM Cities ORDER BY CityName;"));
            TransTypes = converter.ConvertToList<TransTypeModel>(new TransTypeData().GetDataDt());
            StartUpPath = Application.StartupPath;
        }
    }
}
