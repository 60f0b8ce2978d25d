/*
 * Keeps an ordered list of print items of five kinds (text, image, table, single shape and arrow)
 * behind the print-items and data-contract interfaces, and converts that list to and from XML. The
 * factory methods build items bound to this collection. Set and Remove change the list and then
 * call PGQ.J on the presenter, and the typed properties filter the same list lazily. Save writes
 * each item under an element name chosen by its type, after ZZQ.J picks a version from the schema.
 * Load reads child elements back by name into new items, and MergeFrom copies items in from
 * another collection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PrintData;
using JetBrains.Annotations;
using A;
namespace Lanvemex.Vision.Views.Translations.DataAccess
{
    /// <summary>
    /// Every stored item is a BasePrintItem, and Remove and Set cast their argument to it, so
    /// passing any other implementation of the interfaces throws InvalidCastException.
    /// </summary>
    internal sealed class PrintItemCollection : Lanvemex.Components.Data.PatternData.PrintData.IPrintItems, Lanvemex.Components.Data.PatternData.IDataContract
    {
        private readonly Lanvemex.Components.Data.PatternData.PrintData.IPrintItemsPresenter presenter;
        /// <summary>
        /// Insertion order is kept. Set and MergeFrom append replacements at the end, so a replaced
        /// item moves to the last position, and Save writes items in list order.
        /// </summary>
        private readonly System.Collections.Generic.List<Lanvemex.Vision.PrintItem.BasePrintItem> items = new System.Collections.Generic.List<Lanvemex.Vision.PrintItem.BasePrintItem>();
        public PrintItemCollection([JetBrains.Annotations.NotNullAttribute] Lanvemex.Components.Data.PatternData.PrintData.IPrintItemsPresenter presenter)
        {
            this.presenter = presenter;
        }

        public Lanvemex.Components.Data.PatternData.PrintData.IPrintItemsPresenter Presenter
        {
            get
            {
                return presenter;
            }
        }

        /// <summary>
        /// For each item of other, this looks for the first local item for which LPY.J holds on the
        /// VKQ.WH values of both. With no match, a copy from JKQ.J is passed with this collection
        /// to KKQ.WH and appended. With a match, the local item is kept when BKQ.J returns true for
        /// it; otherwise it is removed and a copy of the incoming item is appended. The presenter
        /// is not notified.
        /// </summary>
        public void MergeFrom([JetBrains.Annotations.NotNullAttribute] PrintItemCollection other)
        {
            foreach (Lanvemex.Vision.PrintItem.BasePrintItem item in other.items)
            {
                Lanvemex.Vision.PrintItem.BasePrintItem existing = items.FirstOrDefault(x => LPY.J(VKQ.WH(x), VKQ.WH(item)));
                if (existing == null)
                {
                    Lanvemex.Vision.PrintItem.BasePrintItem copy = JKQ.J(item);
                    KKQ.WH(copy, this);
                    items.Add(copy);
                }
                else
                {
                    if (!BKQ.J(existing))
                    {
                        items.Remove(existing);
                        Lanvemex.Vision.PrintItem.BasePrintItem copy = JKQ.J(item);
                        KKQ.WH(copy, this);
                        items.Add(copy);
                    }
                }
            }
        }

        public void Clear()
        {
            items.Clear();
        }

        /// <summary>
        /// Returns the live list, not a snapshot. If Set, Remove, Clear or MergeFrom changes the
        /// list during an enumeration, the List enumerator throws InvalidOperationException.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.PrintData.IPrintItemBase> Items
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// The typed views are lazy iterators. Each enumeration walks the whole list again and
        /// yields, in list order, only items of the tested class or a subclass. An empty list or no
        /// match yields nothing.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.PrintData.IPrintItemText> TextItems
        {
            get
            {
                foreach (Lanvemex.Vision.PrintItem.BasePrintItem item in items)
                {
                    Lanvemex.Vision.PrintItem.BasePrintItemText text = item as Lanvemex.Vision.PrintItem.BasePrintItemText;
                    if (text != null)
                    {
                        yield return text;
                    }
                }
            }
        }

        public System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.PrintData.IPrintItemImage> ImageItems
        {
            get
            {
                foreach (Lanvemex.Vision.PrintItem.BasePrintItem item in items)
                {
                    Lanvemex.Vision.Model.PrintData.CustomizablePrintItem image = item as Lanvemex.Vision.Model.PrintData.CustomizablePrintItem;
                    if (image != null)
                    {
                        yield return image;
                    }
                }
            }
        }

        public System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.PrintData.IPrintItemTable> TableItems
        {
            get
            {
                foreach (Lanvemex.Vision.PrintItem.BasePrintItem item in items)
                {
                    PrintItemTable table = item as PrintItemTable;
                    if (table != null)
                    {
                        yield return table;
                    }
                }
            }
        }

        public System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.PrintData.IPrintItemSingleShape> SingleShapeItems
        {
            get
            {
                foreach (Lanvemex.Vision.PrintItem.BasePrintItem item in items)
                {
                    Lanvemex.Vision.PrintItem.OutlineBaseVectorShape shape = item as Lanvemex.Vision.PrintItem.OutlineBaseVectorShape;
                    if (shape != null)
                    {
                        yield return shape;
                    }
                }
            }
        }

        public System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.PrintData.IPrintItemArrow> ArrowItems
        {
            get
            {
                foreach (Lanvemex.Vision.PrintItem.BasePrintItem item in items)
                {
                    Lanvemex.Vision.PrintItem.BasePrintItemArrow arrow = item as Lanvemex.Vision.PrintItem.BasePrintItemArrow;
                    if (arrow != null)
                    {
                        yield return arrow;
                    }
                }
            }
        }

        /// <summary>
        /// Each factory method builds an item bound to this collection and passes the isCustomized
        /// flag through, but does not add it to the list; Set is the member that inserts an item.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.PrintData.IPrintItemTextRw CreateNewText(bool isCustomized = false)
        {
            return new Lanvemex.Vision.PrintItem.BasePrintItemText(this, isCustomized);
        }

        public Lanvemex.Components.Data.PatternData.PrintData.IPrintItemImageRw CreateNewImage(bool isCustomized = false)
        {
            return new Lanvemex.Vision.Model.PrintData.CustomizablePrintItem(this, isCustomized);
        }

        public Lanvemex.Components.Data.PatternData.PrintData.IPrintItemTableRw CreateNewTable(bool isCustomized = false)
        {
            return new PrintItemTable(this, isCustomized);
        }

        public Lanvemex.Components.Data.PatternData.PrintData.IPrintItemSingleShapeRw CreateNewSingleShape(bool isCustomized = false)
        {
            return new Lanvemex.Vision.PrintItem.OutlineBaseVectorShape(this, isCustomized);
        }

        public Lanvemex.Components.Data.PatternData.PrintData.IPrintItemArrowRw CreateArrow(bool isCustomized = false)
        {
            return new Lanvemex.Vision.PrintItem.BasePrintItemArrow(this, isCustomized);
        }

        /// <summary>
        /// List.Remove drops only the first equal occurrence and ignores an item that is absent,
        /// but PGQ.J runs on the presenter in both cases.
        /// </summary>
        public void Remove(Lanvemex.Components.Data.PatternData.PrintData.IPrintItemBase item)
        {
            items.Remove((Lanvemex.Vision.PrintItem.BasePrintItem)item);
            PGQ.J(Presenter);
        }

        /// <summary>
        /// Applies IKQ.WH to every item with both factors. Unlike Remove and Set, it does not call
        /// PGQ.J.
        /// </summary>
        public void Scale(double xScale, double yScale)
        {
            items.ForEach(x => IKQ.WH(x, xScale, yScale));
        }

        /// <summary>
        /// Searches for the first stored item for which LPY.J holds on its VKQ.WH value and the
        /// FNHH.J value of the argument. Unless FindIndex returns the value compared against, the
        /// item at that index is removed. In either case the argument itself, not a copy, is
        /// appended and returned, so it always ends up last.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.PrintData.IPrintItemBase Set(Lanvemex.Components.Data.PatternData.PrintData.IPrintItemBaseRw item)
        {
            Lanvemex.Vision.PrintItem.BasePrintItem newItem = (Lanvemex.Vision.PrintItem.BasePrintItem)item;
            int index = items.FindIndex(x => LPY.J(VKQ.WH(x), FNHH.J(item)));
            if (index != CUJ.J(334792))
            {
                items.RemoveAt(index);
            }
            items.Add(newItem);
            PGQ.J(Presenter);
            return newItem;
        }

        /// <summary>
        /// Makes the same presenter call as Set and Remove without changing the list.
        /// </summary>
        public void Refresh()
        {
            PGQ.J(Presenter);
        }

        /// <summary>
        /// The version from ZZQ.J picks one of three paths. One value makes Save write nothing and
        /// return null, a second writes every item, and any other value throws the exception built
        /// by CZQ.J from the class name and the version.
        /// </summary>
        public System.Xml.Linq.XElement Save(Lanvemex.Components.Data.PatternData.IStorageSchema schema, System.Xml.Linq.XElement targetNode)
        {
            int version = ZZQ.J(schema, (UOV)CUJ.J(334796));
            if (version != CUJ.J(334800))
            {
                if (version == CUJ.J(334804))
                {
                    // Each item is wrapped in a new element whose name depends on its type, filled
                    // by DQQ.WH with the schema, and passed to KQR.J with the target node. The
                    // type checks are separate ifs, not else-if, so an item that is an instance of
                    // several listed classes is written once for each.
                    foreach (Lanvemex.Vision.PrintItem.BasePrintItem item in items)
                    {
                        if (item is Lanvemex.Vision.PrintItem.BasePrintItemText)
                        {
                            KQR.J(targetNode, DQQ.WH(item, schema, new XElement(HUJ.J(187042))));
                        }
                        if (item is Lanvemex.Vision.Model.PrintData.CustomizablePrintItem)
                        {
                            KQR.J(targetNode, DQQ.WH(item, schema, new XElement(HUJ.J(187047))));
                        }
                        if (item is PrintItemTable)
                        {
                            KQR.J(targetNode, DQQ.WH(item, schema, new XElement(HUJ.J(187052))));
                        }
                        if (item is Lanvemex.Vision.PrintItem.OutlineBaseVectorShape)
                        {
                            KQR.J(targetNode, DQQ.WH(item, schema, new XElement(HUJ.J(187057))));
                        }
                        if (item is Lanvemex.Vision.PrintItem.BasePrintItemArrow)
                        {
                            KQR.J(targetNode, DQQ.WH(item, schema, new XElement(HUJ.J(187062))));
                        }
                    }
                    // DCY.J receives the node, a HUJ string and the version only when SUI.J holds
                    // for the node.
                    if (SUI.J(targetNode))
                    {
                        DCY.J(targetNode, HUJ.J(302), version);
                    }
                }
                else
                {
                    throw CZQ.J(OVY.J(HUY.J(GetType()), HUJ.J(70800), version));
                }
                // Null is returned in place of the node when CZL.J does not hold for it.
                if (!CZL.J(targetNode))
                {
                    return null;
                }
                return targetNode;
            }
            return null;
        }

        /// <summary>
        /// Appends to the current list without clearing it first.
        /// </summary>
        public bool Load(System.Xml.Linq.XElement node)
        {
            // When EIA.J reads no version from the node, the node is reported through TCY.J with
            // an ErrorType from CUJ.J and the method returns at once.
            System.Nullable<int> storedVersion = EIA.J(node, null);
            if (!storedVersion.HasValue)
            {
                TCY.J(XCY.J(node.Name), ZUJ.J(node.Name), (Lanvemex.Components.Data.PatternData.FileReport.ErrorType)CUJ.J(334816), CUJ.J(334820) != 0);
                return CUJ.J(334824) != 0;
            }

            int version = storedVersion.Value;
            // The unsigned cast folds two bounds into one test. A version below the lower bound
            // wraps to a large unsigned value and fails, as does one beyond the span above it, so
            // only versions from the lower bound to the lower bound plus the span pass.
            if ((uint)(version - CUJ.J(334808)) <= (uint)CUJ.J(334812))
            {
                foreach (XElement child in node.Elements())
                {
                    string name = XCY.J(child.Name);
                    // Each kind accepts two element names. The second is the one Save writes for
                    // that kind, so Save's output is read back through these branches.
                    if (name == HUJ.J(187886) || name == HUJ.J(187042))
                    {
                        Lanvemex.Vision.PrintItem.BasePrintItemText text = new Lanvemex.Vision.PrintItem.BasePrintItemText(this, CUJ.J(334880) != 0);
                        // JQQ.WH fills the new item from the child. When it returns false, Load
                        // returns at once, and items added from earlier children stay in the list.
                        if (!JQQ.WH(text, child))
                        {
                            return CUJ.J(334884) != 0;
                        }
                        items.Add(text);
                    }
                    else if (name == HUJ.J(187889) || name == HUJ.J(187047))
                    {
                        Lanvemex.Vision.Model.PrintData.CustomizablePrintItem image = new Lanvemex.Vision.Model.PrintData.CustomizablePrintItem(this, CUJ.J(334888) != 0);
                        if (!JQQ.WH(image, child))
                        {
                            return CUJ.J(334892) != 0;
                        }
                        items.Add(image);
                    }
                    else if (name == HUJ.J(187892) || name == HUJ.J(187052))
                    {
                        PrintItemTable table = new PrintItemTable(this, CUJ.J(334896) != 0);
                        if (!JQQ.WH(table, child))
                        {
                            return CUJ.J(334900) != 0;
                        }
                        items.Add(table);
                    }
                    else if (name == HUJ.J(187895) || name == HUJ.J(187057))
                    {
                        Lanvemex.Vision.PrintItem.OutlineBaseVectorShape shape = new Lanvemex.Vision.PrintItem.OutlineBaseVectorShape(this, CUJ.J(334904) != 0);
                        if (!JQQ.WH(shape, child))
                        {
                            return CUJ.J(334908) != 0;
                        }
                        items.Add(shape);
                    }
                    else if (name == HUJ.J(187898) || name == HUJ.J(187062))
                    {
                        Lanvemex.Vision.PrintItem.BasePrintItemArrow arrow = new Lanvemex.Vision.PrintItem.BasePrintItemArrow(this, CUJ.J(334912) != 0);
                        if (!JQQ.WH(arrow, child))
                        {
                            return CUJ.J(334916) != 0;
                        }
                        items.Add(arrow);
                    }
                    else
                    {
                        // A child with any other name does not stop the load: EZQ.J gets a warning
                        // with the parent and child names, and the child is skipped.
                        EZQ.J(XCY.J(node.Name), XCY.J(child.Name), (Lanvemex.Components.Data.PatternData.FileReport.WarningType)CUJ.J(334920));
                    }
                }
            }
            else
            {
                // A version outside the range is reported through TCY.J. No children are read, and
                // execution still reaches the final return.
                TCY.J(XCY.J(node.Name), HUJ.J(305), (Lanvemex.Components.Data.PatternData.FileReport.ErrorType)CUJ.J(334924), CUJ.J(334928) != 0);
            }
            return CUJ.J(334932) != 0;
        }
    }
}
