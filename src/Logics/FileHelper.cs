/*
 * Small static helpers for file names and file deletion.
 */
using System;

namespace VELVOVEX.Desktop.Logics
{
    public class FileHelper
    {
        public static string ExtractActualFileName(string fileName)
        {
            // Returns the text after the last dot, e.g. "Reports.Sales" gives "Sales"; a name
            // without a dot comes back whole.
            string[] fileNameFragments = fileName.Split('.');
            int fragsLength = fileNameFragments.Length - 1;

            return fileNameFragments[fragsLength]; 
        }

        public static bool Delete(string filePath)
        {
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }

            // Reports true whether or not a file was there to delete.
            return true;
        }
    }
}
