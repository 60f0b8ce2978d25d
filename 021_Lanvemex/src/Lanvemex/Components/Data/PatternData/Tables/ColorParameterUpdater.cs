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

			// Colors in use are read from the yarn carrier table of the color table's owner.
			var colorUsed = colorTable.Presenter.Tables.TableOf<ITableYc>(TableKind.Yc);

			// Iterates a copy because entries are removed inside the loop.
			foreach (var parameterColor in colorParameterTable.ToList())
			{
				// In Loaded color parameter
				if (parameterColor.Key.Key != Key16.None.Key)
				{
					if (!colorTable.ContainsKey(parameterColor.Key))
					{
						colorUsedStateChanged |= colorParameterTable.Remove(parameterColor.Key);
					}
					else if (!colorTable.Get(parameterColor.Key).GhostStatus)
					{
						// In Not Used color                        
						if (!colorUsed.ContainsKey(parameterColor.Key) ||
							!colorUsed.Get(parameterColor.Key).IsUsed)
						{
							// A color that is not used itself is kept while some used entry links
							// to it.
							if (colorUsed.ToList().Find(color => color.AssignedYarnColor.Key == parameterColor.Key.Key) == null)
							{
								colorUsedStateChanged |= colorParameterTable.Remove(parameterColor.Key);
							}
						}
					}
				}
			}

			// Without a pattern, simulated ghost colors cannot be checked for use and are not
			// added.
			IPatternData data = colorTable.Presenter as IPatternData;
			if (data == null)
			{
				var colorTableData = colorTable.Presenter as IPatternElementData;
				if (colorTableData != null)
				{
					data = colorTableData.Presenter as IPatternData;
				}
			}

			var usedFlagChecker = DependencyInjectionFactory.GetInstance<IUsedFlagChecker>();

			// New color
			foreach (var color in colorTable)
			{
				TableColorTypes colorType = color.ColorType;
				if (!color.GhostStatus || ((colorType == TableColorTypes.Simulated ||
					colorType == TableColorTypes.SimulatedClipArt) &&
					data != null && usedFlagChecker.IsUsed(data, color.Key)))
				{
					bool exist = false;

					foreach (var colorParameter in colorParameterTable)
					{
						if (colorParameter.Key.Key == color.Key.Key)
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
						var row = colorParameterTable.CreateItem();
						row.Key = color.Key;
						row.IsDirty = false;
						row.Name = color.Name;
						colorParameterTable.Set(row);
					}
				}
			}

			if (colorUsed != null)
			{
				// if not in colorTable, add
				foreach (var color in colorUsed.Where(c => c.IsUsed))
				{
					{
						var colorKey = color.Key;
						// A nonzero linked key takes the place of the used color's own key.
						if (color.AssignedYarnColor.Key != 0)
						{
							colorKey = color.AssignedYarnColor;
						}

						// A key that the color table does not hold gets no row, as the removal above
						// drops such rows.
						if (!colorParameterTable.ContainsKey(colorKey) && colorTable.ContainsKey(colorKey))
						{
							colorUsedStateChanged = true;

							var colorItem =
								colorTable.ToList().Find(oneColor => colorKey.Key == oneColor.Key.Key);
							var newColorParameterItem = colorParameterTable.CreateItem();

							newColorParameterItem.Key = colorKey;
							newColorParameterItem.IsDirty = false;
							newColorParameterItem.UseYarnMap = false;
							newColorParameterItem.Name = colorItem.Name;

							if (newColorParameterItem.Key.Key == Key16.Empty.Key)
							{
								newColorParameterItem.ClampSetting = null;
							}

							colorParameterTable.Set(newColorParameterItem);
						}
					}
				}
			}

			if (colorUsedStateChanged)
			{
				colorParameterTable.ForceModify();
			}

			return colorUsedStateChanged;
		}
	}
}
