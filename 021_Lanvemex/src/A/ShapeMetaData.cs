/*
 * Holds one shape's metadata values in the base metadata store and exposes them as typed
 * properties that return a default when a value is absent. It also reads and writes these values
 * as XML. Each public ShapeMetaDataValuesProperties key is turned into a private BPD tag by
 * GetStorageKind, and BPD names also serve as the element and attribute names in Save and Load.
 * When the base class calls OnMetaDataChanged for one of these keys, the Changed event is raised.
 * A list of ShapeModificationHistoryItem objects is kept alongside; it is saved as repeated m8
 * elements and deep-copied by LanvemexClone. The thumbnail image lives in a file whose path is
 * built from Presenter, so the Thumbnail property depends on Presenter being set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Controller;

namespace A
{
	/// <summary>
	/// Besides the stored values, several auto-properties (AdjustSingleToDouble, Creation and the
	/// others) live only in fields and take no part in Save, Load or Changed.
	/// </summary>
	internal sealed class ShapeMetaData : MetaDataRefBase, IShapeMetaData, Lanvemex.ILanvemexCloneable<IShapeMetaData>
	{
		/// <summary>
		/// Private storage tags whose names are also used as XML element and attribute names, so
		/// renaming a member changes the file format and makes Load report the old elements as
		/// unknown tags.
		/// </summary>
		private enum BPD
		{
			m0,
			m1,
			m2,
			m3,
			m4,
			m5,
			m6,
			m7,
			m8,
			m9,
			n0,
			n1,
			n2,
			n3,
			n4,
			n5,
			n6,
			v
		}

		/// <summary>
		/// Kept in insertion order; Save relies on this when it keeps the first entry and the most
		/// recent ones.
		/// </summary>
		private List<ShapeModificationHistoryItem> modificationHistory;

		/// <summary>
		/// Maps each public property key to its storage tag; GetStorageKind indexes it directly, so
		/// looking up a key that has no entry here throws KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<ShapeMetaDataValuesProperties, BPD> propertyTags;

		/// <summary>
		/// Handlers added through Changed are held by this WeakEvent instance rather than by a
		/// plain delegate field.
		/// </summary>
		private readonly WeakEvent changed = new WeakEvent();

		private ShapeData presenter;

		public event EventHandler<EventArgs<ShapeMetaDataValuesProperties>> Changed
		{
			add
			{
				changed.Add(value);
			}
			remove
			{
				changed.Remove(value);
			}
		}

		/// <summary>
		/// Copies the base-held values through CopyTo, then clones each history item into a fresh
		/// list so edits to one object's history never reach the other's. The auto-properties and
		/// Presenter are not assigned by this method.
		/// </summary>
		public IShapeMetaData LanvemexClone()
		{
			ShapeMetaData clone = new ShapeMetaData();
			CopyTo(clone);
			clone.modificationHistory = new List<ShapeModificationHistoryItem>();
			foreach (ShapeModificationHistoryItem item in modificationHistory)
			{
				clone.modificationHistory.Add((ShapeModificationHistoryItem)item.LanvemexClone());
			}
			return clone;
		}

		/// <summary>
		/// Fills propertyTags once per type. Tags m3, m8, n0, n5 and v get no property; m8 names
		/// history elements instead.
		/// </summary>
		static ShapeMetaData()
		{
			Dictionary<ShapeMetaDataValuesProperties, BPD> dictionary = new Dictionary<ShapeMetaDataValuesProperties, BPD>();
			dictionary[ShapeMetaDataValuesProperties.Name] = BPD.m0;
			dictionary[ShapeMetaDataValuesProperties.LoadedSchemaVersion] = BPD.m1;
			dictionary[ShapeMetaDataValuesProperties.FabricType] = BPD.m2;
			dictionary[ShapeMetaDataValuesProperties.FilePath] = BPD.m4;
			dictionary[ShapeMetaDataValuesProperties.Description] = BPD.m5;
			dictionary[ShapeMetaDataValuesProperties.DocumentWindows] = BPD.m6;
			dictionary[ShapeMetaDataValuesProperties.DocumentWindowsLayout] = BPD.m7;
			dictionary[ShapeMetaDataValuesProperties.Thumbnail] = BPD.m9;
			dictionary[ShapeMetaDataValuesProperties.GradingViewZoom] = BPD.n1;
			dictionary[ShapeMetaDataValuesProperties.GradingViewShowMarkedShapes] = BPD.n2;
			dictionary[ShapeMetaDataValuesProperties.LinkingViewZoom] = BPD.n3;
			dictionary[ShapeMetaDataValuesProperties.GradingViewScrollPosition] = BPD.n4;
			dictionary[ShapeMetaDataValuesProperties.LinkingViewScrollPosition] = BPD.n6;
			propertyTags = dictionary;
		}

		public ShapeMetaData()
		{
			modificationHistory = new List<ShapeModificationHistoryItem>();
		}

		/// <summary>
		/// Turns a ShapeMetaDataValuesProperties key into its BPD tag, e.g. Thumbnail becomes m9;
		/// keys of any other enum type are returned unchanged.
		/// </summary>
		protected override Enum GetStorageKind(Enum valueProperty)
		{
			if (valueProperty is ShapeMetaDataValuesProperties)
			{
				return propertyTags[(ShapeMetaDataValuesProperties)(object)valueProperty];
			}
			return valueProperty;
		}

		/// <summary>
		/// Only keys of ShapeMetaDataValuesProperties raise Changed; changes under other enum types
		/// raise nothing here.
		/// </summary>
		protected override void OnMetaDataChanged(Enum valueProperty)
		{
			if (valueProperty is ShapeMetaDataValuesProperties)
			{
				changed.FireEvent(this, new EventArgs<ShapeMetaDataValuesProperties>((ShapeMetaDataValuesProperties)(object)valueProperty));
			}
		}

		/// <summary>
		/// The ShapeData used to build the thumbnail file path and to supply the fallback
		/// thumbnail; nothing in this class assigns it.
		/// </summary>
		internal ShapeData Presenter
		{
			get
			{
				return presenter;
			}
			set
			{
				presenter = value;
			}
		}

		public string Name
		{
			get
			{
				if (HasMetaData(ShapeMetaDataValuesProperties.Name))
				{
					return GetMetaData<string>(ShapeMetaDataValuesProperties.Name);
				}
				return string.Empty;
			}
			set
			{
				// Writes only when no name is stored or the stored one differs, so assigning the
				// same name again leaves the store untouched.
				if (!HasMetaData(ShapeMetaDataValuesProperties.Name) || !(GetMetaData<string>(ShapeMetaDataValuesProperties.Name) == value))
				{
					SetMetaData(ShapeMetaDataValuesProperties.Name, value);
				}
			}
		}

		public string FilePath
		{
			get
			{
				if (HasMetaData(ShapeMetaDataValuesProperties.FilePath))
				{
					return GetMetaData<string>(ShapeMetaDataValuesProperties.FilePath);
				}
				return string.Empty;
			}
			set
			{
				SetMetaData(ShapeMetaDataValuesProperties.FilePath, value);
			}
		}

		/// <summary>
		/// Stored under m1, the same tag whose name Save uses for the version attribute.
		/// </summary>
		public string LoadedSchemaVersion
		{
			get
			{
				if (HasMetaData(ShapeMetaDataValuesProperties.LoadedSchemaVersion))
				{
					return GetMetaData<string>(ShapeMetaDataValuesProperties.LoadedSchemaVersion);
				}
				return string.Empty;
			}
			set
			{
				SetMetaData(ShapeMetaDataValuesProperties.LoadedSchemaVersion, value);
			}
		}

		/// <summary>
		/// 1 where the shape's single bed templates are adjusted to double bed ones (an IShapeMetaData
		/// member the template manager reads and no piece of the metadata holds): kept as set.
		/// </summary>
		public byte AdjustSingleToDouble { get; set; }

		/// <summary>
		/// Defaults to Flat when no fabric type is stored.
		/// </summary>
		public FabricType FabricType
		{
			get
			{
				if (HasMetaData(ShapeMetaDataValuesProperties.FabricType))
				{
					return GetMetaData<FabricType>(ShapeMetaDataValuesProperties.FabricType);
				}
				return FabricType.Flat;
			}
			set
			{
				SetMetaData(ShapeMetaDataValuesProperties.FabricType, value);
			}
		}

		public string Description
		{
			get
			{
				if (HasMetaData(ShapeMetaDataValuesProperties.Description))
				{
					return GetMetaData<string>(ShapeMetaDataValuesProperties.Description);
				}
				return string.Empty;
			}
			set
			{
				SetMetaData(ShapeMetaDataValuesProperties.Description, value);
			}
		}

		public string DocumentWindows
		{
			get
			{
				if (HasMetaData(ShapeMetaDataValuesProperties.DocumentWindows))
				{
					return GetMetaData<string>(ShapeMetaDataValuesProperties.DocumentWindows);
				}
				return string.Empty;
			}
			set
			{
				SetMetaData(ShapeMetaDataValuesProperties.DocumentWindows, value);
			}
		}

		/// <summary>
		/// With no layout stored an empty array is returned, not null; Save writes only the first
		/// three entries.
		/// </summary>
		public string[] DocumentWindowsLayout
		{
			get
			{
				if (HasMetaData(ShapeMetaDataValuesProperties.DocumentWindowsLayout))
				{
					return GetMetaData<string[]>(ShapeMetaDataValuesProperties.DocumentWindowsLayout);
				}
				return new string[0];
			}
			set
			{
				SetMetaData(ShapeMetaDataValuesProperties.DocumentWindowsLayout, value);
			}
		}

		/// <summary>
		/// Reads the stored flag under the Thumbnail key, not an image, since the image sits in a
		/// separate file; false when no flag is stored.
		/// </summary>
		public bool HasThumbnailImage
		{
			get
			{
				if (HasMetaData(ShapeMetaDataValuesProperties.Thumbnail))
				{
					return GetMetaData<bool>(ShapeMetaDataValuesProperties.Thumbnail);
				}
				return false;
			}
		}

		public BitmapSource Thumbnail
		{
			get
			{
				if (HasThumbnailImage)
				{
					// IgnoreImageCache makes WPF read the file again instead of reusing a cached
					// image for the same URI, which matters because the setter writes the file
					// under the same name each time. OnLoad reads the file fully during EndInit,
					// so the file is not left open.
					BitmapImage bitmapImage = new BitmapImage();
					bitmapImage.BeginInit();
					bitmapImage.UriSource = new Uri(global::C.QUM(O.OOM(Presenter), "\\Thumbnail.jpg"));
					bitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
					bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
					bitmapImage.EndInit();
					return bitmapImage;
				}
				// With no stored thumbnail, the thumbnail of the first single shape of the first of
				// the presenter's shape sizes is taken. This path needs Presenter to be set.
				return (BitmapSource)Presenter.ShapeSizes.First().SingleShapes.First().MetaData.ThumbnailImage;
			}
			set
			{
				// The flag is set before the file call in both branches, so if that call throws,
				// the flag has already changed.
				if (value != null)
				{
					SetMetaData(ShapeMetaDataValuesProperties.Thumbnail, true);
					G.PUe.ZA(value, O.OOM(Presenter) + "\\Thumbnail.jpg");
				}
				else
				{
					SetMetaData(ShapeMetaDataValuesProperties.Thumbnail, false);
					Error.P9S.ZA(O.OOM(Presenter) + "\\Thumbnail.jpg");
				}
			}
		}

		/// <summary>
		/// 1.0 when no zoom is stored; LinkingViewZoom uses the same default.
		/// </summary>
		public double GradingViewZoom
		{
			get
			{
				if (HasMetaData(ShapeMetaDataValuesProperties.GradingViewZoom))
				{
					return GetMetaData<double>(ShapeMetaDataValuesProperties.GradingViewZoom);
				}
				return 1.0;
			}
			set
			{
				SetMetaData(ShapeMetaDataValuesProperties.GradingViewZoom, value);
			}
		}

		public Position<double> GradingViewScrollPosition
		{
			get
			{
				if (HasMetaData(ShapeMetaDataValuesProperties.GradingViewScrollPosition))
				{
					return GetMetaData<Position<double>>(ShapeMetaDataValuesProperties.GradingViewScrollPosition);
				}
				return default(Position<double>);
			}
			set
			{
				SetMetaData(ShapeMetaDataValuesProperties.GradingViewScrollPosition, value);
			}
		}

		public double LinkingViewZoom
		{
			get
			{
				if (HasMetaData(ShapeMetaDataValuesProperties.LinkingViewZoom))
				{
					return GetMetaData<double>(ShapeMetaDataValuesProperties.LinkingViewZoom);
				}
				return 1.0;
			}
			set
			{
				SetMetaData(ShapeMetaDataValuesProperties.LinkingViewZoom, value);
			}
		}

		public Position<double> LinkingViewScrollPosition
		{
			get
			{
				if (HasMetaData(ShapeMetaDataValuesProperties.LinkingViewScrollPosition))
				{
					return GetMetaData<Position<double>>(ShapeMetaDataValuesProperties.LinkingViewScrollPosition);
				}
				return default(Position<double>);
			}
			set
			{
				SetMetaData(ShapeMetaDataValuesProperties.LinkingViewScrollPosition, value);
			}
		}

		/// <summary>
		/// Builds a new array on each read: callers may reorder or drop entries without touching
		/// the list, but the items are the same objects.
		/// </summary>
		public IShapeModificationHistoryItem[] ModificationHistory => Enumerable.Cast<IShapeModificationHistoryItem>(modificationHistory).ToArray();

		public void AddModificationHistoryItem(ShapeModificationHistoryItem item)
		{
			modificationHistory.Add(item);
		}

		public void ClearModificationHistory()
		{
			modificationHistory.Clear();
		}

		/// <summary>
		/// Empties the modification history (ShapeData's reset before it sets the creation and
		/// modification values of a new shape); the name and the other values stay.
		/// </summary>
		public void ResetMetaData()
		{
			ClearModificationHistory();
		}

		/// <summary>
		/// Takes the creation, last modification and history values of a new or imported shape.
		/// </summary>
		public void SetValues(ShapeMetaDataValues values)
		{
			Creation = values.Creation;
			LastModification = values.LastModification;
			LastModificationHistroyType = values.LastModificationHistroyType;
			ModificationHistroy = values.ModificationHistroy;
		}

		/// <summary>
		/// The shape's creation and last modification times, the classification and note of its last
		/// modification, the name and the version of the file it was loaded from and the product
		/// version it was saved with (members ShapeData reads and no piece of the metadata holds):
		/// kept as set.
		/// </summary>
		public DateTime Creation { get; set; }

		public DateTime LastModification { get; set; }

		public HistoryClassification LastModificationHistroyType { get; set; }

		public string ModificationHistroy { get; set; }

		public string FileName { get; set; }

		public string FileVersion { get; set; }

		public string ProductVersion { get; set; }

		/// <summary>
		/// Whether the presenter's working folder holds a preview picture (ShapeData's preview file).
		/// </summary>
		public bool HasPreviewFile => Presenter != null && File.Exists(Presenter.PreviewFilePath);

		/// <summary>
		/// Writes the values as children of targetNode for the schema's ShapeMetaData version.
		/// Version 16643 returns null without touching targetNode, and 16673 writes the elements
		/// below and returns targetNode. Any other version sets the m1 attribute and then throws
		/// NotSupportedException carrying the type name and version.
		/// </summary>
		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int num = schema.GetVersion(UOV.ShapeMetaData);
			if (num == 16643)
			{
				return null;
			}
			// Load reads this attribute first and returns false when it is missing.
			targetNode.SetAttributeValue(BPD.m1.ToString(), num);
			if (num == 16673)
			{
				// Name and FabricType are written whether or not a value is stored; Thumbnail is
				// written only when the flag is true and Description only when non-empty.
				targetNode.Add(CreateMetaDataElement(ShapeMetaDataValuesProperties.Name));
				if (HasThumbnailImage)
				{
					targetNode.Add(CreateMetaDataElement(ShapeMetaDataValuesProperties.Thumbnail));
				}
				targetNode.Add(CreateMetaDataElement(ShapeMetaDataValuesProperties.FabricType));
				if (!string.IsNullOrEmpty(Description))
				{
					targetNode.Add(CreateMetaDataElement(ShapeMetaDataValuesProperties.Description));
				}
				if (HasMetaData(ShapeMetaDataValuesProperties.DocumentWindowsLayout))
				{
					XElement xElement = new XElement(BPD.m7.ToString());
					// Joined with commas, which Load splits back apart. Here the layout needs at
					// least three entries, and entries after the third are dropped. An entry
					// containing a comma would come back as extra entries.
					xElement.Add(DocumentWindowsLayout[0] + "," + DocumentWindowsLayout[1] + "," + DocumentWindowsLayout[2]);
					targetNode.Add(xElement);
				}
				if (HasMetaData(ShapeMetaDataValuesProperties.GradingViewShowMarkedShapes))
				{
					XElement xElement2 = new XElement(BPD.n2.ToString());
					xElement2.Add(GetMetaData<bool>(ShapeMetaDataValuesProperties.GradingViewShowMarkedShapes));
					targetNode.Add(xElement2);
				}
				if (HasMetaData(ShapeMetaDataValuesProperties.GradingViewZoom))
				{
					XElement xElement3 = new XElement(BPD.n1.ToString());
					double gradingViewZoom = GradingViewZoom;
					// The invariant culture keeps the decimal separator a dot, matching the
					// invariant parse in Load; 1.5 is written as 1.5, never 1,5.
					xElement3.Add(gradingViewZoom.ToString(CultureInfo.InvariantCulture));
					targetNode.Add(xElement3);
				}
				if (HasMetaData(ShapeMetaDataValuesProperties.LinkingViewZoom))
				{
					XElement xElement4 = new XElement(BPD.n3.ToString());
					double linkingViewZoom = LinkingViewZoom;
					xElement4.Add(linkingViewZoom.ToString(CultureInfo.InvariantCulture));
					targetNode.Add(xElement4);
				}
				if (HasMetaData(ShapeMetaDataValuesProperties.GradingViewScrollPosition))
				{
					XElement xElement5 = new XElement(BPD.n4.ToString());
					// The position is added as content, so its string form is written; Load passes
					// that text to D.ZA.
					xElement5.Add(GradingViewScrollPosition);
					targetNode.Add(xElement5);
				}
				// At most ten history items are written: all of them when there are fewer than
				// ten, otherwise the first plus the last nine. With 15 items, i runs from 9 down
				// to 1, so indices 6 through 14 follow index 0. With exactly 10 items this gives
				// indices 0 through 9, the whole list.
				int num2 = modificationHistory.Count;
				if (num2 < 10)
				{
					foreach (ShapeModificationHistoryItem item in modificationHistory)
					{
						targetNode.Add(item.Save(schema, new XElement(BPD.m8.ToString())));
					}
				}
				else
				{
					targetNode.Add(modificationHistory.First().Save(schema, new XElement(BPD.m8.ToString())));
					for (int i = 9; i > 0; i--)
					{
						targetNode.Add(modificationHistory[num2 - i].Save(schema, new XElement(BPD.m8.ToString())));
					}
				}
				return targetNode;
			}
			throw new NotSupportedException(GetType().Name + ";schema:" + num);
		}

		/// <summary>
		/// Reads a node written by Save. Returns false when the m1 version attribute is missing or
		/// a history item fails to load. An unknown version is reported as a non-fatal error, and
		/// true is returned without reading any child. Values are assigned as elements are met, so
		/// an early false still leaves the values of earlier elements and the history items already
		/// added.
		/// </summary>
		public override bool Load(XElement node)
		{
			int? version = (int?)node.Attribute(BPD.m1.ToString());
			if (!version.HasValue)
			{
				return false;
			}
			if (version.Value == 16673)
			{
				foreach (XElement child in node.Elements())
				{
					// Names that are not BPD members are reported as unknown tags and skipped.
					if (!Enum.TryParse(child.Name.LocalName, out BPD result3))
					{
						FileReport.AddWarning(node.Name.LocalName, child.Name.LocalName, WarningType.TagUnknown);
						continue;
					}
					switch (result3)
					{
					// These known tags are accepted and ignored.
					case BPD.m3:
						continue;
					case BPD.m4:
						continue;
					case BPD.n2:
						continue;
					case BPD.n5:
						continue;
					case BPD.m0:
						Name = child.Value;
						continue;
					case BPD.m2:
						// In this and the other parsed cases, a bad value is reported as a
						// non-fatal format error and skipped, leaving the previous value in place.
						if (Enum.TryParse(child.Value, out FabricType fabricType))
						{
							FabricType = fabricType;
							continue;
						}
						FileReport.AddError(node.Name.LocalName, result3.ToString(), ErrorType.InvalidFileFormat, isFatal: false);
						continue;
					case BPD.m5:
						Description = child.Value;
						continue;
					case BPD.m6:
						DocumentWindows = child.Value;
						continue;
					case BPD.m7:
						// Turns the comma-joined text from Save back into an array; the entry
						// count is not checked here.
						DocumentWindowsLayout = child.Value.Split(',');
						continue;
					case BPD.m9:
						// Sets only the flag through SetMetaData rather than the Thumbnail setter,
						// so loading never writes or removes the image file.
						if (bool.TryParse(child.Value, out var result4))
						{
							SetMetaData(ShapeMetaDataValuesProperties.Thumbnail, result4);
							continue;
						}
						FileReport.AddError(node.Name.LocalName, result3.ToString(), ErrorType.InvalidFileFormat, isFatal: false);
						continue;
					case BPD.m8:
					{
						// A history item that fails to load stops the whole load with false.
						ShapeModificationHistoryItem historyItem = new ShapeModificationHistoryItem();
						if (!historyItem.Load(child))
						{
							return false;
						}
						modificationHistory.Add(historyItem);
						continue;
					}
					case BPD.n1:
						// NumberStyles.Any with the invariant culture accepts the dot decimal that
						// Save writes, as well as signs, exponents and surrounding white space.
						if (double.TryParse(child.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
						{
							GradingViewZoom = result;
							continue;
						}
						FileReport.AddError(node.Name.LocalName, result3.ToString(), ErrorType.InvalidFileFormat, isFatal: false);
						continue;
					case BPD.n3:
						if (double.TryParse(child.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out double result2))
						{
							LinkingViewZoom = result2;
							continue;
						}
						FileReport.AddError(node.Name.LocalName, result3.ToString(), ErrorType.InvalidFileFormat, isFatal: false);
						continue;
					case BPD.n4:
						if (global::D.ZA(child.Value, out Position<double> position))
						{
							GradingViewScrollPosition = position;
							continue;
						}
						FileReport.AddError(node.Name.LocalName, result3.ToString(), ErrorType.InvalidFileFormat, isFatal: false);
						continue;
					case BPD.n6:
						if (global::D.ZA(child.Value, out Position<double> position2))
						{
							LinkingViewScrollPosition = position2;
							continue;
						}
						FileReport.AddError(node.Name.LocalName, result3.ToString(), ErrorType.InvalidFileFormat, isFatal: false);
						continue;
					}
					// Reached only by BPD members without a case (m1, n0, v), which are reported
					// as misplaced tags and skipped.
					FileReport.AddWarning(node.Name.LocalName, result3.ToString(), WarningType.OrderIncorrect);
				}
			}
			else
			{
				FileReport.AddError(node.Name.LocalName, "version", ErrorType.InvalidFileVersion, isFatal: false);
			}
			return true;
		}
	}
}
