/*
 * Checks email, phone, NTN and CNIC strings and returns true or false. None of the methods accepts
 * null.
 */
using System.Text.RegularExpressions;

namespace VELVOVEX.Desktop.Logics
{
    public static class ValidationMgr
    {
        public static bool ValidateEmail(string email)
        {
            string pattern = @"^[a-zA-Z0-9]+([._%+-]?[a-zA-Z0-9]+)*@[a-zA-Z0-9-]+(\.[a-zA-Z]{2,})+$";

            return Regex.IsMatch(email.Trim(), pattern);
        }

        public static bool ValidatePhoneOrMobileNo(string number)
        {
            // The length is counted before trimming, so surrounding spaces count toward the 11.
            // The pattern allows an optional 0, 92 or +92 prefix. After it comes either 3 with
            // nine digits or a nonzero digit with 8–10 more.
            if (number.Length < 11)
                return false;
            else
            {
                string pattern = @"^(?:\+92|92|0)?(?:3\d{9}|[1-9]\d{8,10})$";
                return Regex.IsMatch(number.Trim(), pattern);
            }
        }

        public static bool ValidateNtn(string ntn)
        {
            // Accepts exactly seven digits, a hyphen and one digit, such as 1234567-8.
            if (Regex.IsMatch(ntn, @"^\d{7}-\d$") && ntn.Trim().Length == 9)
                return true;
            else
                return false;
        }

        public static bool ValidateCnic(string cnic)
        {
            // Only the trimmed length is checked, so any 13 characters pass.
            return cnic.Trim().Length == 13;
        }
    }
}
