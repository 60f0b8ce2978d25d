namespace FormulaBrowser.DataClasses
{
	using System.Diagnostics.CodeAnalysis;
	using JetBrains.Annotations;
	using System.Runtime.CompilerServices;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using A;

	/// <summary>
	/// An implementation of a reference to a table of knitting ranges.
	/// </summary>
	internal sealed class RefKnittingRangeTable : TableRefCollection<ITableItemRefKnittingRange>, ITableRefKnittingRange
	{
		#region Constructors and Destructors

		/// <summary>
		/// The max stitch count.
		/// </summary>
		private const ushort MaxStitchCount = 99;

		/// <summary>
		/// Initializes a new instance of the <see cref="RefKnittingRangeTable"/> class.
		/// </summary>
		/// <param name="dataPresenter">The data presenter.</param>
		public RefKnittingRangeTable([NotNull] ITableDataPresenter dataPresenter)
			: base(dataPresenter)
		{
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Creates a new empty item of the type of data the table holds.
		/// </summary>
		/// <returns>Returns the new item in the table.</returns>
		public override ITableItemRefKnittingRange CreateItem()
		{
			return new TableItemRefKnittingRange(null);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the type of the data.
		/// </summary>
		public override TableKind Kind
		{
			get
			{
				return TableKind.KnittingRangeType;
			}
		}

		/// <summary>
		/// Main keys 0 to 655 are probed with sub key 0, in the knitting range key layout that its
		/// rows read (main * 100 + sub). The first main key without a sub key 0 entry counts as
		/// free, even if it has other sub keys.
		/// </summary>
		public Key16 GetNextFreeMainKey()
		{
			Key16 result = Key16.Empty;

			for (ushort i = 0; i <= 655; i += 1)
			{
				if (this.ContainsKey(result = result.CreateKnittingRangeKey(i, 0)))
				{
					continue;
				}

				return result;
			}

			return Key16.Empty;
		}

		/// <summary>
		/// Only the main key of mainKey is used. Sub keys 1 to 99 are probed, matching
		/// MaxStitchCount, and sub key 0 is left for the main entry. A main key with all 99 sub
		/// keys taken yields the zero key.
		/// </summary>
		public Key16 GetNextFreeSubKey(Key16 mainKey)
		{
			Key16 result = Key16.Empty;

			ushort mainFromKey = mainKey.MainKey;

			for (ushort i = 1; i <= 99; i += 1)
			{
				if (this.ContainsKey(result = result.CreateKey16FromMainAndSubKey(mainFromKey, i)))
				{
					continue;
				}

				return result;
			}

			return Key16.Empty;
		}

		#endregion
	}
}
