/*
 * Keeps a shape's images in a dictionary keyed by Key16, storing each image as encoded bytes plus
 * a name, and turns the bytes back into a WPF ImageSource whenever one is read. AddImage,
 * RemoveImage and AddEntry are the mutating paths: each registers the change with the transaction
 * manager, marks the owning ShapeData modified and raises ImagesCollectionChanged through a weak
 * event. Process replays those registered changes for undo and redo by calling the same paths
 * again. Save writes the pool as base64 Image elements, and Load fills the dictionary directly, so
 * loading records no changes and raises no events.
 */
namespace A
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Windows.Media;
	using System.Windows.Media.Imaging;
	using System.Xml.Linq;
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData;
	using static Lanvemex.Components.Data.PatternData.FileReport;
	using Lanvemex.Components.Data.PatternData.Shape;
	using Lanvemex.Components.Infrastructure;

	internal sealed class ImagePool : 
		IImagePool, 
		IDataContractRef, 
		IDataContract
	{
		/// <summary>
		/// The ShapeData that is flagged modified after every add or remove, and whose Id forms the
		/// file path used by version 1 loading.
		/// </summary>
		private readonly ShapeData owner;
		/// <summary>
		/// Holds the ImagesCollectionChanged subscribers, which FireEvent calls with a sender and
		/// an argument pair.
		/// </summary>
		private readonly WeakEvent collectionChanged;
		/// <summary>
		/// Each entry is stored under its own Key, and keys are unique because Dictionary.Add
		/// throws on a duplicate.
		/// </summary>
		private readonly Dictionary<Key16, ImagePoolEntry> images;

		public ImagePool(ShapeData a)
		{
			this.collectionChanged = new WeakEvent();
			this.images = new Dictionary<Key16, ImagePoolEntry>();
			this.owner = a;
		}

		public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			// Tasks whose Property is not an ImagePoolChangeType are ignored.
			Nullable<ImagePoolChangeType> nullable = dataTaskRef.Property as Nullable<ImagePoolChangeType>;
			if (nullable.HasValue)
			{
				switch (nullable.Value)
				{
					// A removal task keeps the removed entry as OldValue. Redo removes it again
					// and undo puts the same entry back.
					case ImagePoolChangeType.Removed:
					{
						ImagePoolEntry oldValue = ((IDataTaskRef<ImagePoolEntry>)dataTaskRef).OldValue;
						if (oldValue == null)
						{
							break;
						}
						if (processType == ProcessType.Redo)
						{
							this.RemoveImage(oldValue.Key);
							return;
						}
						else
						{
							this.AddEntry(oldValue);
							return;
						}
					}
					// An addition task keeps the added entry as NewValue. Redo adds it again and
					// undo removes it by its key.
					case ImagePoolChangeType.Added:
					{
						ImagePoolEntry newValue = ((IDataTaskRef<ImagePoolEntry>)dataTaskRef).NewValue;
						if (newValue == null)
						{
							// A task with no entry leaves the switch and changes nothing.
							break;
						}
						if (processType == ProcessType.Redo)
						{
							this.AddEntry(newValue);
							return;
						}
						else
						{
							this.RemoveImage(newValue.Key);
							return;
						}
					}
					default:
					{
						throw new ArgumentOutOfRangeException();
					}
				}
			}
		}

		/// <summary>
		/// Sends the old and new values, tagged with the change kind, to the transaction manager so
		/// that Process can replay them later. Nothing is recorded when no manager instance exists.
		/// </summary>
		private void RegisterChange<T>(T a, T b, Enum c)
		{
			ITransactionManager transactionManager = TransactionManager.Instance;
			if (transactionManager == null)
			{
				return;
			}
			transactionManager.AddDataTaskElementIfTransactionIsOpen<T>(this, a, b, c);
		}

		public XElement Save(IStorageSchema schema, XElement xElement)
		{
			// The version attribute is written before the check, so an unsupported version throws
			// after the node has already been changed.
			int num = schema.GetVersion(UOV.ImagePool);
			xElement.SetAttribute(AttributeName.Version, num);
			if (num != 2)
			{
				throw new NotImplementedException(string.Concat(this.GetType().Name, ": This storage type is not supported: ", num));
			}
			Dictionary<Key16, ImagePoolEntry>.Enumerator enumerator = this.images.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<Key16, ImagePoolEntry> current = enumerator.Current;
					XElement xElement1 = new XElement(ElementName.Image.ToString());
					xElement1.SetAttribute(AttributeName.Key, current.Key);
					// The bytes are written as base64 inside an attribute, and version 2 of Load
					// reads them back with Convert.FromBase64String.
					xElement1.SetAttribute(AttributeName.Data, Convert.ToBase64String(current.Value.ImageAsByteStream));
					xElement1.SetAttribute(AttributeName.Name, current.Value.Name);
					xElement.Add(xElement1);
				}
			}
			finally
			{
				((IDisposable)enumerator).Dispose();
			}
			return xElement;
		}

		/// <summary>
		/// Entries are put straight into the dictionary, so loading registers no undo step, does
		/// not flag the owner and raises no event. A missing version attribute loads nothing. Every
		/// path returns true, and a duplicate key throws from Dictionary.Add.
		/// </summary>
		public bool Load(XElement node)
		{
			Nullable<int> nullable = node.GetXAttribute<int>(AttributeName.Version);
			if (!nullable.HasValue)
			{
				return true;
			}
			int num = nullable.GetValueOrDefault();
			switch (num)
			{
				// In version 1 the Data attribute holds a file-name part rather than image bytes.
				// The image is read from that file, re-encoded as PNG and stored, and the file is
				// then deleted.
				case 1:
				{
					foreach (XElement xElement in node.Elements())
					{
						ElementName elementName;
						if (!Enum.TryParse(xElement.Name.ToString(), out elementName))
						{
							node.Name.ToString().ReportWarning(xElement.Name.ToString(), WarningType.InvalidAttribute);
						}
						else if (elementName == ElementName.Image)
						{
							XAttribute keyAttribute = xElement.Attribute(AttributeName.Key.ToString());
							XAttribute dataAttribute = xElement.Attribute(AttributeName.Data.ToString());
							XAttribute nameAttribute = xElement.Attribute(AttributeName.Name.ToString());
							Key16 key;
							if (keyAttribute == null || dataAttribute == null)
							{
								node.Name.ToString().ReportError(elementName.ToString(), ErrorType.MissingAttribute, false);
							}
							else if (!Key16.TryParse(keyAttribute.Value, out key))
							{
								node.Name.ToString().ReportError(keyAttribute.Name.ToString(), ErrorType.MissingAttribute, false);
							}
							else
							{
								string fileName = this.GetImageFilePath(key.Key, dataAttribute.Value);
								// GetImageFilePath returns null for a rejected name, and
								// File.Exists returns false for null, so such an image is skipped
								// without any report.
								if (File.Exists(fileName))
								{
									Image image = new Bitmap(fileName);
									MemoryStream memoryStream = new MemoryStream();
									image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
									image.Dispose();
									// A missing Name attribute gives an empty name rather than
									// null.
									string value = (nameAttribute != null ? nameAttribute.Value : null) ?? string.Empty;
									this.images.Add(key, new ImagePoolEntry(key, memoryStream.ToArray(), value));
									File.Delete(fileName);
								}
							}
						}
						else
						{
							node.Name.ToString().ReportWarning(elementName.ToString(), WarningType.UnsupportedAttribute);
						}
					}
					break;
				}
				case 2:
				{
					foreach (XElement xElement1 in node.Elements())
					{
						ElementName elementName1;
						if (!Enum.TryParse(xElement1.Name.ToString(), out elementName1))
						{
							node.Name.ToString().ReportWarning(xElement1.Name.ToString(), WarningType.InvalidAttribute);
						}
						else if (elementName1 == ElementName.Image)
						{
							XAttribute xAttribute = xElement1.Attribute(AttributeName.Key.ToString());
							XAttribute xAttribute1 = xElement1.Attribute(AttributeName.Data.ToString());
							XAttribute xAttribute2 = xElement1.Attribute(AttributeName.Name.ToString());
							if (xAttribute == null || xAttribute1 == null)
							{
								node.Name.ToString().ReportError(elementName1.ToString(), ErrorType.MissingAttribute, false);
							}
							else
							{
								Key16 key161;
								if (Key16.TryParse(xAttribute.Value, out key161))
								{
									byte[] data = Convert.FromBase64String(xAttribute1.Value);
									string str3 = (xAttribute2 != null ? xAttribute2.Value : null) ?? string.Empty;
									this.images.Add(key161, new ImagePoolEntry(key161, data, str3));
								}
								else
								{
									node.Name.ToString().ReportError(xAttribute.Name.ToString(), ErrorType.MissingAttribute, false);
								}
							}
						}
						else
						{
							node.Name.ToString().ReportWarning(elementName1.ToString(), WarningType.UnsupportedAttribute);
						}
					}
					break;
				}
				default:
				{
					// Any version other than 1 or 2 is reported as an error, but Load still
					// returns true.
					string localizedHelpMessage = StringHelpers.GetLocalizedHelpMessage(305);
					node.Name.ToString().ReportError(localizedHelpMessage, ErrorType.MissingAttribute, false);
					break;
				}
			}
			return true;
		}

		public event EventHandler<EventArgs<ImagePoolChangeType, Key16>> ImagesCollectionChanged
		{
			add
			{
				this.collectionChanged.Add(value);
			}
			remove
			{
				this.collectionChanged.Remove(value);
			}
		}

		public bool IsEmpty
		{
			get
			{
				return this.images.Count == 0;
			}
		}

		/// <summary>
		/// Takes the lowest free key, encodes the source as PNG and always returns true.
		/// </summary>
		public bool AddImage(BitmapSource imageSource, string name, out Key16 key)
		{
			key = (Key16)this.GetFreeKey();
			this.AddEntry(new ImagePoolEntry(key, this.EncodeAsPng(imageSource), name));
			return true;
		}

		/// <summary>
		/// The stored name is the whole filename argument. When the file does not exist, the key is
		/// set to the default Key16 and the method returns false.
		/// </summary>
		public bool AddImage(string filename, out Key16 key)
		{
			if (File.Exists(filename))
			{
				Image image = new Bitmap(filename);
				MemoryStream memoryStream = new MemoryStream();
				image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
				image.Dispose();
				byte[] array = memoryStream.ToArray();
				key = (Key16)this.GetFreeKey();
				this.AddEntry(new ImagePoolEntry(key, array, filename));
				return true;
			}
			key = new Key16();
			return false;
		}

		public void RemoveImage(Key16 key)
		{
			if (this.images.ContainsKey(key))
			{
				// The change is registered while the entry is still in the dictionary, so the undo
				// task keeps the full entry. An unknown key does nothing.
				this.RegisterChange<ImagePoolEntry>(this.images[key], null, ImagePoolChangeType.Removed);
				this.images.Remove(key);
				this.owner.SetModified();
				this.RaiseImagesCollectionChanged(ImagePoolChangeType.Removed, key);
			}
		}

		/// <summary>
		/// Enumerated lazily, with each image decoded through the indexer as it is reached.
		/// </summary>
		public IEnumerable<KeyValuePair<Key16, ImageSource>> Images
		{
			get
			{
				foreach (KeyValuePair<Key16, ImagePoolEntry> pair in this.images)
				{
					yield return new KeyValuePair<Key16, ImageSource>(pair.Key, this[pair.Key]);
				}
			}
		}

		public ImageSource this[Key16 key]
		{
			get
			{
				if (this.images.ContainsKey(key))
				{
					// Each read builds a new BitmapFrame from the stored bytes. OnLoad caching
					// makes it read the whole stream at once, so the frame does not depend on the
					// stream afterward. An unknown key gives null.
					return BitmapFrame.Create(new MemoryStream((this.images[key]).ImageAsByteStream), BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
				}
				return null;
			}
		}

		public ImageSource GetImage(Key16 key)
		{
			return this[key];
		}

		public string GetName(Key16 key)
		{
			if (this.images.ContainsKey(key))
			{
				return (this.images[key]).Name;
			}
			return null;
		}

		/// <summary>
		/// This is the shared add path for AddImage and for undoing a removal. It throws when the
		/// key is already in use.
		/// </summary>
		internal void AddEntry(ImagePoolEntry a)
		{
			this.images.Add(a.Key, a);
			this.RegisterChange<ImagePoolEntry>(null, a, ImagePoolChangeType.Added);
			this.owner.SetModified();
			this.RaiseImagesCollectionChanged(ImagePoolChangeType.Added, a.Key);
		}

		/// <summary>
		/// Counts up from 0 to the first key not in the pool. For example, with keys 0, 1 and 3
		/// present, it returns 2.
		/// </summary>
		private ushort GetFreeKey()
		{
			ushort num = 0;
			while (this.images.ContainsKey((Key16)num))
			{
				num = (ushort)(num + 1);
			}
			return num;
		}

		private string GetImageFilePath(ushort a, string b)
		{
			// Rejects empty names, names with invalid file-name characters, and "." or "..", so
			// the result cannot point into another directory. For example, key 3 and "pic.png"
			// give the owner's Id followed by ":3_pic.png".
			if (string.IsNullOrEmpty(b) || b.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || b == "." || b == "..")
			{
				return null;
			}
			return string.Concat(new object[] { this.owner.Id, ":", a, "_", b });
		}

		private byte[] EncodeAsPng(BitmapSource a)
		{
			// A null source gives null bytes, and no encoder is created.
			if (a == null)
			{
				return null;
			}
			PngBitmapEncoder pngBitmapEncoder = new PngBitmapEncoder();
			pngBitmapEncoder.Interlace = PngInterlaceOption.Off;
			PngBitmapEncoder pngBitmapEncoder1 = pngBitmapEncoder;
			pngBitmapEncoder1.Frames.Add(BitmapFrame.Create(a));
			MemoryStream memoryStream = new MemoryStream();
			try
			{
				pngBitmapEncoder1.Save(memoryStream);
				return memoryStream.ToArray();
			}
			finally
			{
				if (memoryStream != null)
				{
					((IDisposable)memoryStream).Dispose();
				}
			}
		}

		private void RaiseImagesCollectionChanged(ImagePoolChangeType a, Key16 b)
		{
			WeakEvent weakEvent = this.collectionChanged;
			object[] objArray = new object[] { this, new EventArgs<ImagePoolChangeType, Key16>(a, b) };
			weakEvent.FireEvent(objArray);
		}

		/// <summary>
		/// These names double as the XML attribute names through ToString, so renaming a member
		/// changes the saved format.
		/// </summary>
		private enum AttributeName
		{
			Key = 0,
			Data = 1,
			Name = 2,
			Version = 3
		}

		/// <summary>
		/// The member name is the XML element name of one pooled image.
		/// </summary>
		private enum ElementName
		{
			Image = 0
		}
	}
}
