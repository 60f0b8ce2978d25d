namespace FormulaBrowser.DataClasses
{
	using System.Diagnostics.CodeAnalysis;
	using JetBrains.Annotations;
	using System.Runtime.CompilerServices;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using A;

	/// <summary>
	/// An implementation of a reference to a table of grading points.
	/// </summary>
	internal sealed class RefGradingPointTable : TableRefCollection<ITableItemRefGradingPoint>, ITableRefGradingPoint
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="RefGradingPointTable"/> class.
		/// </summary>
		/// <param name="dataPresenter">The data presenter.</param>
		public RefGradingPointTable([NotNull] ITableDataPresenter dataPresenter)
			: base(dataPresenter)
		{
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Creates a new empty item of the type of data the table holds.
		/// </summary>
		/// <returns>Returns the new item in the table.</returns>
		public override ITableItemRefGradingPoint CreateItem()
		{
			return new TableItemRefGradingPoint(null);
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
				return TableKind.GradingPoint;
			}
		}

		/// <summary>
		/// Unlike the dimensioning tables, this varies the main key, from 0 to 1023, and returns
		/// the first absent key. A full range yields the zero key, which is also the key for main
		/// key 0.
		/// </summary>
		public Key16 GetNextFreeMainKey()
		{
			Key16 result = Key16.Empty;

			for (ushort i = 0; i < 1024; i += 1)
			{
				// Only the main key is replaced on each pass, so the sub key stays at its zero
				// value.
				if (this.ContainsKey(result = result.CreateKey16ButMainKey(i)))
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
