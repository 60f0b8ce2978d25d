/*
 * Builds the evidence message for a bulk import that finds parameter table entries without a valid
 * index, and keeps the table name for callers.
 */
using JetBrains.Annotations;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Exceptions
{
	public sealed class TableImportEvidenceMessage : EvidenceMessage
	{
		private const string _tableNoValidIndex = "There are entries in the table {0} with no valid index";

		public string Table
		{
			get;
			private set;
		}

		public TableImportEvidenceMessage([NotNull]string tableName)
			: base("ImportBulk", EVIDENCE_MESSAGE_CODE.NOT_OK, null)
		{
			// Inserts the table name at {0}, so "Speeds" gives "There are entries in the table
			// Speeds with no valid index".
			this.Message = string.Format(_tableNoValidIndex, tableName);
			this.UserMessage = "There are values in a parameter table that have no valid index";
			this.LogRequest = true;
			this.Table = tableName;

		}
	}
}
