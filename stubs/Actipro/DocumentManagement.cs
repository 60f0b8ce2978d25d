// Stand-in for Actipro WPF Shared (ActiproSoftware.Windows.DocumentManagement): the list of recently
// opened documents, kept, filtered, serialized and deserialized.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;

namespace ActiproSoftware.Windows.DocumentManagement
{
	/// <summary>A recently opened document.</summary>
	public interface IDocumentReference
	{
		string Name { get; set; }

		Uri Location { get; set; }

		DateTime LastOpenedDateTime { get; set; }

		ImageSource ImageSourceSmall { get; set; }

		ImageSource ImageSourceLarge { get; set; }

		object Tag { get; set; }
	}

	/// <summary>A recently opened document.</summary>
	public class DocumentReference : DependencyObject, IDocumentReference
	{
		public DocumentReference(Uri location, string name)
		{
			Location = location;
			Name = name;
		}

		public string Name { get; set; }

		public Uri Location { get; set; }

		public DateTime LastOpenedDateTime { get; set; }

		public ImageSource ImageSourceSmall { get; set; }

		public ImageSource ImageSourceLarge { get; set; }

		public object Tag { get; set; }
	}

	/// <summary>A collection that can hold back its change notifications while it is filled.</summary>
	public class DocumentReferenceCollection : ObservableCollection<IDocumentReference>
	{
		private int updateLevel;

		public void BeginUpdate()
		{
			updateLevel++;
		}

		public void EndUpdate()
		{
			if (--updateLevel == 0)
			{
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}
		}

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (updateLevel == 0)
			{
				base.OnCollectionChanged(e);
			}
		}
	}

	/// <summary>
	/// Keeps the list of recently opened documents; the filtered list holds the most recently opened
	/// ones first, at most MaxFilteredDocumentCount of them. The list goes to and from a string.
	/// </summary>
	public class RecentDocumentManager
	{
		public DocumentReferenceCollection Documents { get; } = new DocumentReferenceCollection();

		public int MaxFilteredDocumentCount { get; set; } = 10;

		public IList<IDocumentReference> FilteredDocuments
		{
			get { return Documents.OrderByDescending(document => document.LastOpenedDateTime).Take(MaxFilteredDocumentCount).ToList(); }
		}

		/// <summary>Marks the document at the location as opened now, adding it when it is not listed; the name defaults to the file name.</summary>
		public IDocumentReference NotifyDocumentOpened(Uri location, string name = null)
		{
			IDocumentReference document = Documents.FirstOrDefault(item => item.Location == location);
			if (document == null)
			{
				document = new DocumentReference(location, name ?? System.IO.Path.GetFileName(location.LocalPath));
				Documents.Insert(0, document);
			}
			document.LastOpenedDateTime = DateTime.Now;
			return document;
		}

		public string Serialize()
		{
			var root = new XElement("RecentDocuments",
				Documents.Select(document => new XElement("Document",
					new XAttribute("Name", document.Name ?? string.Empty),
					new XAttribute("Location", document.Location.OriginalString),
					new XAttribute("LastOpened", document.LastOpenedDateTime.ToString("o", CultureInfo.InvariantCulture)),
					document.Tag == null ? null : new XAttribute("Tag", document.Tag))));
			return root.ToString(SaveOptions.DisableFormatting);
		}

		/// <summary>Replaces the list with the one in a string that Serialize made.</summary>
		public void Deserialize(string data)
		{
			Documents.BeginUpdate();
			Documents.Clear();
			foreach (XElement element in XElement.Parse(data).Elements("Document"))
			{
				Documents.Add(new DocumentReference(new Uri((string)element.Attribute("Location"), UriKind.RelativeOrAbsolute), (string)element.Attribute("Name"))
				{
					LastOpenedDateTime = DateTime.Parse((string)element.Attribute("LastOpened"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
					Tag = (string)element.Attribute("Tag")
				});
			}
			Documents.EndUpdate();
		}
	}
}
