/*
 * Carries three strings: status code, registration number and registration type.
 */
namespace VELVOVEX.Desktop.FBRModels
{
    public class RegistrationTypeModel
    {
        public string statuscode { get; set; }
        public string REGISTRATION_NO { get; set; }
        public string REGISTRATION_TYPE { get; set; }
    }
}
