namespace FormulaBrowser.DataClasses
{
	using System.Diagnostics.CodeAnalysis;
	using JetBrains.Annotations;
	using System.Runtime.CompilerServices;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using A;

	/// <summary>
	/// An implementation of a reference to a table of formulas.
	/// </summary>
	internal sealed class RefFormulaTable : TableRefCollection<ITableItemRefFormula>, ITableRefFormula
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="RefFormulaTable"/> class.
		/// </summary>
		/// <param name="dataPresenter">The data presenter.</param>
		public RefFormulaTable([NotNull] ITableDataPresenter dataPresenter)
			: base(dataPresenter)
		{
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Creates a new empty item of the type of data the table holds.
		/// </summary>
		/// <returns>Returns the new item in the table.</returns>
		public override ITableItemRefFormula CreateItem()
		{
			return new TableItemRefFormula(null);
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
				return TableKind.Formula;
			}
		}

		/// <summary>
		/// Probes main keys 0 to 1024 inclusive and returns the first that is absent. It returns
		/// the zero key when all 1025 exist.
		/// </summary>
		public Key16 GetNextFreeMainKey()
		{
			Key16 result = Key16.Empty;

			for (ushort i = 0; i <= 1024; i += 1)
			{
				// Each candidate is built from the main key alone.
				if (this.ContainsKey(result = result.CreateKey16FromMainKey(i)))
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
