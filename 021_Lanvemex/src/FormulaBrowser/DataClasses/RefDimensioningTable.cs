namespace FormulaBrowser.DataClasses
{
	using System.Diagnostics.CodeAnalysis;
	using JetBrains.Annotations;
	using System.Runtime.CompilerServices;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using A;

	/// <summary>
	/// An implementation of a reference to a table of dimensionings.
	/// </summary>
	internal sealed class RefDimensioningTable : TableRefCollection<ITableItemRefDimensioning>, ITableRefDimensioning
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="RefDimensioningTable"/> class.
		/// </summary>
		/// <param name="dataPresenter">The data presenter.</param>
		public RefDimensioningTable([NotNull] ITableDataPresenter dataPresenter)
			: base(dataPresenter)
		{
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Creates a new empty item of the type of data the table holds.
		/// </summary>
		/// <returns>Returns the new item in the table.</returns>
		public override ITableItemRefDimensioning CreateItem()
		{
			return new Game.Data.PatternData.Tables.TableItemRefDimensioning(null);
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
				return TableKind.Dimensioning;
			}
		}

		/// <summary>
		/// Tries sub keys 0 to 1024 inclusive, 1025 candidates, on a zero main key. It returns the
		/// first key not in the table, or the zero key when every candidate exists.
		/// </summary>
		public Key16 GetNextFreeMainKey()
		{
			Key16 result = Key16.Empty;

			for (ushort i = 0; i <= 1024; i += 1)
			{
				// Each candidate is built from the previous result with only the sub key replaced.
				// Since the main key stays zero, only the sub key changes.
				if (this.ContainsKey(result = result.CreateKey16ButSubKey(i)))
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
