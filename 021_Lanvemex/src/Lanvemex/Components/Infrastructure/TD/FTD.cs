/*
 * Holds a dilatation table and moves it between instances and XML. The table has a list of
 * concrete dimensions between start and end keys, a list of per-size corrections keyed by shape
 * size id, and several optional flags. LanvemexClone and CopyTo rebuild both lists on the
 * receiving object. SetCorrection updates the first entry with a matching size id or appends a new
 * one. Save writes format version 17 and Load reads only that version, mapping the private NTD
 * names to attributes and child elements. IsStandard drives the simple-use rules: IsDilatation
 * must stay null and new corrections carry no dimensioning correction, and Load enforces this
 * after parsing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Infrastructure.TD
{
	internal sealed class FTD : Lanvemex.Vision.Data.ItemDataBase
	{
		public override TableKind Kind => TableKind.Dilatation;

		/// <summary>
		/// MemberwiseClone leaves the clone sharing this object's list references, so both lists
		/// are replaced with new lists. These are filled with newly built StartEndPoint,
		/// ConcreteDimension, MeasurementSizeValue and DimensioningCorrection objects, and a
		/// missing DimensioningCorrection stays null in the copy.
		/// </summary>
		public override ITableItemBaseRw LanvemexClone()
		{
			var clone = (FTD)MemberwiseClone();

			clone.Concretes = new List<ConcreteDimension>();
			foreach (ConcreteDimension concreteDimension in Concretes)
			{
				StartEndPoint circondato = new StartEndPoint(new KeyValuePair<Key16, Key16>(concreteDimension.StartEndPair.Start, concreteDimension.StartEndPair.End));
				clone.Concretes.Add(new ConcreteDimension(circondato, concreteDimension.Offset, concreteDimension.Factor));
			}

			clone.m_Corrections = new List<SingleShapeCorrection>();
			foreach (SingleShapeCorrection singleCorrection in AllCorrections)
			{
				var dimCorr = singleCorrection.DimensioningCorrection != null ? new DimensioningCorrection(singleCorrection.DimensioningCorrection.CorrectionInLinearUnit, singleCorrection.DimensioningCorrection.CorrectionInStitchUnit) : null;
				var correctionCopy = new SingleShapeCorrection(new KeyValuePair<MeasurementSizeValue<double>, DimensioningCorrection>(new MeasurementSizeValue<double>(singleCorrection.SizeValue.ShapeSizeId, singleCorrection.SizeValue.Value, singleCorrection.SizeValue.ValueTop), dimCorr));
				clone.m_Corrections.Add(correctionCopy);
			}

			return clone;
		}

		/// <summary>
		/// Concretes has a private setter and is assigned only here and in LanvemexClone, so every
		/// instance starts with an empty list.
		/// </summary>
		internal FTD()
		{
			Concretes = new List<ConcreteDimension>();
		}

		//
		// Proprietà
		//
		private double? m_MinOfRecDimension;

		private bool? m_IsShrinkage;

		private string m_Unknown;

		private bool? m_IsDilatation;

		private Guid m_ProfileSizeSet;

		/// <summary>
		/// Kept in insertion order; SetCorrection and RemoveCorrection act on the first entry whose
		/// SizeValue.ShapeSizeId matches.
		/// </summary>
		private List<SingleShapeCorrection> m_Corrections = new List<SingleShapeCorrection>();

		/// <summary>
		/// True for an empty string too, although Save writes F only when Unknown is non-empty.
		/// </summary>
		public bool HasUnknown => m_Unknown != null;

		public IList<ConcreteDimension> Concretes { get; private set; }

		private Key16 dimensionUnitKey = WellKnownDataItem.UDilatationLengh;

		public Key16 DimensionUnitKey
		{
			get => dimensionUnitKey;
			set => dimensionUnitKey = value;
		}

		/// <summary>
		/// Marks _changeInfo only when the value actually changes; assigning the same value,
		/// including null over null, leaves it untouched.
		/// </summary>
		public double? MinOfRecDimension
		{
			get => m_MinOfRecDimension;
			set
			{
				if (m_MinOfRecDimension != value)
				{
					m_MinOfRecDimension = value;
					_changeInfo.IsValue = true;
				}
			}
		}

		/// <summary>
		/// Same change-tracking rule as MinOfRecDimension.
		/// </summary>
		public bool? IsShrinkage
		{
			get => m_IsShrinkage;
			set
			{
				if (m_IsShrinkage != value)
				{
					m_IsShrinkage = value;
					_changeInfo.IsValue = true;
				}
			}
		}

		/// <summary>
		/// Unlike the other nullable flags, this setter does not mark _changeInfo. In simple use
		/// only null is accepted and true or false throws; Load writes the backing field directly,
		/// so an H attribute never reaches this check.
		/// </summary>
		public bool? IsDilatation
		{
			get => m_IsDilatation;
			set
			{
				if (IsSimpleUse)
				{
					if (value.HasValue)
					{
						throw new InvalidOperationException("Non impostabile se IsSimpleUse==true");
					}

					m_IsDilatation = null;
				}
				else
				{
					m_IsDilatation = value;
				}
			}
		}

		/// <summary>
		/// Simple use is derived only from IsStandard, so changing IsStandard changes what
		/// IsDilatation, SetCorrection and Load accept.
		/// </summary>
		public bool IsSimpleUse => IsStandard;

		/// <summary>
		/// Gets or sets whether the table is a standard one: it is then in simple use, and a copy keeps its own description.
		/// </summary>
		public bool IsStandard { get; set; }

		/// <summary>
		/// Marks _changeInfo on every assignment, even when the value is unchanged.
		/// </summary>
		public string Unknown
		{
			get => m_Unknown;
			set
			{
				m_Unknown = value;
				_changeInfo.IsValue = true;
			}
		}

		public Guid ProfileSizeSet
		{
			get => m_ProfileSizeSet;
			set => m_ProfileSizeSet = value;
		}

		/// <summary>
		/// Returns the live list behind a read-only sequence, so removing entries while enumerating
		/// it would throw; CopyTo snapshots it with ToList first.
		/// </summary>
		public IEnumerable<SingleShapeCorrection> AllCorrections => m_Corrections.AsEnumerable();

		/// <summary>
		/// Appends without looking for an existing entry with the same size id, so unlike
		/// SetCorrection it can create duplicates.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddCorrection(SingleShapeCorrection singleShapeCorrection)
		{
			m_Corrections.Add(singleShapeCorrection);
		}

		/// <summary>
		/// Returns true when a new entry is appended or when an existing entry's dimensioning
		/// correction is updated. For an existing size id it always overwrites SizeValue.Value with
		/// temperatureLow but leaves ValueTop untouched. It then returns false in simple use or
		/// when the entry has no DimensioningCorrection, so false does not mean nothing changed.
		/// </summary>
		public bool SetCorrection(Guid sizeId, double temperatureLow, double? valueTop, double sizeCorrection, int isRounded)
		{
			SingleShapeCorrection singleShapeCorrection = m_Corrections.Where((SingleShapeCorrection sh) => sizeId == sh.SizeValue.ShapeSizeId).FirstOrDefault();
			if (singleShapeCorrection == null)
			{
				MeasurementSizeValue<double> measurementSizeValue = new MeasurementSizeValue<double>(sizeId, temperatureLow, valueTop);
				// In simple use new entries get no dimensioning correction, so sizeCorrection and
				// isRounded are dropped.
				DimensioningCorrection dimensionCorrections = (IsSimpleUse ? null : new DimensioningCorrection(sizeCorrection, isRounded));
				m_Corrections.Add(new SingleShapeCorrection(new KeyValuePair<MeasurementSizeValue<double>, DimensioningCorrection>(measurementSizeValue, dimensionCorrections)));
				return true;
			}

			MeasurementSizeValue<double> measurementSizeValue2 = singleShapeCorrection.SizeValue;
			if (measurementSizeValue2 != null)
			{
				measurementSizeValue2.Value = temperatureLow;
			}

			DimensioningCorrection dimensionCorrections2 = singleShapeCorrection.DimensioningCorrection;
			if (IsSimpleUse)
			{
				return false;
			}

			if (dimensionCorrections2 == null)
			{
				return false;
			}

			dimensionCorrections2.CorrectionInLinearUnit = sizeCorrection;
			dimensionCorrections2.CorrectionInStitchUnit = isRounded;
			return true;
		}

		/// <summary>
		/// Removes only the first entry with the given size id and returns false when none matches.
		/// </summary>
		public bool RemoveCorrection(Guid sizeId)
		{
			SingleShapeCorrection correction = m_Corrections.FirstOrDefault((SingleShapeCorrection sh) => sizeId == sh.SizeValue.ShapeSizeId);
			if (correction != null)
			{
				return m_Corrections.Remove(correction);
			}

			return false;
		}

		public override void CopyTo(ITableItemBaseRw item)
		{
			if (!(item is FTD fTD))
			{
				throw new InvalidOperationException("Elemento di tipo non compatibile");
			}

			// Captured before base.CopyTo overwrites it, so a target that is standard after the
			// base copy keeps its own description.
			string oldResidualShapeError = fTD.Description;
			base.CopyTo(fTD);
			if (fTD.IsStandard)
			{
				fTD.Description = oldResidualShapeError;
			}

			fTD.MinOfRecDimension = MinOfRecDimension;
			fTD.IsShrinkage = IsShrinkage;
			fTD.Unknown = Unknown;
			fTD.DimensionUnitKey = DimensionUnitKey;
			fTD.ProfileSizeSet = ProfileSizeSet;
			// ToList snapshots the target's list first, since removing from a list while
			// enumerating it would throw.
			foreach (ConcreteDimension item2 in fTD.Concretes.ToList())
			{
				fTD.Concretes.Remove(item2);
			}

			// The source's ConcreteDimension objects are added as they are, not rebuilt as in
			// LanvemexClone.
			foreach (ConcreteDimension concrete in Concretes)
			{
				fTD.Concretes.Add(concrete);
			}

			// Size ids are snapshotted before removal; each RemoveCorrection call drops one
			// matching entry, so a repeated id is removed once per occurrence.
			foreach (Guid item3 in fTD.AllCorrections.Select((SingleShapeCorrection a) => a.SizeValue.ShapeSizeId).ToList())
			{
				fTD.RemoveCorrection(item3);
			}

			// The target list is empty now, so each SetCorrection call appends unless a size id
			// repeats in the source. A missing DimensioningCorrection is passed as 0.0 and 1, so
			// on a target that is not in simple use that entry gains DimensioningCorrection(0.0,
			// 1).
			foreach (SingleShapeCorrection singleCorrection in AllCorrections)
			{
				double correctionValue = (singleCorrection.DimensioningCorrection == null) ? 0.0 : singleCorrection.DimensioningCorrection.CorrectionInLinearUnit;
				int isRounded = (singleCorrection.DimensioningCorrection == null) ? 1 : singleCorrection.DimensioningCorrection.CorrectionInStitchUnit;
				fTD.SetCorrection(singleCorrection.SizeValue.ShapeSizeId, singleCorrection.SizeValue.Value, singleCorrection.SizeValue.ValueTop, correctionValue, isRounded);
			}
		}

		//
		// Metodi
		//
		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			// A result of 0 means the schema does not store this table, and null is returned
			// without touching the node.
			int num = schema.GetVersion(StorageComponent.LazyData_v2_037);
			if (num == 0)
			{
				return null;
			}

			// The version is written as attribute v on the table node itself; Load also accepts V.
			targetNode.SetAttributeValue(NTD.v, num);
			// Only version 17 is written; any other non-zero version ends in the exception at the
			// bottom of the method.
			if (num == 17)
			{
				// Base data goes into a child element named Of, which Load hands back to
				// base.Load.
				targetNode.Add(base.Save(schema, new XElement(XNameCache.Get(NTD.Of.ToString()))));
				if (m_MinOfRecDimension.HasValue)
				{
					targetNode.SetAttributeValue(NTD.D, m_MinOfRecDimension);
				}

				var isShrinkage = IsShrinkage;
				if (isShrinkage.HasValue)
				{
					targetNode.SetAttributeValue(NTD.Is, IsShrinkage);
				}

				// The isShrinkage local is reused here for IsDilatation, and attribute H holds
				// m_IsDilatation.
				isShrinkage = IsDilatation;
				if (isShrinkage.HasValue)
				{
					targetNode.SetAttributeValue(NTD.H, m_IsDilatation);
				}

				if (!string.IsNullOrEmpty(m_Unknown))
				{
					targetNode.SetAttributeValue(NTD.F, m_Unknown);
				}

				// A key of 0 is not written, so Load then leaves DimensionUnitKey as it was.
				if (DimensionUnitKey.Key != 0)
				{
					targetNode.SetAttributeValue(NTD.K, dimensionUnitKey);
				}

				if (ProfileSizeSet != Guid.Empty)
				{
					targetNode.SetAttributeValue(NTD.C, m_ProfileSizeSet);
				}

				// Each correction becomes a child element K, distinct from the K attribute holding
				// the unit key. Its C attribute is the size id, Ha the value, Fa the optional top
				// value, and b and v the linear and stitch corrections when present.
				foreach (SingleShapeCorrection item in m_Corrections)
				{
					XElement xElement = new XElement(XNameCache.Get(NTD.K.ToString()));
					xElement.SetAttributeValue(NTD.C, item.SizeValue.ShapeSizeId);
					xElement.SetAttributeValue(NTD.Ha, item.SizeValue.Value);
					if (item.SizeValue.ValueTop.HasValue)
					{
						xElement.SetAttributeValue(NTD.Fa, item.SizeValue.ValueTop);
					}

					if (item.DimensioningCorrection != null)
					{
						xElement.SetAttributeValue(NTD.b, item.DimensioningCorrection.CorrectionInLinearUnit);
						xElement.SetAttributeValue(NTD.v, item.DimensioningCorrection.CorrectionInStitchUnit);
					}

					targetNode.Add(xElement);
				}

				// Each concrete becomes a child element C with its start in K and end in L. Offset
				// 0 and Factor 1E-05 are omitted because Load uses exactly these as defaults, so
				// such a concrete is written with only K and L.
				foreach (ConcreteDimension concrete in Concretes)
				{
					XElement xElement2 = new XElement(XNameCache.Get(NTD.C.ToString()));
					xElement2.SetAttributeValue(NTD.K, concrete.StartEndPair.Start);
					xElement2.SetAttributeValue(NTD.L, concrete.StartEndPair.End);
					double value = concrete.Offset;
					if (!value.Equals(0.0))
					{
						xElement2.SetAttributeValue(NTD.P, concrete.Offset);
					}

					value = concrete.Factor;
					if (!value.Equals(1.0E-05))
					{
						xElement2.SetAttributeValue(NTD.S, concrete.Factor);
					}

					targetNode.Add(xElement2);
				}

				return targetNode;
			}

			throw new Lanvemex.Vision.LngStorageSchemaException(GetType().Name, $"{GetType().Name} - لا يمكن تحميل نسخة الملف {num}");
		}

		/// <summary>
		/// Member names double as XML attribute and element names, matched by Enum.TryParse, which
		/// is case-sensitive here, so v and V are distinct. The same name means different things on
		/// the table node and on child elements, such as K and C.
		/// </summary>
		private enum NTD
		{
			D,
			Is,
			H,
			F,
			I,
			Gv,
			Gt,
			L,
			S,
			Ssc,
			P,
			Sp,
			Ep,
			Of,
			Of2,
			K,
			C,
			Ha,
			Fa,
			b,
			v,
			V
		}

		/// <summary>
		/// Returns false only when base.Load rejects the Of element; an unsupported version is
		/// reported and then falls through to the final checks.
		/// </summary>
		public override bool Load(XElement node)
		{
			// Only the correction list is reset; concrete entries parsed below are appended to
			// Concretes as it stands.
			m_Corrections.Clear();
			int? num = node.GetXAttribute<int>(NTD.v);
			if (!num.HasValue)
			{
				num = node.GetXAttribute<int>(NTD.V);
			}

			// Attributes are read before child elements, so m_IsDilatation from H is already known
			// when Ep offsets are negated below.
			if (num == 17)
			{
				foreach (XAttribute item in node.Attributes())
				{
					if (!Enum.TryParse<NTD>(item.Name.LocalName, out var result2))
					{
						node.Name.LocalName.ReportUnknownName(item.Name.LocalName, WarningType.UnknownAttribute);
						continue;
					}

					switch (result2)
					{
						case NTD.D:
							if (!double.TryParse(item.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var result16))
							{
								node.Name.LocalName.ReportInvalidValue(result2, ErrorType.InvalidValue, failEvenIfIgnore: false);
							}
							else
							{
								MinOfRecDimension = result16;
							}

							break;
						case NTD.Is:
							if (!bool.TryParse(item.Value, out var result3))
							{
								node.Name.LocalName.ReportInvalidValue(result2, ErrorType.InvalidValue, failEvenIfIgnore: false);
							}
							else
							{
								IsShrinkage = result3;
							}

							break;
						case NTD.H:
							if (!bool.TryParse(item.Value, out var result4))
							{
								node.Name.LocalName.ReportInvalidValue(result2, ErrorType.InvalidValue, failEvenIfIgnore: false);
							}
							else
							{
								// Writes the field directly, bypassing the IsDilatation setter and
								// its simple-use check; the final block clears it in simple use.
								m_IsDilatation = result4;
							}

							break;
						case NTD.F:
							Unknown = item.Value;
							break;
						case NTD.K:
							// The out argument overwrites dimensionUnitKey even when the parse
							// fails.
							if (!Key16.TryParse(item.Value, out dimensionUnitKey))
							{
								node.Name.LocalName.ReportInvalidValue(result2, ErrorType.InvalidValue, failEvenIfIgnore: false);
							}

							break;
						case NTD.C:
							// Guid.TryParse sets m_ProfileSizeSet to Guid.Empty on failure, so an
							// invalid C value clears any earlier set.
							if (!Guid.TryParse(item.Value, out m_ProfileSizeSet))
							{
								node.Name.LocalName.ReportInvalidValue(result2, ErrorType.InvalidValue, failEvenIfIgnore: false);
							}

							break;
						case NTD.v:
						case NTD.V:
							break;
						// Known names with no meaning at table level, such as I, Gv or Sp, are
						// reported as not supported.
						default:
							node.Name.LocalName.ReportIgnored(result2, WarningType.NotSupported);
							break;
					}
				}

				foreach (XElement item2 in node.Elements())
				{
					if (!Enum.TryParse<NTD>(item2.Name.LocalName, out var result18))
					{
						node.Name.LocalName.ReportUnknownName(item2.Name.LocalName, WarningType.UnknownElement);
						continue;
					}

					switch (result18)
					{
						case NTD.K:
							{
								// The size id stays Guid.Empty when C is absent, and attribute
								// names known to NTD but unused here are skipped without a report.
								Guid result6 = Guid.Empty;
								double? result7 = null;
								double? result8 = null;
								double? result9 = null;
								int? result10 = null;
								foreach (XAttribute item3 in item2.Attributes())
								{
									if (!Enum.TryParse<NTD>(item3.Name.LocalName, out var result17))
									{
										node.Name.LocalName.ReportUnknownName(item3.Name.LocalName, WarningType.UnknownAttribute);
										continue;
									}

									switch (result17)
									{
										case NTD.C:
											if (!Guid.TryParse(item3.Value, out result6))
											{
												node.Name.LocalName.ReportInvalidValue(result17, ErrorType.InvalidValue, failEvenIfIgnore: false);
											}

											break;
										case NTD.Ha:
											if (!double.TryParse(item3.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var measureValue))
											{
												node.Name.LocalName.ReportInvalidValue(result17, ErrorType.InvalidValue, failEvenIfIgnore: false);
											}
											else
											{
												result7 = measureValue;
											}

											break;
										case NTD.Fa:
											// An empty Fa means no top value rather than a parse
											// error.
											if (string.IsNullOrEmpty(item3.Value))
											{
												break;
											}

											if (!double.TryParse(item3.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var topValue))
											{
												node.Name.LocalName.ReportInvalidValue(result17, ErrorType.InvalidValue, failEvenIfIgnore: false);
											}
											else
											{
												result8 = topValue;
											}

											break;
										case NTD.b:
											if (!double.TryParse(item3.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var correctionValue))
											{
												node.Name.LocalName.ReportInvalidValue(result17, ErrorType.InvalidValue, failEvenIfIgnore: false);
											}
											else
											{
												result9 = correctionValue;
											}

											break;
										case NTD.v:
											if (!int.TryParse(item3.Value, out var result19))
											{
												node.Name.LocalName.ReportInvalidValue(result17, ErrorType.InvalidValue, failEvenIfIgnore: false);
											}
											else
											{
												result10 = result19;
											}

											break;
										default:
											break;
									}
								}

								// An entry without a parsable Ha is dropped. The dimensioning
								// correction is kept only outside simple use and only when both b
								// and v parsed, so b="0.3" without v yields an entry with a null
								// correction.
								if (result7.HasValue)
								{
									MeasurementSizeValue<double> measurementSizeValue = new MeasurementSizeValue<double>(result6, result7.Value, result8);
									DimensioningCorrection item4 = ((!IsSimpleUse && result9.HasValue && result10.HasValue) ? new DimensioningCorrection(result9.Value, result10.Value) : null);
									m_Corrections.Add(new SingleShapeCorrection(new KeyValuePair<MeasurementSizeValue<double>, DimensioningCorrection>(measurementSizeValue, item4)));
								}

								break;
							}
						case NTD.C:
							{
								// A missing or invalid start or end key is reported with
								// failEvenIfIgnore set, but parsing goes on and the concrete is
								// still added with whatever key TryParse produced.
								if (!Key16.TryParse(item2.Attribute(XNameCache.Get(NTD.K.ToString()))?.Value, out Key16 result11))
								{
									node.Name.LocalName.ReportError(NTD.K.ToString(), ErrorType.InvalidValue, failEvenIfIgnore: true);
								}

								if (!Key16.TryParse(item2.Attribute(XNameCache.Get(NTD.L.ToString()))?.Value, out Key16 result20))
								{
									node.Name.LocalName.ReportError(NTD.L.ToString(), ErrorType.InvalidValue, failEvenIfIgnore: true);
								}

								// P holds the offset as Save writes it; when P is absent the Ep
								// value is used, negated when H was explicitly false. For example,
								// Ep="2.5" with H="false" gives Offset -2.5, while with H absent
								// or true it stays 2.5.
								XAttribute xAttribute = item2.Attribute(XNameCache.Get(NTD.P.ToString()));
								double result13 = 0.0;
								if (xAttribute != null)
								{
									if (!double.TryParse(xAttribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result13))
									{
										node.Name.LocalName.ReportInvalidValue(result18, ErrorType.InvalidValue, failEvenIfIgnore: false);
									}
								}
								else
								{
									xAttribute = item2.Attribute(XNameCache.Get(NTD.Ep.ToString()));
									if (xAttribute != null)
									{
										if (!double.TryParse(xAttribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result13))
										{
											node.Name.LocalName.ReportInvalidValue(result18, ErrorType.InvalidValue, failEvenIfIgnore: false);
										}

										if (m_IsDilatation.HasValue && !m_IsDilatation.Value)
										{
											result13 = -result13;
										}
									}
								}

								xAttribute = item2.Attribute(XNameCache.Get(NTD.S.ToString()));
								// The default matches the factor Save omits. double.TryParse sets
								// result14 to 0 on failure, so an invalid S yields factor 0.
								double result14 = 1E-05;
								if (xAttribute != null && !double.TryParse(xAttribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result14))
								{
									node.Name.LocalName.ReportInvalidValue(result18, ErrorType.InvalidValue, failEvenIfIgnore: false);
								}

								// Sp="true" forces the factor to 0, overriding S; an unparsable Sp
								// reads as false and leaves the factor alone.
								xAttribute = item2.Attribute(XNameCache.Get(NTD.Sp.ToString()));
								if (xAttribute != null)
								{
									if (!bool.TryParse(xAttribute.Value, out var result15))
									{
										node.Name.LocalName.ReportInvalidValue(result18, ErrorType.InvalidValue, failEvenIfIgnore: false);
									}

									if (result15)
									{
										result14 = 0.0;
									}
								}

								StartEndPoint item5 = new StartEndPoint(new KeyValuePair<Key16, Key16>(result11, result20));
								Concretes.Add(new ConcreteDimension(item5, result13, result14));
								break;
							}
						case NTD.Of:
							{
								// A false result aborts the load and keeps whatever was parsed so
								// far.
								if (!base.Load(item2))
								{
									return false;
								}

								break;
							}
						default:
							node.Name.LocalName.ReportIgnored(result18, WarningType.NotSupported);
							break;
					}
				}
			}
			else
			{
				node.Name.LocalName.ReportError("يتعذر تحميل نسخة الملف", ErrorType.UnsupportedVersion, failEvenIfIgnore: true);
			}

			// In simple use any loaded H value is discarded and a missing shrinkage flag defaults
			// to false. Otherwise a file without H is rejected by throwing, also after an
			// unsupported-version report.
			if (IsSimpleUse)
			{
				m_IsDilatation = null;
				bool? isShrinkage = IsShrinkage;
				if (!isShrinkage.HasValue)
				{
					IsShrinkage = false;
				}
			}
			else
			{
				bool? isDilatation = IsDilatation;
				if (!isDilatation.HasValue)
				{
					throw new InvalidOperationException("لا يمكن تحميل نسخة الملف");
				}
			}

			return true;
		}
	}
}
