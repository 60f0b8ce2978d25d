namespace FormulaBrowser.DataClasses
{
	using System.Diagnostics.CodeAnalysis;
	using JetBrains.Annotations;
	using System.Runtime.CompilerServices;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using A;

	/// <summary>
	/// An implementation of a reference to a table of control dimensionings.
	/// </summary>
	internal sealed class RefControlDimensioningTable : TableRefCollection<ITableItemRefControlDimensioning>, ITableRefControlDimensioning
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="RefControlDimensioningTable"/> class.
		/// </summary>
		/// <param name="dataPresenter">The data presenter.</param>
		public RefControlDimensioningTable([NotNull] ITableDataPresenter dataPresenter)
			: base(dataPresenter)
		{
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Creates a new empty item of the type of data the table holds.
		/// </summary>
		/// <returns>Returns the new item in the table.</returns>
		public override ITableItemRefControlDimensioning CreateItem()
		{
			return new TableItemRefControlDimensioningData(null);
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
				return TableKind.ControlDimensioning;
			}
		}


		/// <summary>
		/// Tries sub keys 0 to 1023 on a zero main key and returns the first key not in the table.
		/// If all 1024 are taken it returns the zero key, the same value as when sub key 0 is free.
		/// </summary>
		public Key16 GetNextFreeMainKey()
		{
			Key16 result = Key16.Empty;

			for (ushort i = 0; i < 1024; i += 1)
			{
				// The assignment inside the call keeps each candidate in result, so the free key
				// can be returned as is.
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
