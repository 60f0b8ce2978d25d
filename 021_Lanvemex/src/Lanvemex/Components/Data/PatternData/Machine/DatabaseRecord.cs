/*
 * Stores one database row as separate name-to-value maps per type (int, bool, double, text), plus
 * a null flag per column. Every map is keyed by the lowercased column name, so lookups ignore
 * letter case. A writer fills the record through the Add overloads and the two-argument IsNull,
 * one call per column and type. Readers then use the typed getters, which throw
 * ApplicationException when the column was never stored under that type. The nullable getters read
 * the null flag first, so each column needs its flag recorded before any of them is called.
 */
using System;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// Holds the column values of one row read from the machine database.
    public class DatabaseRecord : IDisposable
    {
        /// <summary>
        /// Each map holds at most one value per lowercased name. A column may sit in several maps
        /// at once when the writer adds it under more than one type.
        /// </summary>
        private readonly Dictionary<string, int> intColumns;
        private readonly Dictionary<string, bool> boolColumns;
        private readonly Dictionary<string, double> doubleColumns;
        private readonly Dictionary<string, string> stringColumns;
        /// <summary>
        /// True marks a column whose value was null. The nullable getters and IsNull(string) read
        /// this map, and a missing entry makes them throw.
        /// </summary>
        private readonly Dictionary<string, bool> isNullColumnFlags;

        public DatabaseRecord()
        {
            this.intColumns = new Dictionary<string, int>();
            this.boolColumns = new Dictionary<string, bool>();
            this.doubleColumns = new Dictionary<string, double>();
            this.stringColumns = new Dictionary<string, string>();
            this.isNullColumnFlags = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Empties every map, so the record holds no columns afterward. It can be filled again;
        /// until then any getter throws.
        /// </summary>
        public void Dispose()
        {
            this.intColumns.Clear();
            this.boolColumns.Clear();
            this.doubleColumns.Clear();
            this.stringColumns.Clear();
            this.isNullColumnFlags.Clear();
        }

        /// <summary>
        /// This overload writes the null flag and the one-argument IsNull reads it. Dictionary.Add
        /// throws ArgumentException if the same name, in any letter case, was flagged before.
        /// </summary>
        public void IsNull(string colName, bool value)
        {
            this.isNullColumnFlags.Add(colName.ToLower(), value);
        }

        /// <summary>
        /// Lowercasing the key means Add("Type_Name", 5) is found by GetInt("TYPE_NAME"). Adding
        /// the same name twice as an int throws ArgumentException.
        /// </summary>
        public void Add(string colName, int value)
        {
            this.intColumns.Add(colName.ToLower(), value);
        }

        public void Add(string colName, bool value)
        {
            this.boolColumns.Add(colName.ToLower(), value);
        }

        public void Add(string colName, double value)
        {
            this.doubleColumns.Add(colName.ToLower(), value);
        }

        public void Add(string colName, string value)
        {
            this.stringColumns.Add(colName.ToLower(), value);
        }

        public int GetInt(string colName)
        {
            if (!this.intColumns.TryGetValue(colName.ToLower(), out int value))
            {
                throw new ApplicationException(string.Format("Database-read error. No value found for Column Name {0}.", colName));
            }

            return value;
        }

        public int? GetNullableInt(string colName)
        {
            // A column flagged null returns null without touching the int map, so it needs no int
            // stored. A column not flagged null but missing from the map still throws.
            if (this.IsNull(colName))
            {
                return null;
            }

            if (!this.intColumns.TryGetValue(colName.ToLower(), out int value))
            {
                throw new ApplicationException(string.Format("Database-read error. No value found for Column Name {0}.", colName));
            }

            return value;
        }

        /// <summary>
        /// Reads a column as the type asked for: a whole number, a flag, a number or a text.
        /// </summary>
        public T GetValue<T>(string colName)
        {
            // The dispatch compares T exactly, so int?, long or float do not match any typed
            // branch and fall through to the text branch.
            object value;
            if (typeof(T) == typeof(int))
            {
                value = this.GetInt(colName);
            }
            else if (typeof(T) == typeof(bool))
            {
                value = this.GetBool(colName);
            }
            else if (typeof(T) == typeof(double))
            {
                value = this.GetDouble(colName);
            }
            else
            {
                // Any other T reads the text, so the cast below succeeds only when the string (or
                // null, for a reference-type T) casts to T, such as string or object; otherwise it
                // throws InvalidCastException.
                value = this.GetString(colName);
            }

            // For int, bool and double the boxed value unboxes to T without error, since each
            // branch boxed exactly that type.
            return (T)value;
        }

        public bool GetBool(string colName)
        {
            if (!this.boolColumns.TryGetValue(colName.ToLower(), out bool value))
            {
                throw new ApplicationException(string.Format("Database-read error. No value found for Column Name {0}.", colName));
            }

            return value;
        }

        public bool? GetNullableBool(string colName)
        {
            if (this.IsNull(colName))
            {
                return null;
            }

            if (!this.boolColumns.TryGetValue(colName.ToLower(), out bool value))
            {
                throw new ApplicationException(string.Format("Database-read error. No value found for Column Name {0}.", colName));
            }

            return value;
        }

        public double GetDouble(string colName)
        {
            if (!this.doubleColumns.TryGetValue(colName.ToLower(), out double value))
            {
                throw new ApplicationException(string.Format("Database-read error. No value found for Column Name {0}.", colName));
            }

            return value;
        }

        public double? GetNullableDouble(string colName)
        {
            if (this.IsNull(colName))
            {
                return null;
            }

            if (!this.doubleColumns.TryGetValue(colName.ToLower(), out double value))
            {
                throw new ApplicationException(string.Format("Database-read error. No value found for Column Name {0}.", colName));
            }

            return value;
        }

        /// <summary>
        /// Returns whatever text was added for the column, which may be null if the writer added
        /// null.
        /// </summary>
        public string GetString(string colName)
        {
            if (!this.stringColumns.TryGetValue(colName.ToLower(), out string value))
            {
                throw new ApplicationException(string.Format("Database-read error. No value found for Column Name {0}.", colName));
            }

            return value;
        }

        /// <summary>
        /// Throws when no flag was recorded for the column, so the nullable getters depend on the
        /// writer flagging every column it stores.
        /// </summary>
        public bool IsNull(string colName)
        {
            if (!this.isNullColumnFlags.TryGetValue(colName.ToLower(), out bool value))
            {
                throw new ApplicationException(string.Format("Database-read error. No value found for Column Name {0}.", colName));
            }

            return value;
        }
    }
}
