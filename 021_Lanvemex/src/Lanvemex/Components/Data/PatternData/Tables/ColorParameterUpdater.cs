namespace Lanvemex.Components.Data.PatternData.Tables
{
	using System.Linq;
	using Lanvemex.Components.Business;
	using Lanvemex.Components.Data.PatternData.Pattern;
	using Lanvemex.Components.Data.PatternData.PatternElement;
	using DependencyInjectionFactory = Lanvemex.DependencyInjectionFactory;

	/// <summary>
	/// Update colors using push method ColorTable->ColorParameterTable
	/// </summary>
	public sealed class ColorParameterUpdater : ITableColorParameterUpdater
	{
		/// <summary>
		/// Updates the specified color table color parameter table.
		/// </summary>
		/// <param name="colorTable">The color table.</param>
		/// <param name="colorParameterTable">The color parameter table.</param>
		/// <returns>
		/// true if updated otherwise false
		/// </returns>
		public bool Update(ITableColor colorTable, ITableColorParameter colorParameterTable)
		{
			// Set by any removal that dirties the table or by any added row; the table is marked
			// dirty once at the end.
			var colorUsedStateChanged = false;

			if (colorTable == null)
			{
				return false;
			}

			// Colors in use are read from the LinkedItems table of the color table's owner.
			var colorUsed = colorTable.Owner.GetOrAddTransparent().TableOf<ITableYc>(TableKind.LinkedItems);

			// Iterates a copy because entries are removed inside the loop.
			foreach (var parameterColor in colorParameterTable.ToList())
			{
				// In Loaded color parameter
				if (parameterColor.ColorKey.Key != Lanvemex.Resources.Color.None.Key)
				{
					if (!colorTable.Contains(parameterColor.ColorKey))
					{
						colorParameterTable.RemoveItem(parameterColor.ColorKey);
						colorUsedStateChanged |= colorParameterTable.IsDirty;
					}
					else if (!colorTable.GetItem(parameterColor.ColorKey).GhostStatus)
					{
						// In Not Used color                        
						if (!colorUsed.Contains(parameterColor.ColorKey) ||
							!colorUsed.GetItem(parameterColor.ColorKey).UsedStatus)
						{
							// A color that is not used itself is kept while some used entry links
							// to it.
							if (colorUsed.ToList().Find(color => color.LinkedColorKey.Key == parameterColor.ColorKey.Key) == null)
							{
								colorParameterTable.RemoveItem(parameterColor.ColorKey);
								colorUsedStateChanged |= colorParameterTable.IsDirty;
							}
						}
					}
				}
			}

			// Without a pattern, simulated ghost colors cannot be checked for use and are not
			// added.
			IPatternData data = colorTable.Owner as IPatternData;
			if (data == null)
			{
				var colorTableData = colorTable.Owner as IPatternElementData;
				if (colorTableData != null)
				{
					data = colorTableData.RootPattern as IPatternData;
				}
			}

			var usedFlagChecker = DependencyInjectionFactory.GetInstance<IUsedFlagChecker>();

			// New color
			foreach (var color in colorTable)
			{
				TableColorTypes colorType = color.ColorType;
				if (!color.GhostStatus || ((colorType == TableColorTypes.Simulated ||
					colorType == TableColorTypes.SimulatedClipArt) &&
					data != null && usedFlagChecker.IsUsed(data, color.ColorKey)))
				{
					bool exist = false;

					foreach (var colorParameter in colorParameterTable)
					{
						if (colorParameter.ColorKey.Key == color.ColorKey.Key)
						{
							exist = true;
							break;
						}
					}

					// Transparent and Loaded colors never get a parameter row from this loop.
					if (!exist && TableColorTypes.Transparent != colorType &&
							TableColorTypes.Loaded != colorType)
					{
						colorUsedStateChanged = true;
						var row = colorParameterTable.AddRow();
						row.ColorKey = color.ColorKey;
						row.IsDirty = false;
						row.Name = color.Name;
						colorParameterTable.AddItem(row);
					}
				}
			}

			if (colorUsed != null)
			{
				// if not in colorTable, add
				foreach (var color in colorUsed.Where(c => c.UsedStatus))
				{
					{
						var colorKey = color.ColorKey;
						// A nonzero linked key takes the place of the used color's own key.
						if (color.LinkedColorKey.Key != 0)
						{
							colorKey = color.LinkedColorKey;
						}

						if (!colorParameterTable.Contains(colorKey))
						{
							colorUsedStateChanged = true;

							var colorItem =
								colorTable.ToList().Find(oneColor => colorKey.Key == oneColor.ColorKey.Key);
							var newColorParameterItem = colorParameterTable.AddRow();

							newColorParameterItem.ColorKey = colorKey;
							newColorParameterItem.IsDirty = false;
							newColorParameterItem.UseYarnMap = false;
							// Assumes the key exists in the color table; Find returns null
							// otherwise.
							newColorParameterItem.Name = colorItem.Name;

							if (newColorParameterItem.ColorKey.Key == Color.Empty.ColorKey.Key)
							{
								newColorParameterItem.Clamp = Clamp.Empty;
							}

							colorParameterTable.AddItem(newColorParameterItem);
						}
					}
				}
			}

			if (colorUsedStateChanged)
			{
				colorParameterTable.SetDirty();
			}

			return colorUsedStateChanged;
		}
	}
}
