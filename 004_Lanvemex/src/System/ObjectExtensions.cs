using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace System
{
	/// <summary>
	/// System.Object extensions. [thread safe] 
    /// System.Object 的 Extension。[执行绪安全]
	/// </summary>
	public static class ObjectExtensions
	{
		/// <summary>
		/// Returns the schema type or element name of the specified value.
        /// 取得 value 指定参数的 schema 型别或元素名称。
		/// </summary>
		/// <param name="value">The value of schema type or element name. The specified value must follow the rule of schema validation. If value equals to a instance of ConfigNode then return a node name. Otherwise return a type name.
        /// schema 型别或元素名称的值, 指定的值必须符合 schema 验证的规则。当值为ConfigNode实例时回传节点名称, 否则回传型别名称。</param>
		[Obsolete("Obfuscator kills this method ;-)")]
		public static string GetSchemaTypeName(this object value)
		{
			// Takes the second space-separated word of ToString(), so the value's ToString() must
			// contain at least one space; otherwise indexing [1] throws IndexOutOfRangeException.
			string strTypeName = value.ToString().Split(' ')[1];

			// A leading bracket marks the generic form, where the node name and the type name are
			// both parsed out of the comma-separated list inside the brackets.
			if (strTypeName.StartsWith("[", StringComparison.Ordinal) == true)
			{
				int nIndex = strTypeName.IndexOf(",", StringComparison.Ordinal) + 1;
				string strNodeName = strTypeName.Substring(nIndex, strTypeName.Length - 1 - nIndex);

				// Stops one character before the last closing bracket, so the slice below leaves
				// out the bracket and the character just before it.
				int nLength = strTypeName.LastIndexOf("]", StringComparison.Ordinal) - 1;
				nIndex = strTypeName.LastIndexOf(",", nLength, nLength, StringComparison.Ordinal) + 1;

				return strTypeName.Substring(nIndex, nLength - nIndex).Replace(".ConfigNode", strNodeName);
			}

			// With no semicolon, IndexOf returns -1, so the +1 gives 0 and the whole word is
			// returned.
			return strTypeName.Substring(strTypeName.IndexOf(Chars.Semicolon) + 1);
		}

		/// <summary>
		/// Returns the property value with the specified object.
        /// 取得指定物件的属性值。
		/// </summary>
		public static object GetPropertyValue(this object value, string propertyName)
		{
			// Finds only public properties; a name that matches more than one overload, such as
			// two indexers, makes GetProperty throw AmbiguousMatchException.
			PropertyInfo property = value.GetType().GetProperty(propertyName);

			// A missing property is reported as ArgumentNullException on propertyName, even though
			// the name itself was not null.
			if (property == null)
				throw new ArgumentNullException(nameof(propertyName));

			return property.GetValue(value, null);
		}

		/// <summary>
		/// Returns a dump string of an object.
        /// 取得一个物件的内含属性与成员值。
		/// </summary>
		public static string ToString4Dump(this object value)
		{
			// The keys come back sorted, so the dump lists members alphabetically and not in
			// declaration order.
			SortedDictionary<string, object> members = value.ToDictionary4Dump();
			StringBuilder builder = StringPool.Get();

			foreach (KeyValuePair<string, object> member in members)
			{
				// A line break goes only between entries, so the text has no trailing newline, and
				// an empty object gives an empty string.
				if (builder.Length > 0)
					builder.AppendLine();

				builder.Append(member.Key + Chars.Equal + member.Value);
			}

			return builder.ToString();
		}

		/// <summary>
		/// Returns a String dictionary with the specified value. [KEY]=Property Name + Field Name [VALUE]=Property Value + Field Value
        /// 取得值回传成字串 Dictionary。[KEY]=属性名称 + 成员名称 [VALUE]=属性值 + 成员值
		/// </summary>
		public static SortedDictionary<string, object> ToDictionary4Dump(this object value)
		{
			SortedDictionary<string, object> dictionary = new SortedDictionary<string, object>();

			if (value == null)
				return dictionary;

			Type type = value.GetType();
			FieldInfo[] fields = type.GetFields();

			for (int i = 0; i < fields.Length; i++)
			{
				FieldInfo field = fields[i];
				object fieldValue = field.GetValue(value);

				// Only public fields are read; private state never shows up in the dump.
				dictionary.ToString4Dump(field.Name, fieldValue);
			}

			PropertyInfo[] properties = type.GetProperties();

			for (int i = 0; i < properties.Length; i++)
			{
				PropertyInfo property = properties[i];

				// Property getters can throw, for example indexers called with no arguments or
				// getters that fail on state, so the exception object itself is stored in place of
				// the value.
				try
				{
					object propertyValue = property.GetValue(value, null);
					// A field and a property with the same name would make Add throw on the
					// duplicate key; the dictionary keys are case-sensitive.
					dictionary.ToString4Dump(property.Name, propertyValue);
				}
				catch (Exception e)
				{
					dictionary.ToString4Dump(property.Name, e);
				}
			}

			return dictionary;
		}

		/// <summary>
		/// To covert a value to string and add to dictionary.
        /// 将值转换成为字串，并加入字典。
		/// </summary>
		private static void ToString4Dump(this SortedDictionary<string, object> dictionary, string name, object value)
		{
			// Strings are IEnumerable of char, so they are kept out of this branch to avoid being
			// listed one character at a time.
			if (value is IEnumerable && (value is string) == false)
			{
				StringBuilder builder = StringPool.Get();
				IEnumerator enumerator = ((IEnumerable)value).GetEnumerator();

				try
				{
					while (enumerator.MoveNext())
					{
						object item = enumerator.Current;

						// Items are joined with comma and space, and null items are written as the
						// Null text; for items 1, null, 3 the result is "1, " + Null + ", 3".
						builder.Append((builder.Length > 0 ? (Strings.Comma + Strings.Space) : string.Empty) + (item?.ToString() ?? Strings.Null));
					}
				}
				finally
				{
					// The enumerator is disposed even when MoveNext or ToString throws partway
					// through the list.
					if (enumerator is IDisposable)
						((IDisposable)enumerator).Dispose();
				}

				dictionary.Add(name, builder.ToString());
				return;
			}

			// Null values are stored as the Null text so the dump never shows an empty value.
			dictionary.Add(name, (value != null) ? value : Strings.Null);
		}
	}
}
