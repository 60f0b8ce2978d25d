namespace System.Data.Common
{
    using System;
    using System.Collections.Generic;

    public static class DbDataReaderExtensions
    {
        public static Dictionary<string, List<object>> GetCompleteResult(this DbDataReader reader)
        {
            // Columns are collected first and matched to names later, so index i of this list must
            // stay aligned with schema row i.
            List<List<object>> l = new List<List<object>>(); // hold all rows in columnwise lists
            for (int col = 0; col < reader.FieldCount; col++)
            {
                l.Add(new List<object>()); // one List per column
            }

            // Reading consumes the reader, so it cannot be enumerated again afterwards. An empty
            // result still yields one empty list per column.
            while (reader.Read()) // go through all rows
            {
                for (int col = 0; col < reader.FieldCount; col++)
                {
                    if (reader[col] != DBNull.Value)
                    {
                        l[col].Add(reader[col]);  // values are added to the appropriate column list
                    }
                    else
                    {
                        // DBNull is stored as a plain null, so callers test for null instead of
                        // DBNull.Value.
                        l[col].Add(null);  // regard DBNull.Value as null
                    }
                }
            }

            // Without schema information the collected rows are thrown away and null is returned.
            DataTable schemaTable = reader.GetSchemaTable();
            if (schemaTable != null)
            {
                int columnNameIdx = schemaTable.Columns.IndexOf("ColumnName"); // from MSDN: The name of the column. In combination with the BaseTableName column value, this value forms a three-part name that identifies a column uniquely.
                Dictionary<string, List<object>> returnValue = new Dictionary<string, List<object>>();
                int idx = 0;
                foreach (DataRow row in schemaTable.Rows) // use schema information to associate the right column name to the collected values
                {
                    // When two columns share a name, as with an unaliased join of two identically
                    // named columns, later ones get a numeric suffix so that no column is lost.
                    string name = row[columnNameIdx].ToString();
                    string key = name;
                    for (int n = 1; returnValue.ContainsKey(key); n++)
                    {
                        key = name + "_" + n;
                    }
                    returnValue.Add(key, l[idx]);
                    idx++;;
                }
                return returnValue;
            }

            return null;
        }

        /// <summary>
        /// The argument is used only to infer T, so it allows building a list of an anonymous type.
        /// </summary>
        public static List<T> ListOfType<T>(this T type)
        {
            return new List<T>();
        }
    }
}
