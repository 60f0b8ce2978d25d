/*
 * Shows release notes for an update and lets the user open a machine translation of them. The view
 * model scans the application directory tree for language.xml files and builds the list of
 * non-English languages. SetUpdateInformation copies four sections of notes, puts a title line at
 * the top of each, and rebuilds Items as a flat list of styled TextBlocks. Items stays empty until
 * it is called. Clicking a language button routes the button's Tag into SelectedLanguage. For any
 * shortcut other than "en", that joins every section into one text and opens it in Google
 * Translate.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.UI.Dialogs
{
   /// <summary>
   /// Interaction logic for ReleaseNotesDialog.xaml
   /// </summary>
   public partial class ReleaseNotesDialog
   {
      public ReleaseNotesDialog()
      {
         this.InitializeComponent();
      }

      /// <summary>
      /// The button's Tag must hold a LanguageItem and the DataContext must be a
      /// ReleaseNotesViewModel, or the casts throw. Clicking the already selected language does
      /// nothing, because the setter compares references.
      /// </summary>
      void OnClickHyperlink(object sender, RoutedEventArgs e)
      {
         var viewModel = (ReleaseNotesViewModel)this.DataContext;
         var items = (ReleaseNotesViewModel.LanguageItem)((Button)sender).Tag;
         viewModel.SelectedLanguage = items;
      }
   }

   public class ReleaseNotesViewModel : ViewModelBase
   {
      public class LanguageItem
      {
         public string Name { get; set; }
         public string Shortcut { get; set; }

         public override string ToString()
         {
            return Name;
         }
      }

      /// <summary>
      /// Stays null when no scanned language has the shortcut "en".
      /// </summary>
      private LanguageItem selectedLanguage;

      /// <summary>
      /// Keyed by section. Each list holds the section title at index 0, followed by that section's
      /// lines.
      /// </summary>
      readonly Dictionary<SectionKind, List<string>> sectionsInEnglish = new Dictionary<SectionKind, List<string>>();
      readonly List<LanguageItem> languages = new List<LanguageItem>();

      enum SectionKind
      {
         Description,
         Features,
         Enhancements,
         Bugfixes
      }

      /// <summary>
      /// Files whose root is missing, or whose Name element is missing or equal to "English", are
      /// skipped.
      /// </summary>
      public ReleaseNotesViewModel()
      {
         Items = new System.Collections.ObjectModel.ObservableCollection<TextBlock>();

         // create a list of available languages
         foreach (string file in System.IO.Directory.GetFiles(
                   Components.Infrastructure.ApplicationSettings.Directories.ApplicationDirectory,
                   "language.xml",
                   System.IO.SearchOption.AllDirectories
                ))
         {
            var doc = System.Xml.Linq.XDocument.Load(file);
            var item = new LanguageItem();
            if (doc.Root != null)
            {
               // exclude English
               var element = doc.Root.Element("Name");
               if (element != null && element.Value != "English")
               {
                  item.Name = element.Value;
                  // The shortcut is the name of the folder that holds the file. For example,
                  // "...\Languages\de\language.xml" gives "...\Languages\de", then "de".
                  item.Shortcut = System.IO.Path.GetDirectoryName(file);
                  if (item.Shortcut != null)
                  {
                     // If there is no backslash, LastIndexOf gives -1, the start index becomes 0
                     // and the whole path is kept.
                     item.Shortcut = item.Shortcut.Substring(item.Shortcut.LastIndexOf('\\') + 1);
                     languages.Add(item);
                  }
               }
            }
         }

         // select initial item (= currently used)
         SelectedLanguage = languages.FirstOrDefault(l => l.Shortcut == "en");
      }

      /// <summary>
      /// Each section is copied into a new list, so inserting the title does not change the source
      /// sequences. Calling the method again replaces all four sections and rebuilds Items.
      /// </summary>
      public void SetUpdateInformation(IUpdateInformation updateInformation)
      {
         sectionsInEnglish[SectionKind.Description] = new List<string>(updateInformation.Descriptions);
         sectionsInEnglish[SectionKind.Description].Insert(0, "Description");

         sectionsInEnglish[SectionKind.Features] = new List<string>(updateInformation.Features);
         sectionsInEnglish[SectionKind.Features].Insert(0, "Features");

         sectionsInEnglish[SectionKind.Enhancements] = new List<string>(updateInformation.Enhancements);
         sectionsInEnglish[SectionKind.Enhancements].Insert(0, "Enhancements");

         sectionsInEnglish[SectionKind.Bugfixes] = new List<string>(updateInformation.Bugfixes);
         sectionsInEnglish[SectionKind.Bugfixes].Insert(0, "Bugfixes");

         UpdateItems();
      }

      public System.Collections.ObjectModel.ObservableCollection<TextBlock> Items { get; private set; }

      public IEnumerable<LanguageItem> AvailableLanguages
      {
         get { return languages; }
      }

      /// <summary>
      /// Gets / sets the currently used language
      /// </summary>
      /// <value>Not null</value>
      public LanguageItem SelectedLanguage
      {
         get { return selectedLanguage; }
         set
         {
            if (!ReferenceEquals(selectedLanguage, value))
            {
               selectedLanguage = value;
               this.OnAutoPropertyChanged();
               // Selecting the "en" item only raises the change notification; no browser is
               // opened. Each section is written line by line with a blank line after it.
               if (selectedLanguage.Shortcut != "en")
               {
                  var s = new System.Text.StringBuilder();
                  foreach (var section in sectionsInEnglish)
                  {
                     foreach (var entry in section.Value)
                     {
                        s.AppendLine(entry);
                     }
                     s.AppendLine();
                  }

                  // open a browser with translated text (not so nice but works)
                  System.Diagnostics.Process.Start(TranslateGoogle(s.ToString(), "en", selectedLanguage.Shortcut.ToLower()));
               }
            }
         }
      }

      void UpdateItems()
      {
         // Clearing first means repeated calls replace the blocks instead of appending to them.
         Items.Clear();
         // may occur when this.Items is set before any changes happened
         if (!sectionsInEnglish.Any())
         {
            return;
         }

         // Once any section exists, all four keys were set together by SetUpdateInformation, so
         // these lookups find their keys.
         CreateBlock(sectionsInEnglish[SectionKind.Description]);
         CreateBlock(sectionsInEnglish[SectionKind.Features]);
         CreateBlock(sectionsInEnglish[SectionKind.Enhancements]);
         CreateBlock(sectionsInEnglish[SectionKind.Bugfixes]);

      }

      void CreateBlock(IReadOnlyList<string> entries)
      {
         // also exclude empty text
         if (entries.Count > 1)
         {
            // first entry is title of the block (e.g. "Description")
            CreateTitleTextBlock(entries.First());
            for (int i = 1; i < entries.Count; i++)
            {
               CreateTextBlock(entries[i]);
            }
            // last entry adds an empty line below each block
            Items.Add(new TextBlock { Text = string.Empty });
         }
      }

      void CreateTextBlock(string text)
      {
         Items.Add(new TextBlock { Text = text, FontSize = 12, Margin = new Thickness(15, 0, 0, 0) });
      }

      void CreateTitleTextBlock(string title)
      {
         Items.Add(new TextBlock { Text = title, FontSize = 14, FontWeight = FontWeights.Bold, Margin = new Thickness(5, 0, 0, 0) });
      }

      string TranslateGoogle(string text, string fromCulture, string toCulture)
      {
         // {1} fills hl, {2} fills tl, and the source language is fixed to en. The URL-encoded
         // text follows a literal "*" in q.
         return string.Format("https://translate.google.com/?hl={1}&sl=en&tl={2}&ie=UTF-8&q=*{0}", System.Web.HttpUtility.UrlEncode(text), fromCulture, toCulture);
      }
   }
}
