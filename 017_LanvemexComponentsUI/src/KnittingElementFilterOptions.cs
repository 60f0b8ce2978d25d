/*
 * Holds the row filter settings for knitting elements and raises Changed when they change. The
 * settings are the active flags, design and technic row visibility, and the selected regions and
 * row range marks. Setters raise the event only while DoFireChangeEventAutomatically is true;
 * boolean setters raise it only when the value actually differs, while the two list setters raise
 * it on every assignment. InitializeAsKnittingElementStandalone derives a default selection from a
 * row range mark table and the existing regions, then applies it through the setters. Load and
 * Save round-trip the state through one XML element, and Load suspends automatic firing so it
 * raises Changed exactly once.
 */
namespace Lanvemex.Components.UI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.ExtensionMethods;

    public class KnittingElementFilterOptions : IKnittingElementFilterOptions
    {
        /// <summary>
        /// Its row range mark main number picks out the one group in
        /// InitializeAsKnittingElementStandalone whose selected sub item is taken at index 1
        /// instead of 2.
        /// </summary>
        internal static readonly Key16 RowRangeMarkKeyOfTransitionMainItem = new Key16(400);

        private bool isFilterActive = false;
        private bool showDesignRows = true;
        private bool showTechnicRows = true;
        private bool isRegionFilterActive = false;
        private bool isRowRangeMarkFilterActive = false;
        /// <summary>
        /// Starts null, unlike rowRangeMarks; Load replaces a null list with a new one and Save
        /// skips it while null.
        /// </summary>
        private IList<SourceRegion> regions = null;
        private IList<Key16> rowRangeMarks = new List<Key16>();

        public KnittingElementFilterOptions()
        {
            this.DoFireChangeEventAutomatically = true;
        }

        /// <summary>
        /// Set to true by the constructor; while false, setters only store values and the caller
        /// must call FireChangedEvent itself.
        /// </summary>
        public bool DoFireChangeEventAutomatically { get; set; }

        public bool IsFilterActive
        {
            get
            {
                return isFilterActive;
            }

            set
            {
                // The equality check keeps a no-op assignment from raising Changed; the other
                // boolean setters follow the same pattern.
                if (isFilterActive != value)
                {
                    isFilterActive = value;

                    if (this.DoFireChangeEventAutomatically == true)
                    {
                        FireChangedEvent();
                    }
                }
            }
        }

        public bool ShowDesignRows
        {
            get
            {
                return showDesignRows;
            }

            set
            {
                if (showDesignRows != value)
                {
                    showDesignRows = value;

                    if (this.DoFireChangeEventAutomatically == true)
                    {
                        FireChangedEvent();
                    }
                }
            }
        }

        public bool ShowTechnicRows
        {
            get
            {
                return showTechnicRows;
            }

            set
            {
                if (showTechnicRows != value)
                {
                    showTechnicRows = value;

                    if (this.DoFireChangeEventAutomatically == true)
                    {
                        FireChangedEvent();
                    }
                }
            }
        }

        public bool IsRowRangeMarkFilterActive
        {
            get
            {
                return isRowRangeMarkFilterActive;
            }

            set
            {
                if (isRowRangeMarkFilterActive != value)
                {
                    isRowRangeMarkFilterActive = value;

                    if (this.DoFireChangeEventAutomatically == true)
                    {
                        FireChangedEvent();
                    }
                }
            }
        }

        public bool IsRegionFilterActive
        {
            get
            {
                return isRegionFilterActive;
            }

            set
            {
                if (isRegionFilterActive != value)
                {
                    isRegionFilterActive = value;

                    if (this.DoFireChangeEventAutomatically == true)
                    {
                        FireChangedEvent();
                    }
                }
            }
        }

        public IList<Key16> RowRangeMarks
        {
            get
            {
                return rowRangeMarks;
            }

            set
            {
                // No equality check here, so every assignment fires; the list is kept by
                // reference, so later Add or Remove calls on it raise nothing.
                rowRangeMarks = value;

                if (this.DoFireChangeEventAutomatically == true)
                {
                    FireChangedEvent();
                }
            }
        }

        public IList<SourceRegion> Regions
        {
            get
            {
                return regions;
            }

            set
            {
                // Accepts null, which Load and Save both tolerate.
                regions = value;

                if (this.DoFireChangeEventAutomatically == true)
                {
                    FireChangedEvent();
                }
            }
        }

        public void InitializeAsKnittingElementStandalone(ITableRefRowRangeMark rowRangeMarkTable, IList<IKnittingElementRegionData> existingRegions)
        {
            // Either input null, or no existing regions, leaves every setting untouched and raises
            // no event.
            if (rowRangeMarkTable == null || existingRegions == null)
            {
                return;
            }

            if (existingRegions.Any() == false)
            {
                return;
            }

            List<Key16> rowRangeMarks = new List<Key16>();
            List<SourceRegion> regions = new List<SourceRegion>();

            // Only keys below 30100 are considered; sorting puts the sub items of each main number
            // in ascending order before grouping.
            var mirrorSwitches = rowRangeMarkTable.ToList().Select(e => e.Key).Where(e => e.Key < 30100).ToList();
            mirrorSwitches.Sort();

            // GroupBy keeps the sorted order both across groups and within each group, so index
            // positions below refer to ascending sub items.
            var mirrorSwitchGroups = mirrorSwitches.GroupBy(k => k.GetRowRangeMarkMainNumber()).Select(g => new { MainNumber = g.Key, Subnumbers = g });

            List<Key16> secondSubItems = new List<Key16>();

            mirrorSwitchGroups.ForEach(_group =>
            {
                // Example: a group sorted as [a, b, c, d] yields c at index 2, the transition
                // group yields b at index 1, and a group of only two keys yields nothing because
                // its count must exceed the index.
                int secondSubNumberIndex = 2;

                if (_group.MainNumber.Equals(RowRangeMarkKeyOfTransitionMainItem.GetRowRangeMarkMainNumber()))
                {
                    secondSubNumberIndex = 1;
                }

                if (_group.Subnumbers.Count() > secondSubNumberIndex)
                {
                    secondSubItems.Add(_group.Subnumbers.ToList()[secondSubNumberIndex]);
                }
            });

            rowRangeMarks.AddRange(secondSubItems);

            // Only RegionStandardLeft is preselected, and only when an existing region carries
            // that name; otherwise the region list stays empty.
            SourceRegion defaultRegion = SourceRegion.RegionStandardLeft;
            if (existingRegions.Any(e => e.RegionName == defaultRegion))
            {
                regions.Add(defaultRegion);
            }

            // Applied through the setters, so with automatic firing on, Changed can fire up to
            // seven times: once per changed flag and always for each of the two lists.
            this.IsFilterActive = false;
            this.IsRegionFilterActive = true;
            this.IsRowRangeMarkFilterActive = false;
            this.ShowDesignRows = true;
            this.ShowTechnicRows = true;
            this.RowRangeMarks = rowRangeMarks;
            this.Regions = regions;
        }

        public event Action Changed;

        public void FireChangedEvent()
        {
            // Handlers run synchronously on the caller's thread; with no subscriber nothing
            // happens.
            if (Changed != null)
            {
                Changed();
            }
        }

        public bool Load(string content)
        {
            // Null, empty or wrongly named content returns false before any state or the firing
            // flag is touched; XElement.Parse throws on malformed XML.
            if (string.IsNullOrEmpty(content) == true)
            {
                return false;
            }

            XElement element = XElement.Parse(content);

            if (element.Name.LocalName != "KnittingElementFilterOptions")
            {
                return false;
            }

            // Firing is suspended so the field writes below stay silent and one event is raised at
            // the end.
            var temp = this.DoFireChangeEventAutomatically;
            this.DoFireChangeEventAutomatically = false;

            foreach (XAttribute attribute in element.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "IsFilterActive":
                        // bool.TryParse sets the field to false when the text is not a boolean, so
                        // "yes" clears the flag, while a missing attribute keeps the current
                        // value.
                        bool.TryParse(attribute.Value, out isFilterActive);
                        break;

                    case "ShowDesignRows":
                        bool.TryParse(attribute.Value, out showDesignRows);
                        break;

                    case "ShowTechnicRows":
                        bool.TryParse(attribute.Value, out showTechnicRows);
                        break;

                    case "IsRegionFilterActive":
                        bool.TryParse(attribute.Value, out isRegionFilterActive);
                        break;

                    case "IsRowRangeMarkFilterActive":
                        bool.TryParse(attribute.Value, out isRowRangeMarkFilterActive);
                        break;
                }
            }

            // Lists are cleared in place, which also empties any list object a caller previously
            // assigned through Regions or RowRangeMarks.
            if (regions != null)
            {
                regions.Clear();
            }
            else
            {
                regions = new List<SourceRegion>();
            }

            if (rowRangeMarks != null)
            {
                rowRangeMarks.Clear();
            }
            else
            {
                rowRangeMarks = new List<Key16>();
            }

            foreach (var node in element.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "FilteredRegion":
                        SourceRegion region;
                        // Region names that do not parse into SourceRegion are skipped silently.
                        if (Enum.TryParse(node.Value, out region) == false)
                        {
                            break;
                        }
                        // The getter returns the same field list that was just cleared or created.
                        this.Regions.Add(region);
                        break;

                    case "FilteredRowRangeMarkKey":
                        Key16 key = default(Key16);
                        // Unparsable keys are skipped, so a bad entry drops only itself.
                        if (Key16.TryParse(node.Value, out key) == true)
                        {
                            rowRangeMarks.Add(key);
                        }
                        break;
                }
            }

            // Fires regardless of the caller's setting, then restores the saved flag.
            this.FireChangedEvent();

            this.DoFireChangeEventAutomatically = temp;

            return true;
        }

        public string Save()
        {
            // Booleans are written as "True" or "False", which bool.TryParse in Load reads back
            // without regard to case.
            XElement content = new XElement("KnittingElementFilterOptions",
                        new XAttribute("IsFilterActive", this.IsFilterActive.ToString()),
                        new XAttribute("ShowDesignRows", this.ShowDesignRows.ToString()),
                        new XAttribute("ShowTechnicRows", this.ShowTechnicRows.ToString()),
                        new XAttribute("IsRegionFilterActive", this.IsRegionFilterActive.ToString()),
                        new XAttribute("IsRowRangeMarkFilterActive", this.IsRowRangeMarkFilterActive.ToString())
                );

            // Each list entry becomes its own child element, and a null list writes none, which
            // Load reads back as an empty list.
            var regions = this.Regions;
            if (regions != null)
            {
                regions.ForEach(e => content.Add(new XElement("FilteredRegion", e.ToString())));
            }

            var rrmKeys = this.RowRangeMarks;
            if (rrmKeys != null)
            {
                rrmKeys.ForEach(e => content.Add(new XElement("FilteredRowRangeMarkKey", e.ToString())));
            }

            // DisableFormatting returns the XML on a single line without indentation.
            return content.ToString(SaveOptions.DisableFormatting);
        }
    }
}
