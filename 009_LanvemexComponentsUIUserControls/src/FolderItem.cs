using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Translation;

using System;
using System.Linq;

namespace Lanvemex.Components.UI.UserControls
{
 /// <summary>
 /// This is the view model item of a folder like in file browser
 /// </summary>
 public class FolderItem : BindingBase
 {
  /// <summary>
  /// It is possible to overwrite the UiName unsing tranlation tags in C# resources.
  /// </summary>
  public string UiName
  {
   get
   {
    // Non-firmware folders use their stored name; firmware folders, or items with no folder node,
    // use a translated name.
    var folderName = string.Empty;
    var fatFolder = this.FatFolder;
    if (fatFolder != null &&
     !fatFolder.IsFirmware)
    {
     folderName = fatFolder.Name;
    }
    else
    {
     if (string.IsNullOrEmpty(this.TranslationTag))
     {
      // With no translation tag, the text is looked up by the folder id.
      folderName = TranslationManager.GetTextByKDB(this.id);
     }
     else
     {
      folderName = TranslationManager.Translation[this.TranslationTag].ToString();
     }
    }

    // ChildrenCount and the folder's own element count can both apply, giving two suffixes, e.g.
    // "Lace (3) (5)".
    if (childrenCount > 0)
    {
     folderName = string.Format("{0} ({1})", folderName, this.childrenCount);
    }

    if (fatFolder != null)
    {
     // Counts only the direct children that are not subfolders; a folder holding 2 subfolders and
     // 5 elements shows "(5)".
     var count = fatFolder.Childrens.Except(fatFolder.Childrens.OfType<IFatFolder>()).Count();
     if (count > 0)
     {
      folderName = string.Format("{0} ({1})", folderName, count);
     }
    }
    return folderName;
   }
  }

  public string TranslationTag { get; set; }

  private Guid id;

  /// <summary>
  /// The ID of the folder as Guid. This can represent
  /// <list type="ordered">
  /// <item>All Ids of the FolderStructure or local FatFolder Ids</item>
  /// <item>KE Types in views for subfolders</item>
  /// </list>
  /// </summary>
  public Guid Id
  {
   get
   {
    return this.id;
   }
   set
   {
    if (this.id != value)
    {
     this.id = value;
     this.OnAutoPropertyChanged();
    }
   }
  }

  /// <summary>
  /// the corresponding folder node.
  /// </summary>
  public IFatFolder FatFolder
  {
   get;
   set;
  }

  /// <summary>
  /// The (DB) knitting element type this folder represent.
  /// </summary>
  public KnittingElementTypes? KnittingElementType { get; set; }

  private int childrenCount;
  public int ChildrenCount
  {
   get => childrenCount;
   set
   {
    // Has no equality check; every set raises a change for UiName, because the name includes the
    // count.
    childrenCount = value;
    OnPropertyChanged(() => this.UiName);
   }
  }

  public override string ToString()
  {
   return this.Id.ToString();
  }

  /// <summary>
  /// Call this after the language changes, so bindings read the translated name again.
  /// </summary>
  public void UpdateLanguageDependedValues()
  {
   this.OnPropertyChanged(() => this.UiName);
  }
 }
}
