/*
 * Rewrites an object's readable and writable string properties in place: TrimAll trims surrounding
 * whitespace, and CleanStringProperties also strips every line break before trimming. Null objects
 * and null or empty strings are left as they are.
 */
using System;
using System.Linq;
using System.Reflection;

namespace VELVOVEX.Desktop.Logics
{
    public class DataTrimmer
    {
        public static void TrimAll<T>(T obj)
        {
            if (obj == null) return;

            // Uses the runtime type, so subclass properties are included; CleanStringProperties
            // reflects on T instead.
            var properties = obj.GetType().GetProperties()
                .Where(p => p.PropertyType == typeof(string) && p.CanRead && p.CanWrite);

            foreach (var property in properties)
            {
                string value = (string)property.GetValue(obj);
                if (!String.IsNullOrEmpty(value))
                {
                    property.SetValue(obj, value.Trim());
                }
            }
        }

        public static void CleanStringProperties<T>(T model)
        {
            if (model == null) return;

            var stringProperties = typeof(T)
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.PropertyType == typeof(string) && p.CanRead && p.CanWrite);

            foreach (var property in stringProperties)
            {
                var propertyValue = (string)property.GetValue(model);
                if (!String.IsNullOrEmpty(propertyValue))
                {
                    // Removes CRLF, lone CR and LF anywhere, then trims: "a\r\nb \n" becomes "ab".
                    property.SetValue(model, System.Text.RegularExpressions.Regex.Replace(propertyValue, @"\r\n?|\n", "").Trim());
                }
            }
        }
    }
}
