/*
 * Provides stateless static helpers that turn dates, amounts and identity numbers into fixed text
 * forms.
 */
using System;

namespace VELVOVEX.Desktop.Logics
{
    public static class FBRLogic
    {
        public static string GetFormattedDate(string inputDate)
        {
            // Parsing uses the current culture. Text that can't be parsed comes back unchanged
            // instead of throwing.
            if (DateTime.TryParse(inputDate, out DateTime outputDate))
            {
                return outputDate.ToString("yyyy-MM-dd");
            }

            return inputDate;
        }

        /// <summary>
        /// 7.5m gives "7.50" and 0.456m gives "0.46". The decimal separator follows the current
        /// culture.
        /// </summary>
        public static string GetValueWithTwoDecimalPlaces(decimal amt)
        {
            return amt.ToString("0.00");
        }

        public static string GetValueWithTwoDecimalPlaces(double amt)
        {
            return amt.ToString("0.00");
        }

        public static string GetValidNtnOrCnic(string ntnOrCnic)
        {
            // A 9-character value such as 1234567-8 loses its hyphen and its last digit, becoming
            // 1234567. Any other length only has its hyphens removed. The input must not be null.
            if (ntnOrCnic.Length == 9)
            {
                return ntnOrCnic.Replace("-", "").Substring(0, 7);
            }
            else
            {
                return ntnOrCnic.Replace("-", "");
            }
        }
    }
}
