/*
 * Exposes read-only Sintral line counts and buffer widths for a machine, filled once from a single
 * database row. Save returns null and Load returns false without reading the node, so nothing is
 * persisted to XML.
 */
using System;
using System.Linq;
using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;

namespace A
{
	internal sealed class McAttribSintral : IMcAttribSintral, IDataContract
	{
		/// <summary>
		/// Holds every value behind the getters. Only the database constructor writes it, so a
		/// parameterless instance reports null and zeros.
		/// </summary>
		private readonly SintralData data = new SintralData();

		public McAttribSintral()
		{}

		// Constructor for Database.
		public McAttribSintral(MachineDataBase machineData, int id)
		{
			// Exactly one row must match the id; otherwise ArgumentException is thrown before any
			// field is set.
			var predicate = Generator.J(70811) + HFA.Filter(id);

			var enumerable = machineData.QuerySingleTable(predicate);

			if (!(enumerable.Any()))
				throw new ArgumentException(message: HFA.ErrorNotFound(id));

			if (enumerable.Count() > 1)
				throw new ArgumentException(message: HFA.ErrorMultpleInstances(id));

			data.TypeNameSintral = enumerable.First().GetString(HFA.Identifier(270));
			data.JacLineCount = enumerable.First().GetInt(HFA.Identifier(271));
			data.SintralLineCount = enumerable.First().GetInt(HFA.Identifier(272));
			data.PABufferWidth = enumerable.First().GetInt(HFA.Identifier(273));
			data.PANPBufferWidth = enumerable.First().GetInt(HFA.Identifier(274));
			data.SintralLinesWidth = enumerable.First().GetInt(HFA.Identifier(275));
		}

		public string TypeNameSintral
		{
			get { return data.TypeNameSintral; }
		}

		public int JacLineCount
		{
			get { return data.JacLineCount; }
		}

		public int SintralLineCount
		{
			get { return data.SintralLineCount; }
		}

		public int SintralLinesWidth
		{
			get { return data.SintralLinesWidth; }
		}

		public int PABufferWidth
		{
			get { return data.PABufferWidth; }
		}

		public int PANPBufferWidth
		{
			get { return data.PANPBufferWidth; }
		}

		public XElement Save(IStorageSchema schema, XElement targetNode)
		{
			return null;
		}
		internal sealed class SintralData
		{
			public string TypeNameSintral;
			public int JacLineCount;
			public int SintralLineCount;
			public int SintralLinesWidth;
			public int PABufferWidth;
			public int PANPBufferWidth;
		}

		#region IDataContract Members

		public bool Load(XElement node)
		{
			return false;
		}

		#endregion
	}

}
