/*
 * Keeps a most-recently-used file list and a list of those files' folders, both held as serialized
 * strings in the IInterProcessData service, and copies the file list into the Windows taskbar jump
 * list. Every method deserializes a fresh RecentDocumentManager from the stored string, changes it
 * and writes the serialized result back, so no list stays in memory between calls. Add records a
 * file, sets its icons, saves, then calls UpdateLocations and UpdateTaskbar. Remove deletes an
 * entry and calls only UpdateTaskbar, so the folder list still holds the folders of removed files.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using ActiproSoftware.Windows.DocumentManagement;
using Microsoft.WindowsAPICodePack.Shell;
using Microsoft.WindowsAPICodePack.Taskbar;
using Microsoft.Win32;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.MainWindow
{
   public static class RecentFiles
   {
      /// <summary>
      /// Records the file at location as just opened and sets its menu icons from the extension
      /// before saving. When the store is empty, a new list is started.
      /// </summary>
      public static void Add (Uri location)
      {
         string recentDocumentsString = DependencyInjectionFactory.GetInstance <IInterProcessData>().GetRecentFileList();
         RecentDocumentManager recentDocuments = new RecentDocumentManager();
         if (!String.IsNullOrEmpty(recentDocumentsString))
         {
            recentDocuments.Deserialize (recentDocumentsString);
         }
         // NotifyDocumentOpened returns the entry for this location, and the lines below set the
         // tag and icons on that entry.
         IDocumentReference document = recentDocuments.NotifyDocumentOpened (location);
         // The tag separates file entries from the "Location" entries that UpdateLocations
         // creates.
         document.Tag = "File";
         // Takes the text from the last dot of the path, so "a.telrozo64" gives ".telrozo64". A path with
         // no dot gives an empty string and matches no case. The match is case-sensitive, so
         // ".SPF" gets no icon.
         switch (location.AbsolutePath.LastIndexOf('.') < 0 ? String.Empty : location.AbsolutePath.Substring (location.AbsolutePath.LastIndexOf('.')))
         {
            case ".spf":
               document.ImageSourceLarge = ImageLibrary.LoadBitmap ("Resources/Images/PatternRed32.png");
               document.ImageSourceSmall = ImageLibrary.LoadBitmap ("Resources/Images/PatternRed16.png");
               break;
            // A .spef file gets only a large icon; its small image is not set here.
            case ".spef":
               document.ImageSourceLarge = ImageLibrary.LoadBitmap("Resources/Images/PatternElementOrange32.png");
               break;
            case ".smf":
               document.ImageSourceLarge = ImageLibrary.LoadBitmap ("Resources/Images/KnittingElementBlue32.png");
               document.ImageSourceSmall = ImageLibrary.LoadBitmap ("Resources/Images/KnittingElementBlue16.png");
               break;
            case ".ssf":
               document.ImageSourceLarge = ImageLibrary.LoadBitmap ("Resources/Images/ShapeGreen32.png");
               document.ImageSourceSmall = ImageLibrary.LoadBitmap ("Resources/Images/ShapeGreen16.png");
               break;
            case ".telrozo":
            case ".telrozo64":
            case ".telrozo_":
               document.ImageSourceLarge = ImageLibrary.LoadBitmap ("Resources/Images/TELROZO32.png");
               document.ImageSourceSmall = ImageLibrary.LoadBitmap ("Resources/Images/TELROZO16.png");
               break;
            // These four extensions share one icon file for both sizes.
            case ".spfm1":
            case ".mdv":
            case ".simx":
            case ".jac":
               document.ImageSourceLarge = ImageLibrary.LoadBitmap ("Resources/Images/Icons/m1plus.ico");
               document.ImageSourceSmall = ImageLibrary.LoadBitmap ("Resources/Images/Icons/m1plus.ico");
               break;
               
         }
         // The list must be saved before the two updates, because both read it back from the store
         // rather than from recentDocuments.
         DependencyInjectionFactory.GetInstance<IInterProcessData>().SetRecentFileList(recentDocuments.Serialize());

         UpdateLocations();
         UpdateTaskbar();
      }

      /// <summary>
      /// Does nothing when the store is empty, when the name is not an absolute path or URI, or when
      /// no entry has the same location.
      /// </summary>
      public static void Remove (string filename)
      {
         string recentDocumentsString = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetRecentFileList();
         if (!String.IsNullOrEmpty (recentDocumentsString))
         {
            var recentDocuments = new RecentDocumentManager();
            recentDocuments.Deserialize (recentDocumentsString);
            // A relative name such as "a.spf" fails TryCreate and leaves the list unchanged. A
            // full path such as C:\data\a.spf becomes a file URI, which is compared by value with
            // each entry's Location.
            if (Uri.TryCreate(filename, UriKind.Absolute, out Uri fileUri))
            {
               var doc = recentDocuments.Documents.FirstOrDefault (document => document.Location == fileUri);
               if (doc != null)
               {
                  // Only the first matching entry is removed.
                  recentDocuments.Documents.Remove (doc);
                  DependencyInjectionFactory.GetInstance<IInterProcessData>().SetRecentFileList(recentDocuments.Serialize());
                  UpdateTaskbar();
               }
            }
         }
      }

      public static void UpdateTaskbar ()
      {
         // path is the running executable. It is the target of every jump list link and the base
         // for the icon library path.
         string path = Assembly.GetEntryAssembly().Location;
         // Keeps everything up to and including the last backslash, so C:\App\Tool.exe gives
         // C:\App\.\Lanvemex.Components.Native.Library.dll. The numbers passed with this path
         // below pick icons from that file by index.
         string dllPath = path.Substring(0, path.LastIndexOf("\\", StringComparison.Ordinal) + 1) + @".\Lanvemex.Components.Native.Library.dll";
         // A new jump list is built and filled on each call.
         JumpList jumpList = JumpList.CreateJumpList();
         string recentDocumentsString = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetRecentFileList();
         if (!String.IsNullOrEmpty (recentDocumentsString))
         {
            var recentDocuments = new RecentDocumentManager();
            recentDocuments.Deserialize (recentDocumentsString);
            // With no stored entries the custom category is skipped and only the user task is
            // added.
            if (recentDocuments.Documents.Count > 0)
            {
               lock (recentDocuments)
               {
                  var customCategory = new JumpListCustomCategory (TranslationManager.Translation["MainWindow_JumpListCustomCategory_RecentFilesRecentFiles"].ToString());
                  // Iterates FilteredDocuments rather than Documents, so the jump list shows the
                  // manager's filtered view.
                  foreach (IDocumentReference recentDocument in recentDocuments.FilteredDocuments)
                  {
                     string localPath = recentDocument.Location.LocalPath;
                     // The title reads "Name  -  local path". The local path is passed as the
                     // command-line argument when the link starts the executable.
                     var jumpListLink = new JumpListLink (path, recentDocument.Name + "  -  " + localPath) {Arguments = localPath};

                     string ext = System.IO.Path.GetExtension (localPath);
                     // Files with no extension get no jump list entry at all. Files with an
                     // unlisted extension still get an entry, with no icon set.
                     if (!string.IsNullOrEmpty (ext))
                     {
                        // The extension is lower-cased first, so ".SPF" matches here even though
                        // Add gives it no icon.
                        switch (ext.ToLower())
                        {
                           case ".spf":
                           case ".spfm1":
                           case ".mdv":
                           case ".simx":
                              jumpListLink.IconReference = new IconReference(dllPath, 2);
                              break;
                           case ".smf":
                           case ".smfm1":
                              jumpListLink.IconReference = new IconReference (dllPath, 1);
                              break;
                           case ".ssf":
                              jumpListLink.IconReference = new IconReference (dllPath, 3);
                              break;
                           case ".telrozo":
                           case ".telrozo64":
                           case ".telrozo_":
                              jumpListLink.IconReference = new IconReference (dllPath, 4);
                              break;
                           case ".spef":
                              jumpListLink.IconReference = new IconReference (dllPath, 5);
                              break;
                        }

                        customCategory.AddJumpListItems (jumpListLink);
                     }
                  }
                  jumpList.AddCustomCategories (customCategory);
               }
            }
         }
         // This task starts the executable again with the "new grading shape" start option as its
         // argument.
         var newDocTask = new JumpListLink (path, TranslationManager.Translation["NewGradingShape_Taskbar"].ToString()) {Arguments = $"-{StartOptions.newgradingshape}", 
                                                                                              IconReference = new IconReference (dllPath, 4)};
         // The task is added even when the recent list is empty, so the jump list always carries
         // this one task.
         var jlCollection = new[] {newDocTask};
           
         jumpList.AddUserTasks (jlCollection);
         // Refresh is skipped only when Start_TrackDocs in the user's Explorer settings is 0. A
         // missing value yields the default 1 and a missing key yields null, and both leave
         // refresh on.
         bool refreshjumplist = true;
         try
         {
            string registryKey = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced";
            string propertyName = "Start_TrackDocs";
            var val = Microsoft.Win32.Registry.GetValue (registryKey, propertyName, 1);
            if (val is int && (int)val == 0)
               refreshjumplist = false;
         }
         catch {}
         // Any error while reading the registry is ignored and refresh stays on. Errors from
         // Refresh are only written to the trace log.
         try
         {
            if (refreshjumplist)
               jumpList.Refresh();
         }
         catch (Exception ex)
         {
            System.Diagnostics.Trace.TraceError(ex.ToString());
         }
      }

      /// <summary>
      /// Adds the directory of each stored recent file to the folder list unless a folder entry
      /// with that path already exists. Nothing happens when the file list is empty, and existing
      /// folder entries are never removed here.
      /// </summary>
      public static void UpdateLocations()
      {
         string recentDocumentsString = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetRecentFileList();

         if (!string.IsNullOrEmpty(recentDocumentsString))
         {
            var recentDocuments = new RecentDocumentManager();
            recentDocuments.Deserialize(recentDocumentsString);
            string serializedLocations = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetRecentLocationList();

            if (recentDocuments.Documents.Count > 0)
            {
               var recentLocations = new RecentDocumentManager();
               if (!string.IsNullOrEmpty(serializedLocations))
               {
                  recentLocations.Deserialize(serializedLocations);
               }

               lock (recentLocations)
               {
                  // BeginUpdate and EndUpdate bracket the loop so the collection's changes are
                  // applied as one batch.
                  recentLocations.Documents.BeginUpdate();
                  foreach (var document in recentDocuments.Documents)
                  {
                     // GetDirectoryName gives C:\data for C:\data\a.spf, and gives null for a root
                     // such as C:\, which is then skipped.
                     string location = System.IO.Path.GetDirectoryName(document.Location.LocalPath);
                     // Duplicates are checked by Name, which the call below sets to the folder
                     // path itself.
                     if (location != null && !recentLocations.Documents.Any(document1 => document1.Name == location))
                     {
                        // The folder path serves as both the URI and the display name.
                        var doc = recentLocations.NotifyDocumentOpened(new Uri(location), location);
                        doc.ImageSourceSmall = ImageLibrary.LoadBitmap("Resources/Images/Open16.png");
               
                        doc.ImageSourceLarge = ImageLibrary.LoadBitmap("Resources/Images/Open32.png");
                        doc.LastOpenedDateTime = DateTime.Now;
                        ((DocumentReference)doc).SetValue(FrameworkElement.ToolTipProperty, location);
                        // This tag marks folder entries, unlike the "File" tag set in Add.
                        doc.Tag = "Location";
                     }
                  }
                  recentLocations.Documents.EndUpdate();
               }

               serializedLocations = recentLocations.Serialize();
               DependencyInjectionFactory.GetInstance<IInterProcessData>().SetRecentLocationList(serializedLocations);

            }

         }
      }
   }
}
