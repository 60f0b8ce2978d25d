/*
 * Provides the shared base for a knitting element list item and works out what the element
 * supports from which source regions it has. Subclasses supply the element, its metadata-backed
 * properties and the `Regions` sequence. `IsAutoTechnologyPossible`, `KnittingTechnologies`,
 * `GetMirrorKind` and `IsAutoMirrorKindPossible` each test `Regions` for particular left/right and
 * 1x1/standard region names. Region child view models are built on first read from the element's
 * state data and then cached. `ActiveRegionViewModel` picks one of them by `ActiveRegionId`.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;
    using UI;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data.PatternData.State;

    [System.Diagnostics.DebuggerDisplay("Elements Name = {Name}")]
    public abstract class KnittingElementItemViewModel : BindingBase, IKnittingElementItemViewModel
    {
        /// <summary>
        /// Stays null until `KnittingElementRegionViewModels` is first read, so any subclass code
        /// that walks it must allow for null.
        /// </summary>
        protected List<KnittingElementRegionItemViewModel> knittingElementRegionViewModels;

        public abstract Guid ActiveRegionId { get; set; }

        public abstract ShapeFlags ActiveShapeFlags { get; set; }

        public abstract DataColor Color { get; }

        public abstract string FilePath { get; }

        public abstract bool IsChecked { get; }

        public abstract bool IsFirmware { get; }

        public bool IsFormModule
        {
            get { return this.KnittingElement.IsFormModule; }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true when both left regions or both right
        /// regions are present. For example, {StandardLeft, 1x1L1Left} gives true, while
        /// {StandardLeft, StandardRight} gives false because neither side has both of its regions.
        /// </summary>
        public bool IsAutoTechnologyPossible
        {
            get
            {
                var containsForm = this.Regions.Contains(SourceRegion.RegionStandardLeft);
                var containsPattern = this.Regions.Contains(SourceRegion.RegionStandardRight);

                var containsFormM1 = this.Regions.Contains(SourceRegion.Region1x1L1Left);
                var containsPatternM1 = this.Regions.Contains(SourceRegion.Region1x1L1Right);

                return containsFormM1 && containsForm || containsPatternM1 && containsPattern;
            }
        }

        public abstract bool IsLocalKnittingElement { get; }

        public abstract bool IsM1Substitute { get; }

        public abstract bool IsNeedleAction { get; }

        public abstract bool IsUsed { get; }

        public bool IsOpenInSymbolView { get; set; }

        public abstract bool IsValid { get; }

        public abstract UnionKeyOrId KeyOrId { get; }

        public abstract IKnittingElementData KnittingElement { get; }

        public abstract IKnittingElementHost KnittingElementHost { get; }

        /// <summary>
        /// Yields zero, one or two entries, always `OneXOne` before `AllNeedles`. Either 1x1 region
        /// is enough for `OneXOne`, and either standard region is enough for `AllNeedles`. An empty
        /// `Regions` gives an empty list, and no entry is ever null even though the element type is
        /// nullable.
        /// </summary>
        public IEnumerable<KnittingTechnology?> KnittingTechnologies
        {
            get
            {
                var containsFormM1 = this.Regions.Contains(SourceRegion.Region1x1L1Left) ||
                                     this.Regions.Contains(SourceRegion.Region1x1L1Right);
                var containsPattern = this.Regions.Contains(SourceRegion.RegionStandardLeft) ||
                                      this.Regions.Contains(SourceRegion.RegionStandardRight);

                var technologies = new List<KnittingTechnology?>();

                if (containsFormM1)
                {
                    technologies.Add(KnittingTechnology.OneXOne);
                }

                if (containsPattern)
                {
                    technologies.Add(KnittingTechnology.AllNeedles);
                }

                return technologies;
            }
        }


        public abstract KnittingElementSubTypes KnittingElementSubType { get; }

        public abstract KnittingElementTypes KnittingElementType { get; }

        /// <summary>
        /// The first read creates one child view model per region in `StateData.Regions` and caches
        /// the list. Later reads return that same list, so regions added to or removed from the
        /// state data afterwards are not reflected here.
        /// </summary>
        public IEnumerable<IKnittingElementRegionItemViewModel> KnittingElementRegionViewModels
        {
            get
            {
                if (this.knittingElementRegionViewModels == null)
                {
                    this.knittingElementRegionViewModels = new List<KnittingElementRegionItemViewModel>();

                    foreach (var region in this.KnittingElement.StateData.Regions)
                    {
                        this.knittingElementRegionViewModels.Add(new KnittingElementRegionItemViewModel(this, region));
                    }
                }

                return this.knittingElementRegionViewModels;
            }
        }

        /// <summary>
        /// Returns null when no child's Id equals `ActiveRegionId`, and the first match if several
        /// do. The child list is built on demand through `KnittingElementRegionViewModels`.
        /// </summary>
        public IKnittingElementRegionItemViewModel ActiveRegionViewModel
        {
            get { return this.KnittingElementRegionViewModels.FirstOrDefault(itm => itm.Id == this.ActiveRegionId); }
        }

        public abstract string Name { get; set; }

        public abstract IKnittingElementFolderViewModel ParentFolder { get; set; }

        public abstract ImageSource ThumbnailImage { get; }

        public abstract void Cleanup();

        /// <summary>
        /// Raises a change for `Translation` so bindings re-read it after a language switch.
        /// Overrides add their own names and then call this.
        /// </summary>
        public virtual void OnLanguageChanged()
        {
            this.OnPropertyChanged(() => this.Translation);
        }

        /// <summary>
        /// Uses an ordinal comparison, so it is case-sensitive and culture-independent: "B" sorts
        /// before "a". `other` must not be null.
        /// </summary>
        public int CompareTo(IKnittingElementItemViewModel other)
        {
            return string.Compare(this.Name, other.Name, StringComparison.Ordinal);
        }

        /// <summary>
        /// For the chosen technology, the left region maps to `NotMirrored` and the right region to
        /// `Mirrored`. A null technology requires the side's region in both technologies. For
        /// example, null with {1x1L1Left, StandardLeft, 1x1L1Right} gives only `NotMirrored`. Any
        /// other enum value leaves both flags false and returns an empty list.
        /// </summary>
        public IEnumerable<MirrorKind?> GetMirrorKind(KnittingTechnology? knittingTechnology)
        {
            var techKinds = new List<MirrorKind?>();

            var containsLB = false;
            var containsLK = false;

            switch (knittingTechnology)
            {
                case KnittingTechnology.OneXOne:
                    containsLB = this.Regions.Contains(SourceRegion.Region1x1L1Left);
                    containsLK = this.Regions.Contains(SourceRegion.Region1x1L1Right);
                    break;
                case KnittingTechnology.AllNeedles:
                    containsLB = this.Regions.Contains(SourceRegion.RegionStandardLeft);
                    containsLK = this.Regions.Contains(SourceRegion.RegionStandardRight);
                    break;
                case null:
                    containsLB = this.Regions.Contains(SourceRegion.Region1x1L1Left) && this.Regions.Contains(SourceRegion.RegionStandardLeft);
                    containsLK = this.Regions.Contains(SourceRegion.Region1x1L1Right) && this.Regions.Contains(SourceRegion.RegionStandardRight);
                    break;
            }

            if (containsLB)
            {
                techKinds.Add(MirrorKind.NotMirrored);
            }

            if (containsLK)
            {
                techKinds.Add(MirrorKind.Mirrored);
            }

            return techKinds;
        }

        #region Funktionen

        /// <summary>
        /// True only when both the left and right regions exist for the technology. A null
        /// technology requires all four regions, and any other enum value returns false.
        /// </summary>
        public bool IsAutoMirrorKindPossible(KnittingTechnology? knittingTechnology)
        {
            bool result = false;

            switch (knittingTechnology)
            {
                case KnittingTechnology.OneXOne:
                    result = this.Regions.Contains(SourceRegion.Region1x1L1Left) && this.Regions.Contains(SourceRegion.Region1x1L1Right);
                    break;
                case KnittingTechnology.AllNeedles:
                    result = this.Regions.Contains(SourceRegion.RegionStandardLeft) && this.Regions.Contains(SourceRegion.RegionStandardRight);
                    break;
                case null:
                    result = this.Regions.Contains(SourceRegion.Region1x1L1Left) && this.Regions.Contains(SourceRegion.Region1x1L1Right);
                    result &= this.Regions.Contains(SourceRegion.RegionStandardLeft) && this.Regions.Contains(SourceRegion.RegionStandardRight);
                    break;
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Region names tested by every capability check above; each subclass decides how they are
        /// produced.
        /// </summary>
        internal abstract IEnumerable<SourceRegion> Regions { get; } 
    }
}
