/*
 * Copies pattern content from one data container into another and rewrites the references whose
 * keys change along the way. LocalizePatternElement and LocalizeShape first hand each knitting
 * element to the target and record old-to-new key pairs where a key changed. They then patch rows,
 * tables, shape lines, marks and start data with those pairs. Tables are merged item by item
 * through LocalizeTable, where plating colors are matched by their color feed sequence. Parameter
 * table refs go through LocalizeTableRef, which can push renamed keys into state data rows. The
 * methods collect their key maps first and patch references afterwards, because a reference can
 * only be redirected once the keyed item exists in the target.
 */
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData;
using System.Collections.Generic;
using Lanvemex.Components.Technic;
using System.Linq;
using System;
using System.IO;

namespace Dalranix.Cps.Patterns.Localization
{
	/// <summary>
	/// Localizes pattern elements.
	/// </summary>
	/// <remarks>
	/// Can also be used to localize child elements (e.g. tables and state data).
	/// </remarks>
	internal sealed partial class Localizer : ILocalizer
	{
		/// <summary>
		/// A knitting element of the function is placed in the presenter without parameters: a
		/// placed element of that sub type that is no form module.
		/// </summary>
		public bool IsNoParameterFKnittingElement(KnittingElementSubTypes function, IKnittingElementsDataPresenter presenter)
		{
			// Hosts without a knitting element are skipped, and form modules of the subtype don't
			// count. A true result therefore means at least one plain placed element of that
			// subtype exists in the presenter.
			return presenter.KnittingElementHosts.Any(host => host.KnittingElement != null && host.KnittingElement.KnittingElementSubType == function && !host.KnittingElement.IsFormModule);
		}

		/// <inheritdoc/>
		public IRegionizedKnittingElementData LocalizeKnittingElementWithRegion(IKnittingElementData knittingElement, IStateDataBase stateData, Guid regionGuid)
		{
			//-- Do not localize an element which does not contain the given region
			if (knittingElement.StateData.Regions.FirstOrDefault(region => region.Id == regionGuid) == null)
			{
				// The region is matched by Id only. A null result tells the caller that the
				// element has no such region, and in that case nothing is added to the target.
				return null;
			}

			// The target is the pattern data that owns the given state data; the element is
			// localized into that container and not into the state data itself.
			var localedElService = stateData.FindPatternData();

			// The bool result is not needed here: whether the element was newly added or already
			// present, its host is looked up right afterwards.
			bool addedElement = this.LocalizeKnittingElement(knittingElement,localedElService);

			// The key is read after localization, so if localization gave the element a new key in
			// the target, the host is found under that new key. Example: an element that moved
			// from key 5 to key 9 is looked up as 9.
			var regionizedElement = localedElService.GetKnittingElementHost(knittingElement.MetaData.Key).GetRegionizedKnittingElement(regionGuid);
			return regionizedElement;
		}

		/// <summary>
		/// Adds to the target each region of the source that the target lacks, by mirroring the
		/// target element for that region id. Both elements must be VShape; any other pairing
		/// returns false at once and changes nothing. The result is true as soon as at least one
		/// region was mirrored, and false when the target already had every source region. Example:
		/// source regions {A, B, C} and target {A} mirror B and C and return true.
		/// </summary>
		private static bool LocalizeKnittingElement(ref IKnittingElementData targetKnittingElement,  IKnittingElementData sourceKnittingElement)
		{
			bool elementGotCreated = false;
			if (sourceKnittingElement.KnittingElementType != KnittingElementTypes.VShape || targetKnittingElement.KnittingElementType != KnittingElementTypes.VShape)
			{
				return false;
			}

			var localedElementData = sourceKnittingElement.StateData;
			var targetStateElement = targetKnittingElement.StateData;
			// The enumerator is walked by hand with try/finally, which has the same effect as a
			// foreach: it is disposed even when mirroring throws.
			var sourceRegionsEnumerator = localedElementData.Regions.GetEnumerator();
			try
			{
				while (sourceRegionsEnumerator.MoveNext())
				{
					var sourceRegion = sourceRegionsEnumerator.Current;
					// A source region whose Id the target already has is left alone; only missing
					// Ids trigger mirroring.
					if (!targetStateElement.Regions.Any(region => region.Id == sourceRegion.Id))
					{
						// The mirroring service is fetched from the dependency injection factory
						// for every missing region.
						global::Lanvemex.DependencyInjectionFactory.GetInstance<IKEMirroring>().MirrorKE(targetKnittingElement, sourceRegion.Id);
						elementGotCreated = true;
					}
				}
			}
			finally
			{
				if (sourceRegionsEnumerator != null)
				{
					sourceRegionsEnumerator.Dispose();
				}
			}

			return elementGotCreated;
		}

		/// <inheritdoc/>
		public bool LocalizePatternElement(IPatternElementData patternElement, IPatternElementsDataPresenter presenter, bool addToPresenter = true)
		{
			// Adds the element to the presenter, localizes its knitting elements, rewrites changed
			// keys in its rows and jacquard table, merges its non-jacquard tables into a pattern's
			// tables and finally refreshes the row regions. It returns false when the element was
			// already present or a knitting element couldn't be localized. In the second case the
			// knitting elements handled before it stay localized and no key is rewritten. With
			// addToPresenter false, as LocalizeShape passes, the duplicate check is skipped and
			// the work always runs.
			if (addToPresenter)
			{//-- Node may be already part of presenter at this point (e.g. during presenter creation). This case used for performance reasons
				if (!presenter.AddPatternElement(patternElement))
				{
					//-- Already present, localization was already done (should normally not be the case)
					return false;
				}
			}

			// Holds one (key before, key after) pair per knitting element. A pair with equal keys
			// is kept here too and is later ignored by UpdateSourceRegions.
			List<Tuple<FKey16, FKey16>> knittingElementKeys = new List<Tuple<FKey16, FKey16>>();
			foreach (var knittingElement in patternElement.KnittingElementHosts)
			{
				// The key is read before localization, because localization can give the element a
				// new key in the target.
				var knittingElementKey = knittingElement.KnittingElement.MetaData.Key;
				// The element is localized into the same container that received the pattern
				// element, seen as a knitting element presenter.
				if (!LocalizeKnittingElement(knittingElement.KnittingElement, presenter as IKnittingElementsDataPresenter))
				{//-- Already present, localization was already done (should normally not be the case)
					return false;
				}

				knittingElementKeys.Add(Tuple.Create(knittingElementKey, knittingElement.KnittingElement.MetaData.Key));
			}

			// Sorting by the new key, highest first, fixes the order of the replacements. This
			// matters when the new key of one pair equals the old key of another, since a later
			// pair would then rewrite entries an earlier pair has just written.
			var orderedElements = knittingElementKeys.OrderByDescending(key => key.Item2).ToArray();
			//-- Update element keys in source regions
			for (int i = 0; i < orderedElements.Length; i++)
			{
				var elementPair = orderedElements[i];
				// Each pair rewrites the row keys, each combined with a region flag, from the old
				// element key to the new one.
				this.UpdateSourceRegions(patternElement, elementPair.Item1, elementPair.Item2);
			}

			// Tables are merged only when the presenter is a pattern that also exposes tables; for
			// other presenters the element keeps its own tables unchanged.
			if (presenter is IPatternData presenterAsPattern)
			{
				var presenterTables = presenter as ITableDataPresenter;
				if (presenterTables != null)
				{//-- only patterns can contain tables

					//-- -- jacquard tables can contain references to v shape elements that are not known to new
					//-- -- element -> therefore the references are corrected by another process after all v shape
					//-- -- elements are created
					var patternElementTables = patternElement.GetTables();
					for (var i = 0; i < patternElementTables.Length; i++)
					{
						var patternElementTable = patternElementTables[i];
						if (patternElementTable.Kind != TableKind.Jacquard)
						{
							// The pattern element serves both as the holder whose table items are
							// read and as the state data whose rows get re-keyed. The presenter's
							// table of the same kind receives the items.
							this.LocalizeTable(patternElement, patternElement, presenterTables.GetTable(patternElementTable.Kind)); //-- Localized tables are updated by LocalizeTable
						}
					}
				}
			}

			// The keys are copied to a list first, so the loop works on a fixed set while
			// UpdateRowRegion runs. This step comes last, after all row keys were rewritten above.
			var knittingElementKeysForUpdate = patternElement.KnittingElementIndexes.ToList();
			foreach (var knittingElementKeyForUpdate in knittingElementKeysForUpdate)
			{
				patternElement.UpdateRowRegion(knittingElementKeyForUpdate);
			}

			return true;
		}

