/*
 * Turns DataTable rows into new objects of type T by reflection, copying each cell into the public
 * property whose name matches its column, ignoring case. ConvertToList builds one object per row;
 * Convert builds the single object for a table that must hold exactly one row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace VELVOVEX.Desktop.Logics
{
    public class DataConverter
    {
        public List<T> ConvertToList<T>(DataTable dt)
        {
            // Lowercased once so each property lookup is case-insensitive: property CustomerId
            // matches column customerid, and properties with no column are left at their defaults.
            var columnNames = dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName.ToLower()).ToList();
            var properties = typeof(T).GetProperties();

            return dt.AsEnumerable().Select(row =>
                                            {
                                                // Needs a public parameterless constructor on T.
                                                var o = Activator.CreateInstance<T>();

                                                foreach (var pro in properties)
                                                {
                                                    if (columnNames.Contains(pro.Name.ToLower()))
                                                    {
                                                        var val = row[pro.Name];
                                                        if (val == DBNull.Value)
                                                        {
                                                            // DBNull becomes null so nullable and reference-type
                                                            // properties read as null.
                                                            pro.SetValue(o, null);
                                                        }
                                                        else
                                                        {
                                                            // The value is assigned without conversion, so the
                                                            // column's type must fit the property; a string
                                                            // column into an int property throws.
                                                            pro.SetValue(o, val);
                                                        }
                                                    }
                                                }

                                                return o;
                                            }).ToList();
        }

        public T Convert<T>(DataTable dt)
        {
            var columnNames = dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName.ToLower()).ToList();
            var properties = typeof(T).GetProperties();

            // Single throws InvalidOperationException when the table has zero rows or more than
            // one.
            return dt.AsEnumerable().Select(row =>
            {
                var o = Activator.CreateInstance<T>();

                foreach (var pro in properties)
                {
                    if (columnNames.Contains(pro.Name.ToLower()))
                    {
                        var val = row[pro.Name];
                        if (val == DBNull.Value)
                        {
                            pro.SetValue(o, null);
                        }
                        else
                        {
                            pro.SetValue(o, val);
                        }
                    }
                }

                return o;
            }).Single();
        }
    }
}
