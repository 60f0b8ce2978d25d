/*
 * Wraps a database folder record (IFatFolder) as a folder view model. Id, Name and Path are read
 * straight from the record, while FullPath is rebuilt on every read by walking parent ids through
 * the folders of the shared KnittingElementViewModel.
 */
using System;
using System.Linq;
using Lanvemex.Components.Data.IO.KnittingElements;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// The data base knitting element folder.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Folder Name = {Name} SubFolders={SubFolders.Count}")]

    public class DataBaseKnittingElementFolderViewModel : KnittingElementFolderViewModel
    {
        #region Fields

        private readonly KnittingElementViewModel knittingElementViewModel;

        #endregion
        #region Constructors
        public DataBaseKnittingElementFolderViewModel(KnittingElementViewModel knittingElementViewModel
                                                 , IFatFolder fatFolder)
        {
            this.knittingElementViewModel = knittingElementViewModel;
            FatFolder = fatFolder;
        }
        #endregion
        #region Properties
        public IFatFolder FatFolder { get; set; }

        public override string FullPath
        {
            get
            {
                var result = string.Empty;
                var fatFolder = FatFolder;
                result = fatFolder.Name;

                // Each pass prepends one ancestor until a folder whose parent is the root id is
                // reached: for B under A under the root, "B" becomes "A \\ B".
                while (fatFolder.ParentId != IoConstants.DbRootId)
                {
                    var parent = this.knittingElementViewModel.Folders.OfType<DataBaseKnittingElementFolderViewModel>()
                               .FirstOrDefault(itm => itm.Id == fatFolder.ParentId);
                    if (parent == null)
                    {
                        // A parent missing from the loaded folders ends the walk, leaving a
                        // partial path.
                        break;
                    }

                    fatFolder = parent.FatFolder;
                    result = fatFolder.Name + " \\\\ " + result;
                }

                return result;

            }

            
        }

        public override Guid Id => FatFolder.Id;

        /// <summary>
        /// Has no setter and no initializer, so it is always false for database folders.
        /// </summary>
        public override bool IsLocalFolder { get; }


        public override string Name => FatFolder.Name;


        public string Path => FatFolder.GuidPath;

        #endregion
    }

}