		/// <summary>
		/// Rewrites references to oldKey inside the pattern element to newKey: knitting element
		/// keys in the needle data, form module keys for the element types listed in the switch,
		/// and, for a VShape element, the jacquard table entries. Row keys are stored as the
		/// element key OR'ed with one single region flag, so each flag is tried in turn. Nothing
		/// happens when both keys are equal. Example: old key 0x0100, new key 0x0200 and a region
		/// flag 0x0004 turn an entry 0x0104 into 0x0204.
		/// </summary>
		private void UpdateSourceRegions(IPatternElementData patternElement, FKey16 oldKey, FKey16 newKey)
		{
			if (newKey.Key != oldKey.Key)
			{
				// SourceRegion.NoRegions and SourceRegion.AllRegions are left out because only the single
				// region flags are combined with element keys.
				var regions = Enum.GetValues(typeof(SourceRegion)).OfType<SourceRegion>().Where(SourceRegionValues => SourceRegionValues != SourceRegion.NoRegions && SourceRegionValues != SourceRegion.AllRegions).ToArray();
				// The type of the element now holding newKey decides below whether form module
				// keys and jacquard entries are rewritten. With no such element the type is null,
				// and only the knitting element keys in the rows are updated.
				var patternElementKnittingElementAtlas = patternElement.KnittingElementHosts.FirstOrDefault(elementhost => elementhost.KnittingElement.MetaData.Key.Key == newKey.Key)?.KnittingElement?.KnittingElementType;
				foreach (var row in patternElement.StateData.Rows)
				{
					// Rows whose key data is still default hold no references and are skipped.
					if (!row.IsDefault(NeedleDataKind.KeKeys))
					{
						var sourceRegionKeyOperator = row.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys);
						foreach (var region in regions)
						{
							FKey16 oldSourceRegionKey = new FKey16((ushort)(oldKey.Key | (ushort)region));
							if (sourceRegionKeyOperator.Contains(oldSourceRegionKey))
							{
								// The stored value is read-only. A writeable copy is changed and
								// written back with Set, once per replaced region flag, so later
								// flags see the earlier replacements.
								var sourceRegionKeyOperatorRw = sourceRegionKeyOperator.GetWriteable();
								FKey16 newSourceRegionKey = new FKey16((ushort)(newKey.Key | (ushort)region));
								sourceRegionKeyOperatorRw.Replace(oldSourceRegionKey, newSourceRegionKey);
								row.Set(NeedleDataKind.KeKeys, sourceRegionKeyOperatorRw);
							}
						}
					}
				}

				if (patternElementKnittingElementAtlas.HasValue)
				{
					var knittingElementType = patternElementKnittingElementAtlas.Value;
					switch (knittingElementType)
					{ //-- update form module source regions
						// Every type listed here takes the same path and rewrites form module keys
						// with the same region-flag scheme; any other type leaves them unchanged.
						case KnittingElementTypes.Block:
						case KnittingElementTypes.Ranges:
						case KnittingElementTypes.Symbol:
						case KnittingElementTypes.Pass:
						case KnittingElementTypes.VShape:
							{
								foreach (var row in patternElement.StateData.Rows)
								{
									if (!row.IsDefault(NeedleDataKind.FormModuleKey))
									{
										var sourceRegionBlinkSoourc = row.GetOrDefault<INeedleDataFormModuleKey>(NeedleDataKind.FormModuleKey);
										foreach (var region in regions)
										{
											FKey16 oldSourceRegionKey = new FKey16((ushort)(oldKey.Key | (ushort)region));
											if (sourceRegionBlinkSoourc.Contains(oldSourceRegionKey))
											{
												var sourceRegionBlinkSoourRw = sourceRegionBlinkSoourc.GetWriteable();
												FKey16 newSourceRegionKey = new FKey16((ushort)(newKey.Key | (ushort)region));
												sourceRegionBlinkSoourRw.Replace(oldSourceRegionKey, newSourceRegionKey);
												row.Set(NeedleDataKind.FormModuleKey, sourceRegionBlinkSoourRw);
											}
										}
									}
								}
								break;
							}
					}
				}

				//-- jacquard tables can contain references to v shape elements that are not known to new
				//-- element -> therefore the references are corrected by another process after all v shape
				//-- elements are created
				if (patternElementKnittingElementAtlas == KnittingElementTypes.VShape && patternElementKnittingElementAtlas.HasValue)
				{
					// Unlike the row data above, jacquard entries are compared with the bare old
					// key, without region flags.
					var jacquardTable = patternElement.Tables.TableOf<ITableJacquard>(TableKind.Jacquard);
					// ToArray takes all matches before any Set, so the table is not changed while
					// the query is still running over it.
					var jacquardForReRef = jacquardTable.Where(item => item.IdJacquardKe == (UnionKeyOrId)oldKey).ToArray();


					for (int i = 0; i < jacquardForReRef.Length; i++)
					{
						var refItem = jacquardForReRef[i].GetWriteable();
						refItem.IdJacquardKe = newKey;
						jacquardTable.Set(refItem);
					}
				}
			}
		}

		/// <inheritdoc/>
		public IDictionary<Key16, Key16> LocalizeShape(IShapeData shapesToLocalize, IShapeData targetShapes, Guid shapeSizeId = new Guid(), IList<Key16> singleShapeKeys = null)
		{
			// Moves a shape's content into targetShapes in a fixed order: knitting elements,
			// pattern elements, key references inside the source shape elements, tables and table
			// refs, and last the single shapes of each shape size. keyUpdate maps the knitting
			// element keys that changed, and singleShapeKeyUpdate maps the pattern element keys
			// that changed. Both maps must be complete before the reference pass, which is why the
			// localizing loops come first. The returned map pairs each copied single shape's
			// source key with its key in the target.
			Dictionary<FKey16, FKey16> keyUpdate = new Dictionary<FKey16, FKey16>();
			// Filled with Add, which throws an ArgumentException on a repeated key.
			Dictionary<Key16, Key16> singleShapeKeyUpdate = new Dictionary<Key16, Key16>();

			//-- localize knitting elements
			var targetKnittingElementsPresenter = (targetShapes.Presenter as IKnittingElementsDataPresenter) ?? targetShapes;
			foreach (var knittingElementKey in shapesToLocalize.KnittingElementIndexes)
			{
				var knittingElementHost = shapesToLocalize.GetKnittingElementHost(knittingElementKey);
				// Indexes without a host are skipped.
				if (knittingElementHost != null)
				{
					var knittingElementToLocalize = knittingElementHost.KnittingElement;
					var elementOldKey = knittingElementToLocalize.MetaData.Key;
					bool wasAdded = this.LocalizeKnittingElement(knittingElementToLocalize, targetKnittingElementsPresenter);
					// Only changed keys are recorded, since an unchanged key needs no rewrite.
					// Example: a key moved from 12 to 15 adds 12→15, while a key kept as 7 adds
					// nothing.
					if (elementOldKey.Key != knittingElementToLocalize.MetaData.Key.Key)
					{
						keyUpdate[elementOldKey] = knittingElementToLocalize.MetaData.Key;
					}
				}
			}

			// Uses the same presenter-or-shape fallback as the knitting elements above.
			var patternElementToModify = targetShapes.Presenter as IPatternElementsDataPresenter ?? targetShapes;
			foreach (var oldSingleShapeKey in shapesToLocalize.PatternElementContainerIndexes)
			{
				var patternElement = shapesToLocalize.GetPatternElement(oldSingleShapeKey);
				if (patternElement != null)
				{

					var patternElementToLocalize = patternElement;
					var patternElementOldKey = patternElementToLocalize.MetaData.Key;
					// addToPresenter is false, so LocalizePatternElement skips its duplicate check
					// and always processes the element.
					bool wasAdded = this.LocalizePatternElement(patternElement, patternElementToModify, addToPresenter: false);

					if (patternElementOldKey.Key != patternElementToLocalize.MetaData.Key.Key)
					{
						singleShapeKeyUpdate.Add(patternElementOldKey, patternElementToLocalize.MetaData.Key);
					}
				}
			}

			//-- loop over the elements in the from-shape and update there references
			foreach (var shapeElement in shapesToLocalize.GetShapeElements())
			{
				//-- Ref to other s elements
				{
					// Each reference below is rewritten only when it has a value and that value is
					// in keyUpdate. References to elements whose key stayed the same are left as
					// they are.
					var start = shapeElement.GetSingleShapeKey();
					if (start.HasValue && keyUpdate.ContainsKey(start.Value))
					{
						shapeElement.SetSingleShapeKey(keyUpdate[start.Value]);
					}
				}

				//-- Start of s element
				{
					if (shapeElement.GetStart().GetInstance().HasValue && keyUpdate.ContainsKey(shapeElement.GetStart().GetInstance().Value))
					{
						shapeElement.GetStart().SetInstance(keyUpdate[shapeElement.GetStart().GetInstance().Value]);
					}
				}

				//-- Infeed of s element
				{
					if (shapeElement.GetStart().GetInfeed().HasValue && keyUpdate.ContainsKey(shapeElement.GetStart().GetInfeed().Value))
					{
						shapeElement.GetStart().SetInfeed(keyUpdate[shapeElement.GetStart().GetInfeed().Value]);
					}
				}

				//-- Outfeed of s element
				{
					if (shapeElement.GetStart().GetOutfeed().HasValue && keyUpdate.ContainsKey(shapeElement.GetStart().GetOutfeed().Value))
					{
						shapeElement.GetStart().SetOutfeed(keyUpdate[shapeElement.GetStart().GetOutfeed().Value]);
					}
				}

				//- Row shape line table entries
				var shapeLineTableItemRefsForUpdate = shapeElement.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);
				// A shape line ref can point at knitting elements through its reference line edge
				// and through its fade, narrow, widen and multi-step narrow and widen settings.
				// Each of these is checked on its own.
				foreach (var shapeLinesForUpdate in shapeLineTableItemRefsForUpdate)
				{
					if (shapeLinesForUpdate.GetReferenceLineEdge().HasValue && shapeLinesForUpdate.GetReferenceLineEdge().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeLinesForUpdate.GetReferenceLineEdge().Value))
						{
							shapeLinesForUpdate.SetReferenceLineEdge(keyUpdate[shapeLinesForUpdate.GetReferenceLineEdge().Value]);
						}
					}

					if (shapeLinesForUpdate.GetFade().GetShapeKey().HasValue && shapeLinesForUpdate.GetFade().GetShapeKey().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeLinesForUpdate.GetFade().GetShapeKey().Value))
						{
							shapeLinesForUpdate.GetFade().SetShapeKey(keyUpdate[shapeLinesForUpdate.GetFade().GetShapeKey().Value]);
						}
					}

					if (shapeLinesForUpdate.GetNarrows().GetShapeKey().HasValue && shapeLinesForUpdate.GetNarrows().GetShapeKey().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeLinesForUpdate.GetNarrows().GetShapeKey().Value))
						{
							shapeLinesForUpdate.GetNarrows().SetShapeKey(keyUpdate[shapeLinesForUpdate.GetNarrows().GetShapeKey().Value]);
						}
					}

					if (shapeLinesForUpdate.GetWidens().GetShapeKey().HasValue && shapeLinesForUpdate.GetWidens().GetShapeKey().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeLinesForUpdate.GetWidens().GetShapeKey().Value))
						{
							shapeLinesForUpdate.GetWidens().SetShapeKey(keyUpdate[shapeLinesForUpdate.GetWidens().GetShapeKey().Value]);
						}
					}

					if (shapeLinesForUpdate.GetMultiStepNarrow().GetShapeKey().HasValue && shapeLinesForUpdate.GetMultiStepNarrow().GetShapeKey().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeLinesForUpdate.GetMultiStepNarrow().GetShapeKey().Value))
						{
							shapeLinesForUpdate.GetMultiStepNarrow().SetShapeKey(keyUpdate[shapeLinesForUpdate.GetMultiStepNarrow().GetShapeKey().Value]);
						}
					}

					if (shapeLinesForUpdate.GetMultiStepWiden().GetShapeKey().HasValue && shapeLinesForUpdate.GetMultiStepWiden().GetShapeKey().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeLinesForUpdate.GetMultiStepWiden().GetShapeKey().Value))
						{
							shapeLinesForUpdate.GetMultiStepWiden().SetShapeKey(keyUpdate[shapeLinesForUpdate.GetMultiStepWiden().GetShapeKey().Value]);
						}
					}
				}

				//- Row shape mark table entries
				var shapeMarkTableItemRefs = shapeElement.TableOfRef<ITableRefShapeMark>(TableKind.ShapeMark);
				// A shape mark holds both a knitting element key and a reference point that
				// belongs to a single shape, so the two use different maps.
				foreach (var shapeMarkForUpdate in shapeMarkTableItemRefs)
				{
					if (shapeMarkForUpdate.GetShapeKey_Key().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeMarkForUpdate.GetShapeKey_Key().Value))
						{
							shapeMarkForUpdate.SetShapeKey_Key(keyUpdate[shapeMarkForUpdate.GetShapeKey_Key().Value]);
						}
					}

					if (shapeMarkForUpdate.GetRefPoint1LineEdge().HasValue)
					{
						// The reference point edge belongs to a single shape, so it is converted
						// to Key16, looked up in the pattern element key map and converted back to
						// FKey16.
						var oldKey = shapeMarkForUpdate.GetRefPoint1LineEdge().Value.AsKey16();
						if (singleShapeKeyUpdate.ContainsKey(oldKey))
						{
							shapeMarkForUpdate.SetRefPoint1LineEdge(singleShapeKeyUpdate[oldKey].AsFKey16());
						}
					}
				}

				//- Row range attribute tables
				var shapeAttributTableItemRefs = shapeElement.TableOfRef<ITableRefRangeAttribute>(TableKind.RangeAttribute);
				// Each range attribute carries one knitting element key, patched through keyUpdate
				// like the others.
				foreach (var shapeAttribute in shapeAttributTableItemRefs)
				{
					if (shapeAttribute.GetShapeKey_Key().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeAttribute.GetShapeKey_Key().Value))
						{
							shapeAttribute.SetShapeKey_Key(keyUpdate[shapeAttribute.GetShapeKey_Key().Value]);
						}
					}
				}

				//- Default shape line values and fill options of the shape elements
				foreach (var shapeElementLine in shapeElement.GetElements())
				{
					// The default shape line values and fill options hold several knitting element
					// keys per line, and each one is patched the same way.
					if (shapeElementLine.GetDefaultShapeLineValues().GetDefaultInfeedValues_Key().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeElementLine.GetDefaultShapeLineValues().GetDefaultInfeedValues_Key().Value))
						{
							shapeElementLine.GetDefaultShapeLineValues().SetDefaultInfeedValues_Key(keyUpdate[shapeElementLine.GetDefaultShapeLineValues().GetDefaultInfeedValues_Key().Value]);
						}
					}

					if (shapeElementLine.GetDefaultShapeLineValues().GetDefaultKnittingParameters_Key().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeElementLine.GetDefaultShapeLineValues().GetDefaultKnittingParameters_Key().Value))
						{
							shapeElementLine.GetDefaultShapeLineValues().SetDefaultKnittingParameters_Key(keyUpdate[shapeElementLine.GetDefaultShapeLineValues().GetDefaultKnittingParameters_Key().Value]);
						}
					}

					if (shapeElementLine.GetDefaultShapeLineValues().GetDefaultOutfeedValues_Key().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeElementLine.GetDefaultShapeLineValues().GetDefaultOutfeedValues_Key().Value))
						{
							shapeElementLine.GetDefaultShapeLineValues().SetDefaultOutfeedValues_Key(keyUpdate[shapeElementLine.GetDefaultShapeLineValues().GetDefaultOutfeedValues_Key().Value]);
						}
					}

					if (shapeElementLine.GetDefaultShapeLineValues().GetDefaultPatternEndPositions_Key().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeElementLine.GetDefaultShapeLineValues().GetDefaultPatternEndPositions_Key().Value))
						{
							shapeElementLine.GetDefaultShapeLineValues().SetDefaultPatternEndPositions_Key(keyUpdate[shapeElementLine.GetDefaultShapeLineValues().GetDefaultPatternEndPositions_Key().Value]);
						}
					}

					if (shapeElementLine.GetDefaultShapeLineValues().GetDefaultPatternStartPositions_Key().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeElementLine.GetDefaultShapeLineValues().GetDefaultPatternStartPositions_Key().Value))
						{
							shapeElementLine.GetDefaultShapeLineValues().SetDefaultPatternStartPositions_Key(keyUpdate[shapeElementLine.GetDefaultShapeLineValues().GetDefaultPatternStartPositions_Key().Value]);
						}
					}

					if (shapeElementLine.GetDefaultShapeLineValues().GetDefaultStitchBorderPositions_Key().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeElementLine.GetDefaultShapeLineValues().GetDefaultStitchBorderPositions_Key().Value))
						{
							shapeElementLine.GetDefaultShapeLineValues().SetDefaultStitchBorderPositions_Key(keyUpdate[shapeElementLine.GetDefaultShapeLineValues().GetDefaultStitchBorderPositions_Key().Value]);
						}
					}

					if (shapeElementLine.GetFillOptions().GetFillDefaultBorderOptions_Key().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeElementLine.GetFillOptions().GetFillDefaultBorderOptions_Key().Value))
						{
							shapeElementLine.GetFillOptions().SetFillDefaultBorderOptions_Key(keyUpdate[shapeElementLine.GetFillOptions().GetFillDefaultBorderOptions_Key().Value]);
						}
					}

					if (shapeElementLine.GetFillOptions().GetFillDefaultFillOptions_Key().HasValue)
					{
						if (keyUpdate.ContainsKey(shapeElementLine.GetFillOptions().GetFillDefaultFillOptions_Key().Value))
						{
							shapeElementLine.GetFillOptions().SetFillDefaultFillOptions_Key(keyUpdate[shapeElementLine.GetFillOptions().GetFillDefaultFillOptions_Key().Value]);
						}
					}
				}
			}


			//-- localize table entries
			var localizedTargetShape = targetShapes.Presenter as ITableDataPresenter ?? targetShapes;
			// Items of the source shape's own tables are localized into the matching table of the
			// target or its presenter. LocalizeTable skips a kind for which the source shape has
			// no table.
			var shapeTableDatas = shapesToLocalize.GetTables();
			for (int i = 0; i < shapeTableDatas.Length; i++)
			{
				var table = shapeTableDatas[i];
				this.LocalizeTable(shapesToLocalize, localizedTargetShape.GetTable(table.Kind));
			}


			//-- Table ref shape lines. - NOTE tables has to be handled separately (special types of single shape parameters)
			var shapeTableRefs = shapesToLocalize.GetTableRefs();
			for (int i = 0; i < shapeTableRefs.Length; i++)
			{
				var tableRef = shapeTableRefs[i];
				// targetStateData is null here, so key changes found in the table refs are not
				// pushed into any rows.
				this.LocalizeTableRef(localizedTargetShape.Tables.TableOfRef<ITableRefBase>(tableRef.Kind), tableRef, null);
			}


			// Maps each copied single shape's source key to its key in the target. Add throws if
			// the same source key occurs in two shape sizes.
			var restoreKeyUpdate = new Dictionary<Key16, Key16>();

			foreach (var sourceShapeSizes in shapesToLocalize.ShapeSizes)
			{
				// The shapeSizeId lookup runs for every source size; when it finds a size, all
				// source sizes add their single shapes to that one size.
				var shapeSize = targetShapes.ShapeSizes.FirstOrDefault(it => it.Id == shapeSizeId);
				if (shapeSize == null)
				{
					// Otherwise a target size with the source size's Id is reused. Only when
					// neither exists is a new size created with the source's name, Id and minimum
					// length count.
					if (targetShapes.ShapeSizes.Any(it => it.Id == sourceShapeSizes.Id))
					{//-- target shape already contains a shape size with the same id
						shapeSize = targetShapes.ShapeSizes.First(it => it.Id == sourceShapeSizes.Id);
					}
				}
				if (shapeSize == null)
				{
					shapeSize = targetShapes.CreateShapeSize(sourceShapeSizes.Name);
					shapeSize.Id = sourceShapeSizes.Id;
					shapeSize.SetSingleShapeMinLengthCount(sourceShapeSizes.GetSingleShapeMinLengthCount());
				}

				foreach (var sourceElement in sourceShapeSizes.SingleShapes)
				{
					// A single shape is copied when no key filter is given, when its key is in the
					// filter, or when the source shape has a parent shape. In the last case the
					// filter is ignored.
					if (singleShapeKeys == null || singleShapeKeys.Contains(sourceElement.MetaData.Key) || shapesToLocalize.ParentShape() != null)
					{
						var sourceElementForWrite = sourceElement.LanvemexClone();
						// A key already used in the target gets a fresh unique key; otherwise the
						// source key is kept. Example: source key 4, already taken in the target,
						// is replaced by the key GetUniqueSingleShapeKey returns, and 4 is mapped
						// to it.
						if (targetShapes.GetSingleShape(sourceElement.MetaData.Key) != null)
						{
							sourceElementForWrite.MetaData.Key = targetShapes.GetUniqueSingleShapeKey();
						}
						else
						{
							sourceElementForWrite.MetaData.Key = sourceElement.MetaData.Key;
						}

						restoreKeyUpdate.Add(sourceElement.MetaData.Key, sourceElementForWrite.MetaData.Key);

						// The clone is the element that carries the possibly new key and gets
						// added to the target size.
						shapeSize.AddSingleShape(sourceElementForWrite);
					}
				}

				// Runs once per source size, after that size's single shapes were added.
				targetShapes.UpdateMinSingleLengthCount();
				if (shapesToLocalize.ParentShape() != null)
				{
					// The target is linked to the source shape as its parent only when the source
					// itself has a parent.
					targetShapes.SetParentShape(shapesToLocalize);
				}
			}

			return restoreKeyUpdate;
		}

		#region --> TableRef Methodes

		/// <summary>
		/// Copies default and special items of a source table ref into a target table ref. A
		/// non-bare parameter item whose index matches a non-bare target item overwrites that item.
		/// Other items are kept when the target has an equal item under the same key, and otherwise
		/// added as a copy with a new key. Every key change is collected in parameterUpdate, which
		/// is pushed into the rows of targetStateData at the end.
		/// </summary>
		private void LocalizeTableRef(ITableRefBase targetTableRef, ITableRefBase sourceTableRef, IStateDataBase targetStateData)
		{
			var parameterUpdate = new Dictionary<Key16, Key16>();

			foreach (ITableItemRefBase sourceItemTableRef in sourceTableRef)
			{
				// Parameter items that are neither default nor special are skipped before any
				// further check.
				var sourceItemParameterBase = sourceItemTableRef as ITableItemRefParameterBase;
				if (sourceItemParameterBase != null)
				{
					//-- only default and special parameter entries are localized
					if (!sourceItemParameterBase.IsDefaultEntry() && !sourceItemParameterBase.IsSpecialEntry()) continue;
				}

				// Non-parameter items continue only when they are special; parameter items that
				// reach this point are default or special.
				if (sourceItemTableRef.IsSpecialEntry() || sourceItemParameterBase != null)
				{
					// A non-bare parameter item is first matched by its index value in the target
					// table. When the match is also non-bare, the source values are copied into it
					// and only the key pair is recorded, so no new entry is made. Example: a
					// source carriage speed item with key 3 and a target item with the same
					// MsecIndex and key 8 gives 3→8.
					if (sourceItemParameterBase != null && !sourceItemParameterBase.IsBare)
					{
						//-- Get corresponding entry in target table
						switch (sourceItemParameterBase.Kind)
						{

							case TableKind.CarriageSpeed:
								{
									var sourceItemCarriageSpeed = (ITableItemRefCarriageSpeed) sourceItemParameterBase;
									var sourceItemSpeedNumber = sourceItemCarriageSpeed.MsecIndex;
									if (sourceItemSpeedNumber != null)
									{
										var targetItemCarriageSpeed =  ((ITableRefCarriageSpeed) targetTableRef).FirstOrDefault(targetItem =>
											targetItem.MsecIndex == sourceItemCarriageSpeed.MsecIndex);

										if (targetItemCarriageSpeed != null)
										{
											if (!targetItemCarriageSpeed.IsBare)
											{
												sourceItemCarriageSpeed.CopyTo(targetItemCarriageSpeed, false);
												if (sourceItemCarriageSpeed.Key.Key != targetItemCarriageSpeed.Key.Key)
												{
													parameterUpdate[sourceItemCarriageSpeed.Key] = targetItemCarriageSpeed.Key;
												}
												continue;
											}
										}
									}
									// Without a usable target item, control falls through to the
									// key check below.
									break;
								}

							// Same matching as for carriage speed, using RSIndex.
							case TableKind.Cycle:
								{
									var sourceItemRefCycle = (ITableItemRefCycle) sourceItemParameterBase;
									var sourceItemSpeedNumber = sourceItemRefCycle.RSIndex;
									if (sourceItemSpeedNumber != null)
									{
										var targetItemRefCycle = ((ITableRefCycle)targetTableRef).FirstOrDefault(targetItem =>
											targetItem.RSIndex == sourceItemRefCycle.RSIndex);

										if (targetItemRefCycle != null)
										{
											if (!targetItemRefCycle.IsBare)
											{
												sourceItemRefCycle.CopyTo(targetItemRefCycle, false);
												if (sourceItemRefCycle.Key.Key != targetItemRefCycle.Key.Key)
												{
													parameterUpdate[sourceItemRefCycle.Key] = targetItemRefCycle.Key;
												}
												continue;
											}
										}
									}
									break;
								}

							// Same matching, using WMFIndex.
							case TableKind.TakeDownMain:
								{
									var sourceItemTakeDownMain = (ITableItemRefTakeDownMain) sourceItemParameterBase;
									var sourceItemTakeDownNumber = sourceItemTakeDownMain.WMFIndex;
									if (sourceItemTakeDownNumber != null)
									{
										var targetItemTakeDownMain = ((ITableRefTakeDownMain)targetTableRef).FirstOrDefault(targetItem =>
											targetItem.WMFIndex == sourceItemTakeDownMain.WMFIndex);

										if (targetItemTakeDownMain != null)
										{
											if (!targetItemTakeDownMain.IsBare)
											{
												sourceItemTakeDownMain.CopyTo(targetItemTakeDownMain, false);
												if (sourceItemTakeDownMain.Key.Key != targetItemTakeDownMain.Key.Key)
												{
													parameterUpdate[sourceItemTakeDownMain.Key] = targetItemTakeDownMain.Key;
												}
												continue;
											}
										}
									}
									break;

								}
							// Same matching, using WPFIndex.
							case TableKind.TakeDownAuxiliary:
								{
									var sourceItemTakeDownAuxiliary = (ITableItemRefTakeDownAuxiliary) sourceItemParameterBase;
									var sourceItemTakeDownNumber = sourceItemTakeDownAuxiliary.WPFIndex;
									if (sourceItemTakeDownNumber != null)
									{
										var targetItemTakeDownAuxiliary = ((ITableRefTakeDownAuxiliary)targetTableRef).FirstOrDefault(targetItem =>
											targetItem.WPFIndex == sourceItemTakeDownAuxiliary.WPFIndex);

										if (targetItemTakeDownAuxiliary != null)
										{
											if (!targetItemTakeDownAuxiliary.IsBare)
											{
												sourceItemTakeDownAuxiliary.CopyTo(targetItemTakeDownAuxiliary, false);
												if (sourceItemTakeDownAuxiliary.Key.Key != targetItemTakeDownAuxiliary.Key.Key)
												{
													parameterUpdate[sourceItemTakeDownAuxiliary.Key] = targetItemTakeDownAuxiliary.Key;
												}
												continue;
											}
										}
									}
									break;
								}
							// Same matching, using NpIndex.
							case TableKind.StitchLength:
								{
									var sourceItemStitchLength = (ITableItemRefStitchLength) sourceItemParameterBase;
									var sourceItemStitchLengthNumber = sourceItemStitchLength.NpIndex;
									if (sourceItemStitchLengthNumber != null)
									{
										var targetItemStitchLength = ((ITableRefStitchLength)targetTableRef).FirstOrDefault(targetItem =>
											targetItem.NpIndex == sourceItemStitchLength.NpIndex);

										if (targetItemStitchLength != null)
										{
											if (!targetItemStitchLength.IsBare)
											{
												sourceItemStitchLength.CopyTo(targetItemStitchLength, false);
												if (sourceItemStitchLength.Key.Key != targetItemStitchLength.Key.Key)
												{
													parameterUpdate[sourceItemStitchLength.Key] = targetItemStitchLength.Key;
												}
												continue;
											}
										}
									}
									break;
								}

							// Same matching, using VciIndex.
							case TableKind.RackingCorrection:
								{
									var sourceItemRackingCorrection = (ITableItemRefRackingCorrection) sourceItemParameterBase;
									var sourceItemRackingCorrectionNumber = sourceItemRackingCorrection.VciIndex;
									if (sourceItemRackingCorrectionNumber != null)
									{
										var targetItemRackingCorrection = ((ITableRefRackingCorrection)targetTableRef).FirstOrDefault(targetItem =>
											targetItem.VciIndex == sourceItemRackingCorrection.VciIndex);

										if (targetItemRackingCorrection != null)
										{
											if (!targetItemRackingCorrection.IsBare)
											{
												sourceItemRackingCorrection.CopyTo(targetItemRackingCorrection, false);
												if (sourceItemRackingCorrection.Key.Key != targetItemRackingCorrection.Key.Key)
												{
													parameterUpdate[sourceItemRackingCorrection.Key] = targetItemRackingCorrection.Key;
												}
												continue;
											}
										}
									}
									break;
								}

							// Same matching, using NpsIndex.
							case TableKind.StitchLengthSecond:
								{
									var sourceItemStitchLengthSecond = (ITableItemRefStitchLengthSecond) sourceItemParameterBase;
									var sourceItemStitchLengthSecondNumber = sourceItemStitchLengthSecond.NpsIndex;
									if (sourceItemStitchLengthSecondNumber != null)
									{
										var targetItemStitchLengthSecond = ((ITableRefStitchLengthSecond)targetTableRef).FirstOrDefault(targetItem =>
											targetItem.NpsIndex == sourceItemStitchLengthSecond.NpsIndex);

										if (targetItemStitchLengthSecond != null)
										{
											if (!targetItemStitchLengthSecond.IsBare)
											{
												sourceItemStitchLengthSecond.CopyTo(targetItemStitchLengthSecond, false);
												if (sourceItemStitchLengthSecond.Key.Key != targetItemStitchLengthSecond.Key.Key)
												{
													parameterUpdate[sourceItemStitchLengthSecond.Key] = targetItemStitchLengthSecond.Key;
												}
												continue;
											}
										}
									}
									break;
								}

							// Same matching, using PnpIndex.
							case TableKind.Reclaiming:
								{
									var sourceItemReclaiming = (ITableItemRefReclaiming) sourceItemParameterBase;
									var sourceItemReclaimingNumber = sourceItemReclaiming.PnpIndex;
									if (sourceItemReclaimingNumber != null)
									{
										var targetItemReclaiming = ((ITableRefReclaiming)targetTableRef).FirstOrDefault(targetItem =>
											targetItem.PnpIndex == sourceItemReclaiming.PnpIndex);

										if (targetItemReclaiming != null)
										{
											if (!targetItemReclaiming.IsBare)
											{
												sourceItemReclaiming.CopyTo(targetItemReclaiming, false);
												if (sourceItemReclaiming.Key.Key != targetItemReclaiming.Key.Key)
												{
													parameterUpdate[sourceItemReclaiming.Key] = targetItemReclaiming.Key;
												}
												continue;
											}
										}
									}
									break;
								}

							// Same matching, using YpiIndex.
							case TableKind.Ypi:
								{
									var sourceItemYpi = (ITableItemRefYpi) sourceItemParameterBase;
									var sourceItemYpiNumber = sourceItemYpi.YpiIndex;
									if (sourceItemYpiNumber != null)
									{
										var targetItemYpi = ((ITableRefYpi)targetTableRef).FirstOrDefault(targetItem =>
											targetItem.YpiIndex == sourceItemYpi.YpiIndex);

										if (targetItemYpi != null)
										{
											if (!targetItemYpi.IsBare)
											{
												sourceItemYpi.CopyTo(targetItemYpi, false);
												if (sourceItemYpi.Key.Key != targetItemYpi.Key.Key)
												{
													parameterUpdate[sourceItemYpi.Key] = targetItemYpi.Key;
												}
												continue;
											}
										}
									}
									break;
								}
						}
					}

					// The item is kept as is only when the target has an item under the same key
					// that IsEqual reports as equal. In that case nothing is added and no pair is
					// recorded.
					var equalTargetItemRef = targetTableRef.ContainsKey(sourceItemTableRef.Key) ? targetTableRef[sourceItemTableRef.Key] : null;
					if (equalTargetItemRef == null || !equalTargetItemRef.IsEqual(sourceItemTableRef))
					{
						// There is no equal entry found
						// Add a copy of the source entry and link it accordingly
						switch (sourceItemTableRef.Kind)
						{
							case TableKind.CarriageSpeed:
							case TableKind.Cycle:
							case TableKind.RackingCorrection:
							case TableKind.Reclaiming:
							case TableKind.StitchLength:
							case TableKind.StitchLengthSecond:
							case TableKind.TakeDownAuxiliary:
							case TableKind.TakeDownMain:
							case TableKind.Ypi:
								{
									// The copy gets SortIndex 0 and the next free key in the
									// target, and the old-to-new pair is recorded so that rows can
									// be redirected.
									var targetParameterTableRef = (ITableRefParameterBase)targetTableRef;
									var defaultRefItemValue = (ITableItemRefParameterBase)targetParameterTableRef.CreateItemFromBase();
									sourceItemTableRef.CopyTo(defaultRefItemValue, false);
									defaultRefItemValue.SortIndex = 0;
									defaultRefItemValue.Key = targetParameterTableRef.GetNextFreeKey();
									bool added = targetParameterTableRef.Add(defaultRefItemValue);
									parameterUpdate[sourceItemTableRef.Key] = defaultRefItemValue.Key;
									continue;
								}

							// Sintral print and row Sintral function call items are copied the
							// same way through their own CreateItem; special items of any other
							// kind reach no case and are not added.
							case TableKind.SintralPrint:
								{
									var targetSintralPrintTableRef = (ITableRefSintralPrint)targetTableRef;
									var defaultRefItemValue = targetSintralPrintTableRef.CreateItem();
									sourceItemTableRef.CopyTo(defaultRefItemValue, false);
									defaultRefItemValue.SortIndex = 0;
									defaultRefItemValue.Key = targetSintralPrintTableRef.GetNextFreeKey();
									bool added = targetSintralPrintTableRef.Add(defaultRefItemValue);
									parameterUpdate[sourceItemTableRef.Key] = defaultRefItemValue.Key;
									continue;
								}

							case TableKind.RowSintralFunctionCall:
								{
									var targetSintralFunctionCallTableRef = (ITableRefRowSintralFunctionCall)targetTableRef;
									var defaultRefItemValue = targetSintralFunctionCallTableRef.CreateItem();
									sourceItemTableRef.CopyTo(defaultRefItemValue, false);
									defaultRefItemValue.SortIndex = 0;
									defaultRefItemValue.Key = targetSintralFunctionCallTableRef.GetNextFreeKey();
									bool added = targetSintralFunctionCallTableRef.Add(defaultRefItemValue);
									parameterUpdate[sourceItemTableRef.Key] = defaultRefItemValue.Key;
									continue;
								}
						}
					}
				}
			}

			// Rows are rewritten only when at least one pair was recorded and state data was
			// given.
			if (parameterUpdate.Count() > 0 && targetStateData != null)
			{
				UpdateTableRefsEntryKeysInStateData(sourceTableRef.Kind, parameterUpdate, targetStateData);
			}
		}

		/// <summary>
		/// Redirects, in every row of the state data, the control or needle data that belongs to
		/// the given table kind from old keys to new ones. Keys are compared by their Key value,
		/// and each stored key takes the first old key that matches. Each case reads a writeable
		/// copy and writes it back with Set. Kinds not listed here leave the rows unchanged.
		/// </summary>
		private static void UpdateTableRefsEntryKeysInStateData(TableKind tablekind, Dictionary<Key16, Key16> parameterUpdate, IStateDataBase targetStateData)
		{
			foreach (var row in targetStateData.Rows)
			{
				switch (tablekind)
				{
					case TableKind.CarriageSpeed:
						{
							var controlDataValue = row.GetOrDefault<IControlDataCarriageSpeed>(ControlDataKind.CarriageSpeed).GetWriteable();
							if (controlDataValue != null)
							{
								// A zero key is never rewritten.
								if (controlDataValue.Key.Key != 0)
								{
									foreach (var oldKey in parameterUpdate.Keys)
									{
										if (controlDataValue.Key.Key == oldKey.Key)
										{
											controlDataValue.Key = parameterUpdate[oldKey];
											break;
										}
									}
								}
							}
							row.Set(ControlDataKind.CarriageSpeed, controlDataValue);
							break;
						}
					
					case TableKind.Cycle:
						{
							// Cycle data holds a list of keys. The new keys are added next to the
							// old ones, which are not removed here. Example: keys {3} with the
							// pair 3→8 afterwards hold 8 as well as 3.
							var controlDataValue = row.GetOrDefault<IControlDataCycles>(ControlDataKind.Cycles).GetWriteable();

							// New keys are gathered first and added after the scan, so the key
							// list isn't changed while it is being searched.
							var cycleRefsForUpdate = new List<Key16>();
							foreach (var oldKey in parameterUpdate.Keys)
							{
								if (controlDataValue.Keys.Contains(oldKey))
								{
									cycleRefsForUpdate.Add(parameterUpdate[oldKey]);
								}
							}
							foreach (var cycleRefKey in cycleRefsForUpdate)
							{
								controlDataValue.Add(cycleRefKey);
							}
							row.Set(ControlDataKind.Cycles, controlDataValue);
							break;
						}

					case TableKind.RackingCorrection:
						{
							var controlDataValue = row.GetOrDefault<IControlDataRackingCorrection>(ControlDataKind.RackingCorrection).GetWriteable();
							foreach (var oldKey in parameterUpdate.Keys)
							{
								if (controlDataValue.Key.Key == oldKey.Key)
								{
									controlDataValue.Key = parameterUpdate[oldKey];
									break;
								}
							}
							row.Set(ControlDataKind.RackingCorrection, controlDataValue);
							break;
						}
					case TableKind.Reclaiming:
						{
							// Reclaiming has a front and a rear value, and each is re-keyed and
							// written back on its own.
							var controlDataValueForKeyFront = row.GetOrDefault<IControlDataReclaimingFront>(ControlDataKind.ReclaimingFront).GetWriteable();
							foreach (var oldKey in parameterUpdate.Keys)
							{
								if (controlDataValueForKeyFront.Key.Key == oldKey.Key)
								{
									controlDataValueForKeyFront.Key = parameterUpdate[oldKey];
									break;
								}
							}
							row.Set(ControlDataKind.ReclaimingFront, controlDataValueForKeyFront);

							var controlDataValueForKeyRear = row.GetOrDefault<IControlDataReclaimingRear>(ControlDataKind.ReclaimingRear).GetWriteable();
							foreach (var oldKey in parameterUpdate.Keys)
							{
								if (controlDataValueForKeyRear.Key.Key == oldKey.Key)
								{
									controlDataValueForKeyRear.Key = parameterUpdate[oldKey];
									break;
								}
							}
							row.Set(ControlDataKind.ReclaimingRear, controlDataValueForKeyRear);

							break;
						}

					case TableKind.StitchLength:
						{
							// Stitch length has front and rear control values plus front and rear
							// needle index arrays, and all four are re-keyed.
							var controlDataValueStitchLengthFront = row.GetOrDefault<IControlDataStitchLengthFront>(ControlDataKind.StitchLengthFront).GetWriteable();

							if (controlDataValueStitchLengthFront != null)
							{
								foreach (var oldKey in parameterUpdate.Keys)
								{
									if (controlDataValueStitchLengthFront.Key.Key == oldKey.Key)
									{
										controlDataValueStitchLengthFront.Key = parameterUpdate[oldKey];
										break;
									}
								}
							}


							var controlDataValueStitchLengthRear = row.GetOrDefault<IControlDataStitchLengthRear>(ControlDataKind.StitchLengthRear).GetWriteable();
							if (controlDataValueStitchLengthRear != null)
							{
								foreach (var oldKey in parameterUpdate.Keys)
								{
									if (controlDataValueStitchLengthRear.Key.Key == oldKey.Key)
									{
										controlDataValueStitchLengthRear.Key = parameterUpdate[oldKey];
										break;
									}
								}
							}

							// The needle indexes form one array per row. Each entry is mapped
							// through the pairs, and then all entries are written back by
							// position. Example: [2, 5, 2] with the pair 2→7 becomes [7, 5, 7].
							var neeldeUpdateIndexFront = row.GetOrDefault<INeedleDataStitchLengthIndexFront>(NeedleDataKind.StitchLengthIndexesFront).GetWriteable();
							// Default needle data holds no keys and is skipped.
							if (!neeldeUpdateIndexFront.IsDefault)
							{
								var neeldeUpdateIndexFrontKeys = neeldeUpdateIndexFront.ToArray();
								for (int i = 0; i < neeldeUpdateIndexFront.Count(); i = i + 1)
								{
									foreach (var oldKey in parameterUpdate.Keys)
									{
										if (neeldeUpdateIndexFrontKeys[i].Key == oldKey.Key)
										{
											neeldeUpdateIndexFrontKeys[i] = parameterUpdate[oldKey];
											break;
										}
									}
								}
								for (int j = 0; j < neeldeUpdateIndexFrontKeys.Length; j++) { neeldeUpdateIndexFront[j] = neeldeUpdateIndexFrontKeys[j]; }
							}

							var neeldeUpdateIndexRear = row.GetOrDefault<INeedleDataStitchLengthIndexRear>(NeedleDataKind.StitchLengthIndexesRear).GetWriteable();
							if (!neeldeUpdateIndexRear.IsDefault)
							{

								var neeldeUpdateIndexRearKeys = neeldeUpdateIndexRear.ToArray();
								for (int i = 0; i < neeldeUpdateIndexRear.Count(); i = i + 1)
								{
									foreach (var oldKey in parameterUpdate.Keys)
									{
										if (neeldeUpdateIndexRearKeys[i].Key == oldKey.Key)
										{
											neeldeUpdateIndexRearKeys[i] = parameterUpdate[oldKey];
											break;
										}
									}
								}
								for (int j = 0; j < neeldeUpdateIndexRearKeys.Length; j++) { neeldeUpdateIndexRear[j] = neeldeUpdateIndexRearKeys[j]; }
							}

							// All four values are written back, including any that stayed
							// unchanged.
							row.Set(ControlDataKind.StitchLengthFront, controlDataValueStitchLengthFront);
							row.Set(ControlDataKind.StitchLengthRear, controlDataValueStitchLengthRear);

							row.Set(NeedleDataKind.StitchLengthIndexesFront, neeldeUpdateIndexFront);
							row.Set(NeedleDataKind.StitchLengthIndexesRear, neeldeUpdateIndexRear);
							break;
						}
					case TableKind.StitchLengthSecond:
						{
							var controlDataValueStitchLengthFrontSecond = row.GetOrDefault<IControlDataStitchLengthSecondFront>(ControlDataKind.StitchLengthSecondFront).GetWriteable();
							foreach (var oldKey in parameterUpdate.Keys)
							{
								if (controlDataValueStitchLengthFrontSecond.Key.Key == oldKey.Key)
								{
									controlDataValueStitchLengthFrontSecond.Key = parameterUpdate[oldKey];
									break;
								}
							}
							row.Set(ControlDataKind.StitchLengthSecondFront, controlDataValueStitchLengthFrontSecond);


							var controlDataValueStitchLengthRearSecond = row.GetOrDefault<IControlDataStitchLengthSecondRear>(ControlDataKind.StitchLengthSecondRear).GetWriteable();
							foreach (var oldKey in parameterUpdate.Keys)
							{
								if (controlDataValueStitchLengthRearSecond.Key.Key == oldKey.Key)
								{
									controlDataValueStitchLengthRearSecond.Key = parameterUpdate[oldKey];
									break;
								}
							}
							row.Set(ControlDataKind.StitchLengthSecondRear, controlDataValueStitchLengthRearSecond);
							break;
						}
					case TableKind.TakeDownAuxiliary:
						{
							var controlDataValueStitchLengthTakeDownAuxiliary = row.GetOrDefault<IControlDataTakeDownAuxiliary>(ControlDataKind.TakeDownAuxiliary).GetWriteable();
							foreach (var oldKey in parameterUpdate.Keys)
							{
								if (controlDataValueStitchLengthTakeDownAuxiliary.Key.Key == oldKey.Key)
								{
									controlDataValueStitchLengthTakeDownAuxiliary.Key = parameterUpdate[oldKey];
									break;
								}
							}
							row.Set(ControlDataKind.TakeDownAuxiliary, controlDataValueStitchLengthTakeDownAuxiliary);
							break;
						}
					case TableKind.TakeDownMain:
						{
							var controlDataValueStitchLengthTakeDownMain = row.GetOrDefault<IControlDataTakeDownMain>(ControlDataKind.TakeDownMain).GetWriteable();
							foreach (var oldKey in parameterUpdate.Keys)
							{
								// TakeDownMain stores the key as a plain Value, so it is compared
								// with and set to the raw key number.
								if (controlDataValueStitchLengthTakeDownMain.Value == oldKey.Key)
								{
									controlDataValueStitchLengthTakeDownMain.Value = parameterUpdate[oldKey].Key;
									break;
								}
							}
							row.Set(ControlDataKind.TakeDownMain, controlDataValueStitchLengthTakeDownMain);
							break;
						}
					case TableKind.SintralPrint:
						{
							var sintralPrintControlDataValue = row.GetOrDefault<IControlDataSintralPrint>(ControlDataKind.SintralPrint).GetWriteable();


							// Sintral print data holds a key list and is extended like the cycles,
							// with the old keys left in place.
							var sintralPrintRefsForUpdate = new List<Key16>();
							foreach (var oldKey in parameterUpdate.Keys)
							{
								if (sintralPrintControlDataValue.Keys.Contains(oldKey))
								{
									sintralPrintRefsForUpdate.Add(parameterUpdate[oldKey]);
								}
							}
							foreach (var sintralPrintRefKey in sintralPrintRefsForUpdate)
							{
								sintralPrintControlDataValue.Add(sintralPrintRefKey);
							}
							row.Set(ControlDataKind.SintralPrint, sintralPrintControlDataValue);

							break;
						}


					case TableKind.RowSintralFunctionCall:
						{
							// A Sintral function call row holds a single key, replaced by the
							// first matching pair.
							var sintralFunctionControlDataValue = row.GetOrDefault<IControlDataSintralFunction>(ControlDataKind.SintralFunction).GetWriteable();
							foreach (var oldKey in parameterUpdate.Keys)
							{
								if (sintralFunctionControlDataValue.Key.Key == oldKey.Key)
								{
									sintralFunctionControlDataValue.Key = parameterUpdate[oldKey];
									break;
								}
							}
							row.Set(ControlDataKind.SintralFunction, sintralFunctionControlDataValue);
							break;
						}
				}
			}
		}
		#endregion

		#region --> Table Methodes


		/// <summary>
		/// Merges the default and special items of patternElement's table of sourceTable's kind
		/// into sourceTable, which is the receiving table. Items of any kind other than plating
		/// color keep their keys. Plating colors are matched by their color feed sequence and can
		/// get new keys, which are then written into the color indexes of targetStateData's rows.
		/// Afterwards the holder's table is set and sourceTable is sorted; nothing happens when
		/// patternElement has no table of that kind.
		/// </summary>
		private void LocalizeTable(ITableDataPresenter patternElement, IStateDataPresenter targetStateData, ITable sourceTable)
		{
			var targetTable = patternElement.GetTable(sourceTable.Kind);
			if (targetTable != null)
			{
				var tableKind = targetTable.Kind;
				switch (tableKind)
				{
					case TableKind.PlatingColor:
						{
							// Maps a plating color key in the element's table to the key it gets
							// in the receiving table; a pair with equal keys means the key stays.
							var targetTableItemUpdate = new Dictionary<Key16, Key16>();
							// First pass: an item keeps its key when the receiving table has an
							// item under the same key that is a default entry or has the same
							// color feed sequence. Example: an element item 4 with colors [1, 2]
							// and a receiving item 4 with [1, 2] gives 4→4.
							foreach (ITableItemPlatingColor tableItem in targetTable)
							{
								if (tableItem.IsDefaultEntry() || tableItem.IsSpecialEntry())
								{ // iterate over all special items
									var otherTableItem = (sourceTable.Get(tableItem.Key) as ITableItemPlatingColor);
									if (otherTableItem != null)
									{
										var otherTableitemColorFeedSequence = otherTableItem.GetYcColors.ToArray();
										var tableitemPlatingColorFeedSequence = tableItem.GetYcColors.ToArray();
										var equalColorFeedSequence = tableitemPlatingColorFeedSequence.SequenceEqual(otherTableitemColorFeedSequence);

										if (otherTableItem.IsDefaultEntry() || equalColorFeedSequence)
										{
											targetTableItemUpdate[otherTableItem.Key] = otherTableItem.Key;
										}
									}

								}
							}

							// Second pass: each default or special item still unmapped takes the
							// first receiving item that is a default entry or has its color
							// sequence, provided that key is not yet the target of another pair.
							foreach (ITableItemPlatingColor tableItem in targetTable)
							{
								if (!targetTableItemUpdate.Keys.Contains(tableItem.Key))
								{
									if (tableItem.IsDefaultEntry() || tableItem.IsSpecialEntry())
									{
										var isAlreadyThere = false;

										foreach (ITableItemPlatingColor sourceTableItem in sourceTable)
										{
											var otherTableitemColorFeedSequence = sourceTableItem.GetYcColors.ToArray();

											var tableitemPlatingColorFeedSequence = tableItem.GetYcColors.ToArray();

											var equalColorFeedSequence = tableitemPlatingColorFeedSequence.SequenceEqual(otherTableitemColorFeedSequence);

											if (sourceTableItem.IsDefaultEntry() || equalColorFeedSequence)
											{
												if (!targetTableItemUpdate.ContainsValue(sourceTableItem.Key))
												{
													targetTableItemUpdate[tableItem.Key] = sourceTableItem.Key;
													isAlreadyThere = true;
													break;
												}
											}
										}

										// When nothing fits, a color entry with a unique key is
										// created in the presenter's color table, together with a
										// plating color item under the same key in the receiving
										// table, and the item is mapped to it. If either table is
										// missing, the item stays unmapped.
										if (!isAlreadyThere)
										{
											var tableColor = sourceTable.Presenter.GetTable(TableKind.Color) as ITableColor;
											var sourceTablePlatingColor = sourceTable as ITablePlatingColor;
											if (tableColor != null && sourceTablePlatingColor != null)
											{
												var tableitem = sourceTablePlatingColor.CreateItem();
												var newColorTableItem = tableColor.CreateItem();
												newColorTableItem.Key = newColorTableItem.Key.GetUniqueKey(tableColor);
												tableitem.Key = newColorTableItem.Key;

												tableColor.Set(newColorTableItem);
												sourceTablePlatingColor.Set(tableitem);
												// Both tables are sorted right after each insertion.
												tableColor.Sort();
												sourceTablePlatingColor.Sort();
												targetTableItemUpdate[tableItem.Key] = tableitem.Key;
											}
										}
									}
								}
							}

							if (targetTableItemUpdate.Count() > 0)
							{
								foreach (var key in targetTableItemUpdate.Keys)
								{
									// Each mapped item is re-keyed on a writeable copy and handed
									// to LocalizeTableItem under its new key, with skipAddition
									// set.
									var tableItemForWrite = targetTable.Get(key).GetWriteable();
									tableItemForWrite.Key = targetTableItemUpdate[key];
									LocalizeTableItem(tableItemForWrite.AsReadOnly(), sourceTable, skipAddition: true);
								}

								// The color indexes in the rows are rewritten only after every
								// item has been mapped.
								UpdateTableEntryKeysInStateData(targetTableItemUpdate, targetStateData);
							}

							patternElement.SetTable(sourceTable.Kind);
							sourceTable.Sort();
							break;
						}
					default:
						{
							// For every other kind, default and special items are handed over with
							// their keys unchanged.
							foreach (ITableItemBase tableItem in targetTable)
							{
								if (tableItem.IsDefaultEntry() || tableItem.IsSpecialEntry())
								{ // iterate over all special items
									LocalizeTableItem(tableItem, sourceTable, skipAddition: true);
								}
							}
							patternElement.SetTable(sourceTable.Kind);
							sourceTable.Sort();
							break;
						}
				}
			}
		}

		/// <summary>
		/// Shape variant without state data: the default and special items of the shape's own table
		/// of sourceTable's kind are handed to LocalizeTableItem with sourceTable, with no key
		/// changes and no row updates. A null sourceTable, or a shape without a table of that kind,
		/// does nothing.
		/// </summary>
		private void LocalizeTable(IShapeData shapeElement, ITable sourceTable)
		{
			if (sourceTable != null)
			{
				var targetTable = shapeElement.GetTable(sourceTable.Kind);
				if (targetTable != null)
				{
					foreach (ITableItemBase tableItem in targetTable)
					{
						if (tableItem.IsDefaultEntry() || tableItem.IsSpecialEntry())
						{ // iterate over all special items
							LocalizeTableItem(tableItem, sourceTable, skipAddition: true);
						}
					}
					shapeElement.SetTable(sourceTable.Kind);
				}
			}
		}


		/// <summary>
		/// Adds an automatic item under newKey when the table lacks one; an item that already has
		/// that key is left as it is.
		/// </summary>
		private static void UpdateKeyInTable(ITable targetTable, Key16 newKey)
		{
			if (!targetTable.ContainsKey(newKey))
			{
				var newTableItem = targetTable.CreateItemFromBase();
				newTableItem.Key = newKey;
				newTableItem.IsAutomatic = true;
				targetTable.Set(newTableItem);
			}
		}

		/// <summary>
		/// Replaces plating color keys in the front and rear color index needle data of every row.
		/// Pairs whose two keys are equal are skipped.
		/// </summary>
		private static void UpdateTableEntryKeysInStateData(Dictionary<Key16, Key16> targetTableItemUpdate, IStateDataPresenter stateData)
		{
			var allStateDataRows = stateData.StateData.Rows;

			foreach (var row in allStateDataRows)
			{
				// Front and rear values are read once per row and written back after each
				// replacement, so later pairs work on the already updated values.
				var targetStateDataSource = row.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).GetWriteable();
				var targetStateDataRear = row.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear).GetWriteable();

				// Highest old key first prevents chained replacements when a new key is above its
				// old one. Example: with 1→2 and 2→3, the pair 2→3 runs first and then 1→2, so a
				// cell holding 1 ends as 2 and not as 3.
				foreach (var key in targetTableItemUpdate.Keys.OrderByDescending(item => item.Key))
				{
					var newKey = targetTableItemUpdate[key];
					if (key.Key != newKey.Key)
					{
						targetStateDataSource.Replace(key, newKey);
						targetStateDataRear.Replace(key, newKey);
						row.Set(NeedleDataKind.ColorIndexesFront, targetStateDataSource);
						row.Set(NeedleDataKind.ColorIndexesRear, targetStateDataRear);
					}
				}
			}
		}

		#endregion
	}
}
