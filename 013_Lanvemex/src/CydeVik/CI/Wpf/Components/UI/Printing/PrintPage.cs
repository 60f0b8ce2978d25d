/*
 * Hosts one print page as a canvas of editable print items: rich-text texts, images, tables built
 * from rich-text cells and splitters, arrows, and fabric pieces shown as single shapes. Each user
 * edit (add, hide, move, resize, typing, table row or column change) takes a writable copy of the
 * matching record in items, stores it back with items.Set and appends a PrintPageCommand to the
 * shared pages list through AddUndoCommand. Undo and Redo walk that list and rebuild or remove
 * canvas elements to match the old or new record. A canvas element and its record are paired
 * through the same Guid key. The constructor must run first, because it takes the canvas from
 * Content. ShapeDataViewModel must be set before image or placeholder lookups, and FabricPieces
 * before LoadFabricPieces.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.ViewModelFactory;
using static Lanvemex.ImageLibrary;
using Lanvemex.Components.UI.UserControls;
using Image = System.Windows.Controls.Image;
using Point = System.Windows.Point;
using Bitmap = System.Drawing.Bitmap;
using Graphics = System.Drawing.Graphics;
using Ribbon = ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.Printing2.SpecificationSheetViewModel;
using PrintPlaceholder = A.PrintPlaceholder;
using PrintPlaceholders = A.PrintPlaceholders;
using PrintPlaceholderType = A.TAC;

namespace CydeVik.CI.Wpf.Components.UI.Printing
{
    [DebuggerDisplay("{Display}")]
    internal sealed partial class PrintPage : UserControl
    {
        /// <summary>
        /// Bounding box in pixels that RenderLogo fits a logo into, and the size the default image
        /// resource is converted to.
        /// </summary>
        private const int MAX_IMAGE_WIDTH = 300;
        private const int MAX_IMAGE_HEIGHT = 200;

        /// <summary>
        /// One entry per fabric piece placed by LoadFabricPieces, in placement order.
        /// ArrangeColumnWidthsVisually reads it by index. The restore menu, Undo, Redo and the
        /// transform handler look entries up by their interaction or its key.
        /// </summary>
        private readonly List<SingleShapeNotch> singleShapeNotches = new List<SingleShapeNotch>();

        /// <summary>
        /// The undo list shared with other pages. Each command records its page, so CanUndo and the
        /// Ctrl+Y check only act on commands that belong to this page.
        /// </summary>
        private readonly PrintPages pages;
        /// <summary>
        /// Record store for this page. Every edit finds a record by Id, takes a copy with
        /// GetWritable, changes the copy and writes it back with Set.
        /// </summary>
        private readonly IPrintItems items;
        /// <summary>
        /// Taken from Content in the constructor. Every text, image, table, arrow and single-shape
        /// element of the page is a direct child of it, and the Find helpers search only its
        /// children.
        /// </summary>
        private readonly Canvas canvas;

        /// <summary>
        /// Passed to each fabric piece to build its single-shape view model. It also gives the
        /// ShapeSize placeholder, which becomes empty when this is null.
        /// </summary>
        public Lanvemex.Components.ViewModelFactory.IShapeSizeItemViewModel ShapeSizeViewModel { get; set; }
        private IShapeDataViewModel shapeDataViewModel;

        /// <summary>
        /// Fixed at construction. In SizeTable mode new items are created with hideMeasurements
        /// true, single shapes can be hidden and restored, and loaded text gets placeholder
        /// substitution outside edit mode.
        /// </summary>
        public PrintMode PrintMode { get { return printMode; } }
        private readonly PrintMode printMode;

        /// <summary>
        /// Text the DebuggerDisplay attribute on the class shows in the debugger.
        /// </summary>
        public string Display { get; set; }

        /// <summary>
        /// Read by GetImageSource and GetPlaceholderValue through
        /// ShapeData.Grading.GradingDefinition, so it must be set before images are added or
        /// placeholders are filled.
        /// </summary>
        public IShapeDataViewModel ShapeDataViewModel
        {
            get { return shapeDataViewModel; }
            set { shapeDataViewModel = value; }
        }

        /// <summary>
        /// Enumerated once by LoadFabricPieces; each entry becomes one single-shape interaction and
        /// one notch.
        /// </summary>
        public IEnumerable<ITableItemFabricPieceViewModel> FabricPieces { get; set; }

        /// <summary>
        /// Height limits the scaled layout in ArrangeColumnWidthsVisually. Comparing Width with
        /// Height picks the row divider of the true-scaling grid layout.
        /// </summary>
        public Size PageSize { get; set; }

        public double PixelsPerCm { get; set; }

        /// <summary>
        /// Static, so it is shared by every page. It gates HandleKeyDown and decides whether cells,
        /// splitters and text boxes are enabled when they are created.
        /// </summary>
        public static bool IsEditMode { get; set; }

        /// <summary>
        /// Static and shared by every page. When true, fabric pieces are laid out in a grid at
        /// natural size; when false, they are scaled to fit the page.
        /// </summary>
        public static bool IsTrueScaling { get; set; }

        /// <summary>
        /// Copied into each fabric piece. It also changes how MoveSelection picks the element to
        /// move, and it adds an 18-unit margin in the scaled layout.
        /// </summary>
        public bool IsPrintMeasurementKnitSpecifications { get; set; }

        /// <summary>
        /// Set by AddUndoCommand, Undo, Redo and SetModified; nothing in this class resets it.
        /// </summary>
        internal bool IsModified { get; private set; }

        internal void SetModified()
        {
            IsModified = true;
        }

        /// <summary>
        /// Stores this page as the active page and the click point in the static PrintPages state.
        /// AddText, AddImage, AddTable and AddArrow later place new items at that point. In
        /// SizeTable mode it also rebuilds restoreMenu with one button per hidden single shape.
        /// </summary>
        private void OnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            PrintPages.ActivePage = (PrintPage)sender;
            PrintPages.MousePosition = e.GetPosition(PrintPages.ActivePage);
            if (PrintMode == PrintMode.SizeTable)
            {
                restoreMenu.Items.Clear();
                var itemMenu = new Ribbon.Menu();
                foreach (var item in items.SingleShapeItems.Where(x => x.IsHidden))
                {
                    // The separator and the popup button are added only when the first hidden
                    // shape is found, so with no hidden shapes the restore menu stays empty.
                    if (restoreMenu.Items.Count == 0)
                    {
                        restoreMenu.Items.Add(new Ribbon.Separator());
                        restoreMenu.Items.Add(new Ribbon.PopupButton { Label = Melnoro.Localization.Application.TranslationsPrinting.PrintPage_HiddenShapes, PopupContent = itemMenu });
                    }
                    // First throws if a hidden single-shape record has no notch, so each hidden
                    // record must have been placed by LoadFabricPieces on this page.
                    var notch = singleShapeNotches.First(x => x.Interaction.Key == item.Id);
                    var menuButton = new Ribbon.Button { Label = PrintCustomValuesCaptions.GetSingleShapeText(notch.SingleShape), Tag = notch };
                    menuButton.Click += OnRestoreMenuItemClick;
                    itemMenu.Items.Add(menuButton);
                }
            }
        }

        /// <summary>
        /// InitializeComponent must come before the cast, because Content only holds the Canvas
        /// after the markup is loaded. Any other content type makes the cast throw.
        /// </summary>
        public PrintPage(IPrintItems items, PrintPages pages, PrintMode printMode)
        {
            this.items = items;
            this.pages = pages;
            this.printMode = printMode;

            InitializeComponent();

            canvas = (Canvas)Content;

            UpdateLayout();
        }

        /// <summary>
        /// Deletion only hides: the record stays in items with IsHidden true. Text, image and table
        /// elements are removed from the canvas and recorded with a null new item, which Undo
        /// treats as a deletion to rebuild. Single shapes are collapsed instead, and recorded as a
        /// change.
        /// </summary>
        public void DeleteElement(ItemInteraction interaction)
        {
            switch (interaction.Kind)
            {
                case ItemKind.Text:
                    {
                        // First throws if no text record has the interaction's key, so the element
                        // must have come from AddText or AddTextToCanvas.
                        var item = items.TextItems.First(x => x.Id == interaction.Key);
                        var itemRW = item.GetWritable();
                        itemRW.IsHidden = true;
                        items.Set(itemRW);
                        canvas.Children.Remove(interaction);
                        AddUndoCommand(item, null);
                        return;
                    }
                case ItemKind.Image:
                    {
                        var item = items.ImageItems.First(x => x.Id == interaction.Key);
                        var itemRW = item.GetWritable();
                        itemRW.IsHidden = true;
                        items.Set(itemRW);
                        canvas.Children.Remove(interaction);
                        AddUndoCommand(item, null);
                        return;
                    }
                case ItemKind.DataGrid:
                    {
                        var item = items.TableItems.First(x => x.Id == interaction.Key);
                        var itemRW = item.GetWritable();
                        itemRW.IsHidden = true;
                        items.Set(itemRW);
                        canvas.Children.Remove(interaction);
                        AddUndoCommand(item, null);
                        return;
                    }
                // Single shapes can be hidden only in SizeTable mode; in any other mode the delete
                // request is ignored.
                case ItemKind.SingleShape:
                    {
                        if (PrintMode != PrintMode.SizeTable)
                        {
                            return;
                        }
                        var item = items.SingleShapeItems.First(x => x.Id == interaction.Key);
                        var itemRW = item.GetWritable();
                        itemRW.IsHidden = true;
                        items.Set(itemRW);
                        // The element stays on the canvas so the restore menu can show it again.
                        // Recording old and new copies lets Undo restore it through the notch's
                        // SetState.
                        interaction.Visibility = Visibility.Collapsed;
                        AddUndoCommand(item, itemRW);
                        return;
                    }
                // The key of an inner part matches its outer single-shape record, so every canvas
                // interaction with that key is collapsed, not just the part that was clicked.
                case ItemKind.SingleShapeInternal:
                    {
                        if (PrintMode == PrintMode.SizeTable)
                        {
                            var item = items.SingleShapeItems.First(x => x.Id == interaction.Key);
                            var itemRW = item.GetWritable();
                            itemRW.IsHidden = true;
                            items.Set(itemRW);
                            foreach (var element in canvas.Children.OfType<ItemInteraction>())
                            {
                                if (element.Key == item.Id)
                                {
                                    element.Visibility = Visibility.Collapsed;
                                }
                            }
                            AddUndoCommand(item, itemRW);
                        }
                        return;
                    }
                default:
                    return;
            }
        }

        /// <summary>
        /// Hides the arrow's record and removes the arrow from the canvas. The null new item makes
        /// Undo rebuild it from the old record with AddArrowToCanvas.
        /// </summary>
        public void DeleteArrow(ArrowInteraction arrow)
        {
            var arr = items.ArrowItems.First(x => x.Id == arrow.Key);
            var rw = arr.GetWritable();
            rw.IsHidden = true;
            items.Set(rw);
            canvas.Children.Remove(arrow);

            AddUndoCommand(arr, null);
        }

        /// <summary>
        /// Creates an arrow at the last right-click point, 50 units long and horizontal. For
        /// example, a click at (100, 40) gives a line from (100, 40) to (150, 40) with no arrow
        /// heads. A null old item marks it as added, so Undo removes it.
        /// </summary>
        public void AddArrow()
        {
            var hideMeasurements = PrintMode == PrintMode.SizeTable;
            var itemRW = items.CreateArrow(hideMeasurements);
            var mousePosition = PrintPages.MousePosition;
            var arrow = new ArrowInteraction(itemRW.Id)
            {
                XStart = mousePosition.X,
                YStart = mousePosition.Y,
                XEnd = mousePosition.X + 50.0,
                YEnd = mousePosition.Y,
                DataContext = DataContext
            };

            arrow.Changed += OnArrowChanged;
            arrow.DeleteRequest += OnArrowDeleteRequest;
            canvas.Children.Add(arrow);
            // Z index 5 puts arrows above tables (3), images (2) and texts (1).
            Panel.SetZIndex(arrow, 5);

            itemRW.Position = new Lanvemex.Components.Data.Position<double>(mousePosition.X, mousePosition.Y);
            itemRW.ArrowEnds = PrintArrowEnds.None;

            itemRW.EndPosition = new Lanvemex.Components.Data.Position<double>(mousePosition.X + 50.0, mousePosition.Y);
            items.Set(itemRW);
            AddUndoCommand(null, itemRW);
        }

        /// <summary>
        /// Rebuilds an arrow from its stored record, including its end type, and wires the same
        /// change and delete handlers as AddArrow. Hidden arrows are skipped. LoadItems, Undo and
        /// Redo use it.
        /// </summary>
        private void AddArrowToCanvas(IPrintItemArrow arr)
        {
            if (!arr.IsHidden)
            {
                var item = new ArrowInteraction(arr.Id)
                {
                    XStart = arr.Position.X,
                    YStart = arr.Position.Y,
                    XEnd = arr.EndPosition.X,
                    YEnd = arr.EndPosition.Y,
                    EndType = arr.ArrowEnds,
                    DataContext = DataContext
                };
                item.Changed += OnArrowChanged;
                item.DeleteRequest += OnArrowDeleteRequest;
                canvas.Children.Add(item);
                Panel.SetZIndex(item, 5);
            }
        }

        /// <summary>
        /// The Key16 argument picks which grading image GetImageSource returns. The element is
        /// placed at the last right-click point, and the record takes the interaction's ActualWidth
        /// and ActualHeight as they are right after it is added to the canvas.
        /// </summary>
        public void AddImage(Key16 item)
        {
            var hideMeasurements = PrintMode == PrintMode.SizeTable;
            var itemRW = items.CreateNewImage(hideMeasurements);
            var image = ImageFactory.Create(GetImageSource(item));
            var interaction = new ItemInteraction(ItemKind.Image, itemRW.Id, PrintMode)
            {
                Item = image
            };
            interaction.TransformStateChanged += OnTransformInteractionChanged;
            canvas.Children.Add(interaction);
            Panel.SetZIndex(interaction, 2);

            var itemLocation = PrintPages.MousePosition;
            interaction.X = itemLocation.X;
            interaction.Y = itemLocation.Y;

            itemRW.Position = new Lanvemex.Components.Data.Position<double>(itemLocation.X, itemLocation.Y);
            itemRW.Width = interaction.ActualWidth;
            itemRW.Height = interaction.ActualHeight;
            itemRW.Image = item;
            items.Set(itemRW);
            AddUndoCommand(null, itemRW);
        }

        /// <summary>
        /// Rebuilds an image from its record, or skips it when hidden. The transform handler is
        /// attached only after position and size are set, so if those setters raise
        /// TransformStateChanged, no undo command is created while restoring.
        /// </summary>
        private void AddImageToCanvas(IPrintItemImage item)
        {
            if (!item.IsHidden)
            {
                var image = ImageFactory.Create(GetImageSource(item.Image));
                var interaction = new ItemInteraction(ItemKind.Image, item.Id, PrintMode)
                {
                    Item = image
                };
                canvas.Children.Add(interaction);
                Panel.SetZIndex(interaction, 2);

                interaction.X = item.Position.X;
                interaction.Y = item.Position.Y;
                interaction.Width = item.Width;
                interaction.Height = item.Height;
                interaction.TransformStateChanged += OnTransformInteractionChanged;
            }
        }

        /// <summary>
        /// Fits a bitmap into the 300 by 200 box, keeping its aspect ratio and centring it, and
        /// returns it PNG-encoded as a BitmapImage. Bitmaps already inside the box are encoded
        /// unchanged. A null bitmap gives null.
        /// </summary>
        private BitmapImage RenderLogo(Bitmap bitmap)
        {
            if (bitmap != null)
            {
                Bitmap b = bitmap;
                if (bitmap.Width > MAX_IMAGE_WIDTH || bitmap.Height > MAX_IMAGE_HEIGHT)
                {
                    int x; int y; int w; int h;
                    // Compares aspect ratios without division. A 600x800 bitmap gives 800*300 =
                    // 240000 > 600*200 = 120000, so it is height-bound: w = 150, h = 200, x = 75,
                    // y = 0. A 900x300 bitmap takes the else branch: w = 300, h = 100, x = 0, y =
                    // 50.
                    if (bitmap.Height * MAX_IMAGE_WIDTH > bitmap.Width * MAX_IMAGE_HEIGHT)
                    {
                        w = (bitmap.Width * MAX_IMAGE_HEIGHT) / bitmap.Height;
                        h = MAX_IMAGE_HEIGHT;
                        x = (MAX_IMAGE_WIDTH - w) / 2;
                        y = 0;
                    }
                    else
                    {
                        w = MAX_IMAGE_WIDTH;
                        h = (bitmap.Height * MAX_IMAGE_WIDTH) / bitmap.Width;
                        x = 0;
                        y = (MAX_IMAGE_HEIGHT - h) / 2;
                    }

                    // The target is always the full 300x200 box. Areas outside the drawn image
                    // keep the new bitmap's initial pixels.
                    b = new Bitmap(MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT);
                    using (Graphics g = Graphics.FromImage(b))
                    {
                        g.CompositingQuality = CompositingQuality.HighQuality;
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.DrawImage(bitmap, x, y, w, h);
                    }
                }

                BitmapImage bmp = new BitmapImage();
                if (b != null)
                {
                    MemoryStream memory = new MemoryStream();
                    b.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
                    memory.Position = 0;
                    bmp.BeginInit();
                    bmp.StreamSource = memory;
                    bmp.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                    // OnLoad decodes the whole stream during EndInit, so the returned image does
                    // not read from the memory stream later.
                    bmp.CacheOption = BitmapCacheOption.OnLoad;
                    bmp.EndInit();
                    return bmp;
                }
            }

            return null;
        }

        /// <summary>
        /// A Key of 0 selects GradingDefinition.Image1 and any other Key selects Image2. When the
        /// chosen image is null, the default image resource converted to the 300x200 box is used
        /// instead.
        /// </summary>
        private ImageSource GetImageSource(Key16 item)
        {
            ImageSource image;
            if (item.Key == 0)
            {
                if (ShapeDataViewModel.ShapeData.Grading.GradingDefinition.Image1 != null)
                {
                    image = RenderLogo(ShapeDataViewModel.ShapeData.Grading.GradingDefinition.Image1);
                }
                else
                {
                    image = ResourcesHelper.ToImageSource(ResourcesHelper.Brush("default_img_low.jpg", false), MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT);
                }
            }
            else if (ShapeDataViewModel.ShapeData.Grading.GradingDefinition.Image2 != null)
            {
                image = RenderLogo(ShapeDataViewModel.ShapeData.Grading.GradingDefinition.Image2);
            }
            else
            {
                image = ResourcesHelper.ToImageSource(ResourcesHelper.Brush("default_img_low.jpg", false), MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT);
            }
            return image;
        }

        /// <summary>
        /// Appends one command whose OldItem/NewItem pair encodes the edit: null old means added,
        /// null new means deleted, and both set means changed. CurrentIndex then points at the new
        /// last command, the one Undo will apply next.
        /// </summary>
        private void AddUndoCommand(IPrintItemBase item, IPrintItemBaseRw itemRW)
        {
            pages.BeginEdit();
            var command = new PrintPageCommand(this)
            {
                OldItem = item,
                NewItem = itemRW
            };
            pages.AddCommand(command);
            pages.CurrentIndex = pages.Count - 1;
            IsModified = true;
        }

        /// <summary>
        /// Applies the inverse of the command at CurrentIndex, then steps the index back.
        /// HandleKeyDown calls it only after CanUndo confirms that this command belongs to this
        /// page.
        /// </summary>
        private void Undo()
        {
            IsModified = true;
            var command = pages.CurItem;
            var item = command.OldItem;
            var itemRW = command.NewItem;

            // Undoing an add removes both the element and the record. When no element or arrow
            // with that Id is on the canvas, the record is left as it is.
            if (item == null) // added
            {
                var visual = FindInteraction(itemRW.Id);
                if (visual != null)
                {
                    items.Remove((IPrintItemBase)itemRW);
                    canvas.Children.Remove(visual);
                }
                else
                {
                    var arrow = FindArrowInteraction(itemRW.Id);
                    if (arrow != null)
                    {
                        items.Remove((IPrintItemBase)itemRW);
                        canvas.Children.Remove(arrow);
                    }
                }
            }
            else if (itemRW == null) // deleted
            {
                switch (item)
                {
                    case IPrintItemText textItem:
                        AddTextToCanvas(textItem);
                        break;
                    case IPrintItemTable tableItem:
                        AddTableToCanvas(tableItem);
                        break;
                    case IPrintItemArrow arrowItem:
                        AddArrowToCanvas(arrowItem);
                        break;
                    case IPrintItemImage image:
                        AddImageToCanvas(image);
                        break;
                }

                items.Set((IPrintItemBaseRw)item);
            }
            else // changed
            {
                var interaction = FindInteraction(item.Id);
                if (interaction != null)
                {
                    switch (interaction.Kind)
                    {
                        case ItemKind.Text:
                            var textItem = (IPrintItemText)item;
                            canvas.Children.Remove(interaction);
                            AddTextToCanvas(textItem);
                            items.Set((IPrintItemBaseRw)textItem);
                            break;
                        case ItemKind.Image:
                            var image = (IPrintItemImage)item;
                            canvas.Children.Remove(interaction);
                            AddImageToCanvas(image);
                            items.Set((IPrintItemBaseRw)image);
                            break;
                        case ItemKind.DataGrid:
                            var tableItem = (IPrintItemTable)item;
                            canvas.Children.Remove(interaction);
                            AddTableToCanvas(tableItem);
                            items.Set((IPrintItemBaseRw)tableItem);
                            break;
                        case ItemKind.SingleShape:
                            var singleShape = (IPrintItemSingleShape)item;
                            singleShapeNotches.First(x => x.Interaction == interaction).SetState(singleShape);
                            items.Set((IPrintItemBaseRw)singleShape);
                            break;
                    }
                }
                else
                {
                    var arrow = FindArrowInteraction(item.Id);
                    if (arrow != null)
                    {
                        var arrowItem = (IPrintItemArrow)item;
                        canvas.Children.Remove(arrow);
                        AddArrowToCanvas(arrowItem);
                        items.Set((IPrintItemBaseRw)arrowItem);
                    }
                }
            }

            // Undo steps back after applying and Redo steps forward before applying, so
            // CurrentIndex always marks the last applied command; -1 means none is applied.
            pages.CurrentIndex = pages.CurrentIndex - 1;
        }

        /// <summary>
        /// Moves to the next command and applies it forward: rebuilds an added item, removes a
        /// deleted one, or replaces a changed one with its new record. HandleKeyDown checks first
        /// that such a command exists and belongs to this page.
        /// </summary>
        private void Redo()
        {
            IsModified = true;
            pages.CurrentIndex = pages.CurrentIndex + 1;
            var command = pages.CurItem;
            var item = command.OldItem;
            var itemRW = command.NewItem;

            if (item == null) // added
            {
                // Single-shape records match none of these cases, so for them only the record is
                // written back and no element is created.
                switch ((object)itemRW)
                {
                    case IPrintItemText textItem:
                        AddTextToCanvas(textItem);
                        break;
                    case IPrintItemTable tableItem:
                        AddTableToCanvas(tableItem);
                        break;
                    case IPrintItemArrow arrowItem:
                        AddArrowToCanvas(arrowItem);
                        break;
                    case IPrintItemImage image:
                        AddImageToCanvas(image);
                        break;
                }
                items.Set(itemRW);
            }
            else if (itemRW == null) // deleted
            {
                var element = FindInteraction(item.Id);
                if (element != null)
                {
                    items.Remove(item);
                    canvas.Children.Remove(element);
                }
                else
                {
                    var arrow = FindArrowInteraction(item.Id);
                    if (arrow != null)
                    {
                        items.Remove(item);
                        canvas.Children.Remove(arrow);
                    }
                }
            }
            else // changed
            {
                var interaction = FindInteraction(item.Id);
                if (interaction != null)
                {
                    // Each case returns, so the arrow lookup below runs only when no
                    // ItemInteraction has the key.
                    switch (interaction.Kind)
                    {
                        case ItemKind.Text:
                            var text = (IPrintItemText)itemRW;
                            canvas.Children.Remove(interaction);
                            AddTextToCanvas(text);
                            items.Set((IPrintItemBaseRw)text);
                            return;
                        case ItemKind.Image:
                            var image = (IPrintItemImage)itemRW;
                            canvas.Children.Remove(interaction);
                            AddImageToCanvas(image);
                            items.Set((IPrintItemBaseRw)image);
                            return;
                        case ItemKind.DataGrid:
                            var table = (IPrintItemTable)itemRW;
                            canvas.Children.Remove(interaction);
                            AddTableToCanvas(table);
                            items.Set((IPrintItemBaseRw)table);
                            return;
                        case ItemKind.SingleShape:
                            var singleShape = (IPrintItemSingleShape)itemRW;
                            singleShapeNotches.First(x => x.Interaction == interaction).SetState(singleShape);
                            items.Set((IPrintItemBaseRw)singleShape);
                            return;
                        default:
                            return;
                    }
                }

                var arrow = FindArrowInteraction(item.Id);
                if (arrow != null)
                {
                    var arrowItem = (IPrintItemArrow)itemRW;
                    canvas.Children.Remove(arrow);
                    AddArrowToCanvas(arrowItem);
                    items.Set((IPrintItemBaseRw)arrowItem);
                }
            }
        }

        /// <summary>
        /// Linear search over the canvas's ItemInteraction children, returning the first with the
        /// key, or null. Arrows are a separate type and need FindArrowInteraction.
        /// </summary>
        private ItemInteraction FindInteraction(Guid key)
        {
            foreach (var interaction in canvas.Children.OfType<ItemInteraction>())
            {
                if (interaction.Key == key)
                {
                    return interaction;
                }
            }
            return null;
        }

        private ArrowInteraction FindArrowInteraction(Guid key)
        {
            foreach (var arrow in canvas.Children.OfType<ArrowInteraction>())
            {
                if (arrow.Key == key)
                {
                    return arrow;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the canvas elements for all stored text, image, table and arrow records; each
        /// Add...ToCanvas skips hidden ones. Single shapes are not included, because
        /// LoadFabricPieces places them. A null items does nothing.
        /// </summary>
        public void LoadItems()
        {
            if (items != null)
            {
                foreach (var text in items.TextItems)
                {
                    AddTextToCanvas(text);
                }
                foreach (var image in items.ImageItems)
                {
                    AddImageToCanvas(image);
                }
                foreach (var table in items.TableItems)
                {
                    AddTableToCanvas(table);
                }
                foreach (var arrow in items.ArrowItems)
                {
                    AddArrowToCanvas(arrow);
                }
            }
        }

        /// <summary>
        /// Places each fabric piece of the page's shape size as a single shape, the pieces side by
        /// side in their unscaled geometry with the page's margin of 10 between them, then lays them
        /// out within the available width. Their print items are new ones of the page's items, not
        /// added to them.
        /// </summary>
        public void LoadFabricPieces(double availablePageWidth)
        {
            var left = 0.0;
            foreach (var fabricPiece in FabricPieces)
            {
                var itemRW = items.CreateNewSingleShape(PrintMode == PrintMode.SizeTable);
                itemRW.Position = new Lanvemex.Components.Data.Position<double>(left, 0.0);
                var piece = new PrintItemFabricPieceViewModel(fabricPiece, PrintMode);
                piece.IsPrintMeasurementKnitSpecifications = IsPrintMeasurementKnitSpecifications;
                piece.SingleShapeItemViewModel = fabricPiece.GetSingleShapeViewModel(ShapeSizeViewModel);
                piece.SingleShapeItemViewModel.PrintItem = (IPrintItemSingleShape)itemRW;
                piece.Update();
                var interaction = new ItemInteraction(ItemKind.SingleShape, itemRW.Id, PrintMode)
                {
                    Item = piece.AssociatedCanvas
                };
                canvas.Children.Add(interaction);
                // The notch keeps piece.SingleShapeLocation, not the running left offset;
                // ArrangeColumnWidthsVisually later works from these notch positions.
                singleShapeNotches.Add(new SingleShapeNotch(interaction, piece) { Position = piece.SingleShapeLocation });
                // For example, widths 120 and 80 put the pieces at left 0, then 130, then the next
                // at 220.
                left = left + piece.GeometrySize.Width + 5 * 2.0;
            }
            // In fit-to-page mode at least one piece must have been placed, because Min over an
            // empty notch list throws.
            ArrangeColumnWidthsVisually(availablePageWidth);
        }

        /// <summary>
        /// Runs only when the text contains both "&lt;JUSTIFIED&gt;" and "&lt;CENTERED&gt;". For
        /// each placeholder, the first occurrence of its Name becomes its value, and the first
        /// occurrence of its NameWithTitle becomes "Text: value". Only a Name replacement sets the
        /// result to true; caption replacements alone return false.
        /// </summary>
        public bool IncludePlaceholders(PrintRichTextBox control)
        {
            // tr spans the whole document and its Text is read again at each use, so later
            // placeholders are searched in text that already holds the earlier replacements.
            var tr = new TextRange(control.Document.ContentStart, control.Document.ContentEnd);

            var includePlaceholders = false;
            if (tr.Text.Contains("<JUSTIFIED>"))
            {
                if (tr.Text.Contains("<CENTERED>"))
                {
                    foreach (var placeholder in PrintPlaceholders.All)
                    {
                        var tagIndex = tr.Text.IndexOf(placeholder.Name, StringComparison.Ordinal);
                        var captionIndex = tr.Text.IndexOf(placeholder.NameWithTitle, StringComparison.Ordinal);
                        if (tagIndex >= 0)
                        {
                            var start = tr.Start.GetPositionAtOffset(tagIndex, LogicalDirection.Forward);
                            if (start != null)
                            {
                                var end = start.GetPositionAtOffset(placeholder.Name.Length, LogicalDirection.Forward);
                                var foo = new TextRange(start, end);
                                foo.Text = GetPlaceholderValue(placeholder);
                                control.Selection.Select(foo.Start, foo.End);
                                includePlaceholders = true;
                                control.Focus();
                            }
                        }
                        if (captionIndex >= 0)
                        {
                            var start = tr.Start.GetPositionAtOffset(captionIndex, LogicalDirection.Forward);
                            if (start != null)
                            {
                                // Extends the range one insertion position at a time until its
                                // text equals the caption, so the replaced range covers exactly
                                // the caption even where formatting splits it.
                                var end = start;
                                TextRange captionRange;
                                do
                                {
                                    end = end.GetNextInsertionPosition(LogicalDirection.Forward);
                                    captionRange = new TextRange(start, end);
                                }
                                while (captionRange.Text != placeholder.NameWithTitle);
                                captionRange.Text = string.Concat(placeholder.Text, ": ", GetPlaceholderValue(placeholder));
                                control.Selection.Select(captionRange.Start, captionRange.End);
                                control.Focus();
                            }
                        }
                    }
                }
            }

            return includePlaceholders;
        }

        /// <summary>
        /// Turns a placeholder kind into its text. Dates use the current culture's short date
        /// format. A null or empty result becomes an empty string, and an unknown kind throws
        /// NotSupportedException with the placeholder's name.
        /// </summary>
        private string GetPlaceholderValue(PrintPlaceholder placeholder)
        {
            string value;
            DateTime date;
            switch (placeholder.Kind)
            {
                case PrintPlaceholderType.CurrentDate:
                    date = DateTime.Now;
                    value = date.ToShortDateString();
                    break;
                case PrintPlaceholderType.Filename:
                    // Only the file name part of FilePath is used, and ".ptn" is appended when it
                    // has no extension: "Jumper" becomes "Jumper.ptn", while "Jumper.dat" stays
                    // the same.
                    var fileName = System.IO.Path.GetFileName(shapeDataViewModel.ShapeData.MetaData.FilePath);
                    if (string.IsNullOrEmpty(System.IO.Path.GetExtension(fileName)))
                    {
                        fileName = string.Concat(fileName, ".ptn");
                    }
                    value = fileName;
                    break;
                case PrintPlaceholderType.ArticleDescription:
                    value = shapeDataViewModel.ShapeData.Grading.GradingDefinition.ArticleDescription;
                    break;
                case PrintPlaceholderType.Customer:
                    value = shapeDataViewModel.ShapeData.Grading.GradingDefinition.Customer;
                    break;
                case PrintPlaceholderType.CustomerNumber:
                    value = shapeDataViewModel.ShapeData.Grading.GradingDefinition.CustomerNumber;
                    break;
                case PrintPlaceholderType.DeliverDate:
                    date = shapeDataViewModel.ShapeData.Grading.GradingDefinition.DeliverDate;
                    value = date.ToShortDateString();
                    break;
                case PrintPlaceholderType.PageNumber:
                    // Requires DataContext to be a PrintPageViewModel, otherwise the cast throws.
                    value = ((PrintPageViewModel)DataContext).PageNumberText;
                    break;
                case PrintPlaceholderType.Retailer:
                    value = shapeDataViewModel.ShapeData.Grading.GradingDefinition.Retailer;
                    break;
                case PrintPlaceholderType.Technician:
                    value = shapeDataViewModel.ShapeData.Grading.GradingDefinition.Technician;
                    break;
                case PrintPlaceholderType.Season:
                    value = shapeDataViewModel.ShapeData.Grading.GradingDefinition.Season;
                    break;
                case PrintPlaceholderType.ShapeSize:
                    value = ShapeSizeViewModel != null ? ShapeSizeViewModel.Name : string.Empty;
                    break;
                case PrintPlaceholderType.StyleNumber:
                    value = shapeDataViewModel.ShapeData.Grading.GradingDefinition.StyleNumber;
                    break;
                case PrintPlaceholderType.LinkingGauge:
                    value = shapeDataViewModel.ShapeData.Grading.GradingDefinition.LinkingGauge;
                    break;
                case PrintPlaceholderType.LinkingMaterial:
                    value = shapeDataViewModel.ShapeData.Grading.GradingDefinition.LinkingMaterial;
                    break;
                case PrintPlaceholderType.Comment:
                    value = string.Empty;
                    var gradingDefinition = shapeDataViewModel.ShapeData.Grading.GradingDefinition;
                    var comment = gradingDefinition == null ? null : gradingDefinition.Comment;
                    if (!string.IsNullOrEmpty(comment))
                    {
                        // Line breaks are removed, not replaced by spaces: "Front\r\nBack" becomes
                        // "FrontBack".
                        value = shapeDataViewModel.ShapeData.Grading.GradingDefinition.Comment.Replace("\r\n", string.Empty);
                    }
                    break;
                default:
                    throw new NotSupportedException(placeholder.Name);
            }

            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            return value;
        }

        /// <summary>
        /// Handles page keys in edit mode only. It returns true when it consumed the key: Delete,
        /// arrow moves and cell tabbing. Ctrl+Z and Ctrl+Y still return false after applying a
        /// command.
        /// </summary>
        public bool HandleKeyDown(KeyEventArgs e)
        {
            if (IsEditMode)
            {
                if (e.Key == Key.Delete)
                {
                    // A selected arrow on this canvas takes priority over a selected item.
                    if (ArrowInteraction.Selected != null)
                    {
                        if (canvas.Children.Contains(ArrowInteraction.Selected))
                        {
                            DeleteArrow(ArrowInteraction.Selected);
                            return true;
                        }
                    }
                    if (ItemInteraction.Selected != null)
                    {
                        if (ItemInteraction.Selected.IsSelected)
                        {
                            if (canvas.Children.Contains(ItemInteraction.Selected))
                            {
                                // While a rich text box has focus, Delete is left to the text box
                                // for editing text instead of deleting the item.
                                if (!(Keyboard.FocusedElement is PrintRichTextBox))
                                {
                                    DeleteElement(ItemInteraction.Selected);
                                    return true;
                                }
                            }
                        }
                    }
                }
                if (e.Key == Key.Left)
                {
                    if (MoveSelection(MoveDirection.Left))
                    {
                        return true;
                    }
                }
                if (e.Key == Key.Right)
                {
                    if (MoveSelection(MoveDirection.Right))
                    {
                        return true;
                    }
                }
                if (e.Key == Key.Up)
                {
                    if (MoveSelection(MoveDirection.Up))
                    {
                        return true;
                    }
                }
                if (e.Key == Key.Down)
                {
                    if (MoveSelection(MoveDirection.Down))
                    {
                        return true;
                    }
                }
                if (e.Key == Key.Tab)
                {
                    // Tab moves between cells only when the focused text box is a cell of a table
                    // on this canvas. Shift+Tab goes backwards only when Shift is the sole
                    // modifier held.
                    var rtbFocused = Keyboard.FocusedElement as PrintRichTextBox;
                    if (rtbFocused != null)
                    {
                        var interaction = canvas.Children.OfType<ItemInteraction>()
                            .Where(x => x.Kind == ItemKind.DataGrid)
                            .FirstOrDefault(x => ((TableGrid)((Border)x.Item).Child).Children.Contains(rtbFocused));
                        if (interaction != null)
                        {
                            var border = interaction.Item as Border;
                            if (border != null)
                            {
                                var tableGrid = border.Child as TableGrid;
                                if (tableGrid != null)
                                {
                                    if (tableGrid.Children.Contains(rtbFocused))
                                    {
                                        if (Keyboard.Modifiers == ModifierKeys.Shift)
                                        {
                                            var previous = TableGridHelper.GetPreviousTextBox(tableGrid, rtbFocused);
                                            previous.Focus();
                                            previous.SelectAll();
                                        }
                                        else
                                        {
                                            var next = TableGridHelper.GetNextTextBox(tableGrid, rtbFocused);
                                            next.Focus();
                                            next.SelectAll();
                                        }
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                if (e.Key == Key.Z)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        if (CanUndo())
                        {
                            Undo();
                        }
                    }
                }
                if (e.Key == Key.Y)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        // && binds tighter than ||. Redo runs when nothing has been applied yet
                        // and the first command belongs to this page. It also runs when a later
                        // command exists and that next command belongs to this page.
                        if (pages.CurrentIndex == -1 && (pages.Count > 0 && pages[0].Page == this)
                            || pages.CurrentIndex < pages.Count - 1 && pages[pages.CurrentIndex + 1] != null && pages[pages.CurrentIndex + 1].Page == this)
                        {
                            Redo();
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Allows undo only when a command is applied and the command at CurrentIndex was recorded
        /// by this page, so Ctrl+Z on one page never reverts another page's edit.
        /// </summary>
        private bool CanUndo()
        {
            if (pages.CurrentIndex > -1)
            {
                if (pages.CurItem != null)
                {
                    return pages.CurItem.Page == this;
                }
            }
            return false;
        }

        /// <summary>
        /// Moves the selected element by one unit. Outside knit-specification mode, a selection
        /// inside a single shape moves the whole shape: the target is the top-level element whose
        /// inner canvas has the selected interaction as its first child. When none matches, the
        /// selected interaction itself is moved.
        /// </summary>
        private bool MoveSelection(MoveDirection direction)
        {
            if (ItemInteraction.Selected == null)
            {
                return false;
            }

            var interaction = ItemInteraction.Selected;
            if (!IsPrintMeasurementKnitSpecifications)
            {
                foreach (var element in canvas.Children.OfType<ItemInteraction>())
                {
                    var innerCanvas = element.Item as Canvas;
                    if (innerCanvas != null)
                    {
                        if ((ItemInteraction)innerCanvas.Children[0] == ItemInteraction.Selected)
                        {
                            interaction = element;
                            break;
                        }
                    }
                }
            }
            else
            {
                // In knit-specification mode the selection must be on this canvas and still
                // selected.
                if (!canvas.Children.Contains(interaction))
                {
                    return false;
                }
                if (!interaction.IsSelected)
                {
                    return false;
                }
            }

            if (interaction != null)
            {
                // Nothing moves while a rich text box has focus, so arrow keys keep moving the
                // caret.
                if (!(Keyboard.FocusedElement is PrintRichTextBox))
                {
                    if (direction == MoveDirection.Left)
                    {
                        var x = interaction.X;
                        // Left and Up stop once the coordinate is below 1; for example, x = 0.5
                        // cannot move further left.
                        if (x >= 1.0)
                        {
                            interaction.MoveHorizontally(x - 1.0);
                            return true;
                        }
                    }
                    else if (direction == MoveDirection.Right)
                    {
                        var x = interaction.X;
                        // Right stops at the canvas edge: with a canvas 800 wide and an element
                        // 200 wide, x = 599 moves to 600, and from 600 it stays.
                        if (x < canvas.ActualWidth - interaction.ActualWidth)
                        {
                            interaction.MoveHorizontally(x + 1.0);
                            return true;
                        }
                    }
                    else if (direction == MoveDirection.Up)
                    {
                        var y = interaction.Y;
                        if (y >= 1.0)
                        {
                            interaction.MoveVertically(y - 1.0);
                            return true;
                        }
                    }
                    else if (direction == MoveDirection.Down)
                    {
                        var y = interaction.Y;
                        if (y < canvas.ActualHeight - interaction.ActualHeight)
                        {
                            interaction.MoveVertically(y + 1.0);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Copies a move or resize of a top-level element into its record and records one undo
        /// command per event. Value1 is the transform kind and Value2/Value3 its numbers. Kinds not
        /// listed for a case leave the record unchanged but still record a command.
        /// </summary>
        private void OnTransformInteractionChanged(object sender, EventArgs<TransformKind, double, double> e)
        {
            var interaction = (ItemInteraction)sender;
            switch (interaction.Kind)
            {
                case ItemKind.Text:
                    {
                        var item = items.TextItems.First(x => x.Id == interaction.Key);
                        var itemRW = item.GetWritable();
                        switch (e.Value1)
                        {
                            case TransformKind.Width:
                                itemRW.Width = e.Value2;
                                break;
                            case TransformKind.Height:
                                itemRW.Height = e.Value2;
                                break;
                            case TransformKind.Position:
                                itemRW.Position = new Lanvemex.Components.Data.Position<double>(e.Value2, e.Value3);
                                break;
                            case TransformKind.TextWidth:
                                itemRW.TextWidth = e.Value2;
                                break;
                            case TransformKind.TextWidthAndPosition:
                                itemRW.TextWidth = e.Value2;
                                // The text-width-and-position kind changes only X; Y is kept from
                                // the record.
                                itemRW.Position = new Lanvemex.Components.Data.Position<double>(e.Value3, itemRW.Position.Y);
                                break;
                        }
                        items.Set(itemRW);
                        AddUndoCommand(item, itemRW);
                        return;
                    }
                case ItemKind.Image:
                    {
                        var item = items.ImageItems.First(x => x.Id == interaction.Key);
                        var itemRW = item.GetWritable();
                        switch (e.Value1)
                        {
                            case TransformKind.Width:
                                itemRW.Width = e.Value2;
                                break;
                            case TransformKind.Height:
                                itemRW.Height = e.Value2;
                                break;
                            case TransformKind.Position:
                                itemRW.Position = new Lanvemex.Components.Data.Position<double>(e.Value2, e.Value3);
                                break;
                        }
                        items.Set(itemRW);
                        AddUndoCommand(item, itemRW);
                        return;
                    }
                case ItemKind.DataGrid:
                    {
                        var item = items.TableItems.First(x => x.Id == interaction.Key);
                        var itemRW = item.GetWritable();
                        switch (e.Value1)
                        {
                            case TransformKind.Width:
                                itemRW.Width = e.Value2;
                                break;
                            case TransformKind.Height:
                                itemRW.Height = e.Value2;
                                break;
                            case TransformKind.Position:
                                itemRW.Position = new Lanvemex.Components.Data.Position<double>(e.Value2, e.Value3);
                                break;
                        }
                        items.Set(itemRW);
                        AddUndoCommand(item, itemRW);
                        return;
                    }
                case ItemKind.SingleShape:
                    {
                        var item = items.SingleShapeItems.First(x => x.Id == interaction.Key);
                        var itemRW = item.GetWritable();
                        switch (e.Value1)
                        {
                            case TransformKind.Width:
                                itemRW.Width = e.Value2;
                                // A single shape's width change also resizes its notch, so the
                                // drawn shape follows the frame.
                                singleShapeNotches.First(x => x.Interaction.Key == interaction.Key).ResizeToWidth(e.Value2);
                                break;
                            case TransformKind.Height:
                                itemRW.Height = e.Value2;
                                break;
                            case TransformKind.Position:
                                itemRW.Position = new Lanvemex.Components.Data.Position<double>(e.Value2, e.Value3);
                                break;
                        }
                        items.Set(itemRW);
                        AddUndoCommand(item, itemRW);
                        return;
                    }
                default:
                    return;
            }
        }

        /// <summary>
        /// Stores a move or resize of one inner part of a single shape. Value1 names the part,
        /// Value2 the transform kind, and Value3/Value4 its numbers. Any part not listed maps to
        /// SummaryText. The change goes into the part taken from itemRW, and itemRW as a whole is
        /// stored.
        /// </summary>
        private void OnTransformInternalInteractionChanged(object sender, EventArgs<SingleShapeNotch.ShapePart, TransformKind, double, double> e)
        {
            var notch = (SingleShapeNotch)sender;
            var interaction = notch.Interaction;
            if (interaction.Kind == ItemKind.SingleShape)
            {
                var item = items.SingleShapeItems.First(x => x.Id == interaction.Key);
                var itemRW = item.GetWritable();
                IPrintItemBaseRw partRW;
                switch (e.Value1)
                {
                    case SingleShapeNotch.ShapePart.BaseContour:
                        partRW = itemRW.BaseContourText;
                        break;
                    case SingleShapeNotch.ShapePart.Start:
                        partRW = itemRW.StartText;
                        break;
                    case SingleShapeNotch.ShapePart.Vector:
                        partRW = itemRW.Vector;
                        break;
                    case SingleShapeNotch.ShapePart.Marks:
                        partRW = itemRW.MarksText;
                        break;
                    case SingleShapeNotch.ShapePart.KnittingRanges:
                        partRW = itemRW.KnittingRangesText;
                        break;
                    default:
                        partRW = itemRW.SummaryText;
                        break;
                }
                switch (e.Value2)
                {
                    case TransformKind.Width:
                        partRW.Width = e.Value3;
                        break;
                    case TransformKind.Height:
                        partRW.Height = e.Value3;
                        break;
                    case TransformKind.Position:
                        partRW.Position = new Lanvemex.Components.Data.Position<double>(e.Value3, e.Value4);
                        break;
                }
                items.Set(itemRW);
                AddUndoCommand(item, itemRW);
            }
        }

        /// <summary>
        /// Finds the text element whose Item raised the event and stores the whole document as a
        /// XamlPackage. Each change event records its own undo command.
        /// </summary>
        private void OnRichTextBoxTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            foreach (var element in canvas.Children.OfType<ItemInteraction>())
            {
                if (element.Kind == ItemKind.Text)
                {
                    if (element.Item == sender)
                    {
                        var item = items.TextItems.First(x => x.Id == element.Key);
                        var itemRW = item.GetWritable();
                        var richTextBox = (PrintRichTextBox)element.Item;
                        itemRW.Content = GetXamlPackage(richTextBox);

                        items.Set(itemRW);
                        AddUndoCommand(item, itemRW);
                    }
                }
            }
        }

        /// <summary>
        /// The cell's row and column come from its Grid attached properties, and its parent grid
        /// identifies which table element it belongs to through the element's Border child.
        /// </summary>
        private void OnGridRichTextBoxTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            var richTextBox = (PrintRichTextBox)sender;

            var parent = (Grid)richTextBox.Parent;
            foreach (var element in canvas.Children.OfType<ItemInteraction>())
            {
                if (element.Kind == ItemKind.DataGrid)
                {
                    if (Equals(((Border)element.Item).Child, parent))
                    {
                        var item = items.TableItems.First(x => x.Id == element.Key);
                        var itemRW = item.GetWritable();
                        var buf1 = GetXamlPackage(richTextBox);
                        var rowIndex = Grid.GetRow(richTextBox);
                        var columnIndex = Grid.GetColumn(richTextBox);
                        itemRW.SetContent(rowIndex, columnIndex, buf1);

                        items.Set(itemRW);
                        AddUndoCommand(item, itemRW);
                    }
                }
            }
        }

        /// <summary>
        /// After a splitter drag, stores every row height and column width of that table in one
        /// command.
        /// </summary>
        private void OnGridSplitterDragCompleted(object sender, DragCompletedEventArgs dragCompletedEventArgs)
        {
            var tableGrid = (Grid)((GridSplitter)sender).Parent;
            foreach (var element in canvas.Children.OfType<ItemInteraction>())
            {
                if (element.Kind == ItemKind.DataGrid)
                {
                    if (Equals(((Border)element.Item).Child, tableGrid))
                    {
                        var item = items.TableItems.First(x => x.Id == element.Key);
                        var itemRW = item.GetWritable();

                        StoreMeasurements(tableGrid, itemRW);

                        items.Set(itemRW);
                        AddUndoCommand(item, itemRW);
                    }
                }
            }
        }

        /// <summary>
        /// Unhides the single shape the button's notch belongs to and shows its element again,
        /// recorded as a change so Undo can hide it again.
        /// </summary>
        private void OnRestoreMenuItemClick(object sender, Ribbon.ExecuteRoutedEventArgs e)
        {
            var button = (Ribbon.Button)sender;
            var interaction = ((SingleShapeNotch)button.Tag).Interaction;
            var item = items.SingleShapeItems.First(x => x.Id == interaction.Key);
            var itemRW = item.GetWritable();
            itemRW.IsHidden = false;
            items.Set(itemRW);
            interaction.Visibility = Visibility.Visible;
            AddUndoCommand(item, itemRW);
        }

        /// <summary>
        /// Copies the arrow's start, end and end type into its record after any change.
        /// </summary>
        private void OnArrowChanged(object sender, System.EventArgs eventArgs)
        {
            var arrow = (ArrowInteraction)sender;
            var item = items.ArrowItems.First(x => x.Id == arrow.Key);
            var itemRw = item.GetWritable();
            itemRw.Position = new Lanvemex.Components.Data.Position<double>(arrow.XStart, arrow.YStart);
            itemRw.EndPosition = new Lanvemex.Components.Data.Position<double>(arrow.XEnd, arrow.YEnd);
            itemRw.ArrowEnds = arrow.EndType;
            items.Set(itemRw);
            AddUndoCommand(item, itemRw);
        }

        /// <summary>
        /// Deletes the arrow that raised the request through the same path as the Delete key.
        /// </summary>
        private void OnArrowDeleteRequest(object sender, System.EventArgs eventArgs)
        {
            var arrow = (ArrowInteraction)sender;
            DeleteArrow(arrow);
        }

        /// <summary>
        /// Places all single shapes. Without true scaling, it snaps their positions together, moves
        /// them to the margin and scales them up in steps of 0.5 while they still fit the page.
        /// With true scaling, it puts them in a grid at natural size.
        /// </summary>
        private void ArrangeColumnWidthsVisually(double availablePageWidth)
        {
            if (!IsTrueScaling)
            {
                // Snapping: each notch is compared with the positions of earlier notches. An X or
                // Y within 10 of an earlier one takes that value, so an earlier (100, 0) pulls a
                // later (106, 40) to (100, 40). Snapped values are what later notches compare
                // against.
                var positions = new List<Point>();
                foreach (var notch in singleShapeNotches)
                {
                    foreach (var position in positions.ToArray())
                    {
                        if (notch.Position.X >= position.X - 10.0 && notch.Position.X <= position.X + 10.0)
                        {
                            notch.Position = new Point(position.X, notch.Position.Y);
                        }
                        if (notch.Position.Y >= position.Y - 10.0 && notch.Position.Y <= position.Y + 10.0)
                        {
                            notch.Position = new Point(notch.Position.X, position.Y);
                        }
                    }
                    positions.Add(notch.Position);
                }

                // The margin is 10, or 28 in knit-specification mode, where the usable width also
                // shrinks by 18.
                var borderXY = 5 * 2.0;

                if (IsPrintMeasurementKnitSpecifications)
                {
                    availablePageWidth = availablePageWidth - 18.0;
                    borderXY = 5 * 2.0 + 18.0;
                }

                // Shifts all positions so the leftmost X and the topmost Y both equal the margin.
                var minX = singleShapeNotches.Min(x => x.Position.X);
                singleShapeNotches.ForEach(x => x.Position = new Point(x.Position.X - minX + borderXY, x.Position.Y));
                var minY = singleShapeNotches.Min(x => x.Position.Y);
                singleShapeNotches.ForEach(x => x.Position = new Point(x.Position.X, x.Position.Y - minY + borderXY));

                // Tries factors 0.5, 1.0, 1.5 and so on until some scaled rectangle passes the
                // width or PageSize.Height minus five margins (50, or 140 in knit mode), then
                // steps back once. If 1.5 fits and 2.0 overflows, the factor is 1.5.
                var maxXY = 0.0;
                var secondTry = true;
                do
                {
                    maxXY = maxXY + 0.5;

                    var rect = new List<Rect>();
                    foreach (var item in singleShapeNotches)
                    {
                        rect.Add(new Rect(item.Position.X * maxXY,
                            item.Position.Y * maxXY,
                            item.Size.Width * maxXY,
                            item.Size.Height * maxXY));
                    }

                    var tooLarge = rect.Any(x => x.Right > availablePageWidth || x.Bottom > PageSize.Height - 5 * borderXY);

                    if (tooLarge)
                    {
                        secondTry = false;
                        maxXY = maxXY - 0.5;
                    }
                }
                while (secondTry);

                foreach (var item in singleShapeNotches)
                {
                    // Notches at the margin keep that coordinate unscaled, while the others are
                    // multiplied. With factor 1.5, X = 10 stays 10 and X = 110 becomes 165.
                    item.Interaction.X = !item.Position.X.IsNearlySame(borderXY) ? item.Position.X * maxXY : item.Position.X;
                    item.Interaction.Y = !item.Position.Y.IsNearlySame(borderXY) ? item.Position.Y * maxXY : item.Position.Y;
                    item.Resize(new Size(item.Size.Width * maxXY, item.Size.Height * maxXY));
                }
            }
            else
            {
                // Rows are count / divider + 1, with divider 2 for landscape and 3 for portrait.
                // Columns are 4 up to 8 items, otherwise count / rows + 1. Ten items in portrait
                // give 4 rows and 3 columns. Six items in landscape give 4 rows and 4 columns.
                var itemsNum = singleShapeNotches.Count;
                var divider = (PageSize.Width > PageSize.Height)
                    ? 2
                    : 3;
                var numRows = (itemsNum / (divider)) + 1;
                var numCols = itemsNum > 8
                    ? itemsNum / numRows + 1
                    : 4;
                // Items start at (100, 100), each next item in a row sits 50 to the right of the
                // previous one's natural width, and each row starts 50 below the tallest item of
                // the row above.
                var itemXMaxPadding = 100.0;
                var itemYMaxPadding = 100.0;
                for (var row = 0; row < numRows; row++)
                {
                    var maxHeight = 0.0;
                    for (var col = 0; col < numCols; col++)
                    {
                        var index = row * numCols + col;
                        if (index < singleShapeNotches.Count)
                        {
                            var singleShapeNotch = singleShapeNotches[index];
                            var s = singleShapeNotch.NaturalSize;
                            singleShapeNotch.SetSize(s);

                            singleShapeNotch.Interaction.X = itemXMaxPadding;
                            singleShapeNotch.Interaction.Y = itemYMaxPadding;

                            itemXMaxPadding = itemXMaxPadding + s.Width;
                            itemXMaxPadding = itemXMaxPadding + 50.0;

                            maxHeight = Math.Max(maxHeight, s.Height);
                        }
                    }

                    itemYMaxPadding = itemYMaxPadding + maxHeight;
                    itemYMaxPadding = itemYMaxPadding + 50.0;
                    itemXMaxPadding = 100.0;
                }
            }
        }

        /// <summary>
        /// Creates a text at the last right-click point with the factory's 200-unit box width as
        /// TextWidth. The Loaded handler focuses the new box and selects its text, and the Unloaded
        /// handler detaches all three handlers again.
        /// </summary>
        public void AddText(string text)
        {
            var hideMeasurements = PrintMode == PrintMode.SizeTable;
            var itemRW = items.CreateNewText(hideMeasurements);
            var richTextBox = RichTextBoxFactory.Create(text);
            richTextBox.TextChanged += OnRichTextBoxTextChanged;
            richTextBox.Loaded += OnRichTextBoxLoaded;
            richTextBox.Unloaded += OnRichTextBoxUnloaded;

            var interaction = new ItemInteraction(ItemKind.Text, itemRW.Id, PrintMode)
            {
                Item = richTextBox,
            };
            interaction.TransformStateChanged += OnTransformInteractionChanged;
            canvas.Children.Add(interaction);
            // Z index 1 keeps text below images, tables and arrows.
            Panel.SetZIndex(interaction, 1);

            var itemLocation = PrintPages.MousePosition;
            interaction.X = itemLocation.X;
            interaction.Y = itemLocation.Y;

            itemRW.Position = new Lanvemex.Components.Data.Position<double>(itemLocation.X, itemLocation.Y);
            itemRW.Width = interaction.ActualWidth;
            itemRW.Height = interaction.ActualHeight;
            itemRW.TextWidth = richTextBox.Width;

            itemRW.Content = GetXamlPackage(richTextBox);

            items.Set(itemRW);
            AddUndoCommand(null, itemRW);
        }

        /// <summary>
        /// Rebuilds a text from its record, or skips it when hidden, by loading its XamlPackage
        /// content into a fresh box. TextChanged is attached only after loading and placeholder
        /// substitution, so neither produces an undo command. Restored texts get no Loaded handler,
        /// so they do not take focus.
        /// </summary>
        private void AddTextToCanvas(IPrintItemText item)
        {
            if (!item.IsHidden)
            {
                var richTextBox = RichTextBoxFactory.Create(string.Empty);
                var interaction = new ItemInteraction(ItemKind.Text, item.Id, PrintMode)
                {
                    Item = richTextBox,
                };
                canvas.Children.Add(interaction);
                Panel.SetZIndex(interaction, 1);

                interaction.X = item.Position.X;
                interaction.Y = item.Position.Y;
                interaction.Width = item.Width;
                interaction.Height = item.Height;

                richTextBox.Width = item.TextWidth;
                if (item.Content != null)
                {
                    TextRange tr = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
                    using (MemoryStream ms = new MemoryStream(item.Content))
                    {
                        tr.Load(ms, DataFormats.XamlPackage);

                        // Placeholders are filled only in SizeTable mode outside edit mode, so in
                        // edit mode the stored text keeps its tags.
                        if (PrintMode == PrintMode.SizeTable)
                        {
                            if (!IsEditMode)
                            {
                                if (IncludePlaceholders(richTextBox))
                                {
                                    richTextBox.IsEnabled = false;
                                }
                            }
                        }
                    }
                }
                // Outside edit mode every restored text box is disabled.
                if (!IsEditMode)
                {
                    richTextBox.IsEnabled = false;
                }

                richTextBox.TextChanged += OnRichTextBoxTextChanged;
                interaction.TransformStateChanged += OnTransformInteractionChanged;
            }
        }

        private void OnRichTextBoxLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var richTextBox = sender as PrintRichTextBox;
            if (richTextBox != null)
            {
                richTextBox.Focus();
                richTextBox.SelectAll();
            }
        }

        private void OnRichTextBoxUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var richTextBox = sender as PrintRichTextBox;
            if (richTextBox != null)
            {
                richTextBox.TextChanged -= OnRichTextBoxTextChanged;
                richTextBox.Loaded -= OnRichTextBoxLoaded;
                richTextBox.Unloaded -= OnRichTextBoxUnloaded;
            }
        }

        /// <summary>
        /// Builds a new table of 2 rows by 2 columns of default cells. The first row is added
        /// before any column, so it gets no cells; each AddColumn then fills row 0, and the final
        /// AddRow fills row 1 across both columns. The grid ends with an extra 25-unit row and
        /// column for the edit buttons.
        /// </summary>
        public void AddTable()
        {
            var hideMeasurements = PrintMode == PrintMode.SizeTable;
            var itemRW = items.CreateNewTable(hideMeasurements);

            var interaction = new ItemInteraction(ItemKind.DataGrid, itemRW.Id, PrintMode);
            interaction.TransformStateChanged += OnTransformInteractionChanged;
            interaction.VisibilityStateChanged += OnVisibilityInteractionChanged;

            var border = new Border { Padding = new Thickness(1), BorderBrush = Brushes.Black };
            var tableGrid = new TableGrid { Margin = new Thickness(5, 5, 5, 5), Background = Brushes.White };
            // Each helper call reads the last size from the record just after the record itself
            // has grown, so grid and record keep the same counts before StoreTableContents runs.
            TableGridHelper.AddRow(tableGrid, itemRW.RowHeightPositions.Last(), PrintCustomValuesCaptions.NewTableCellText);
            itemRW.AddColumn();
            TableGridHelper.AddColumn(tableGrid, itemRW.ColumnWidthPositions.Last(), PrintCustomValuesCaptions.NewTableCellText);
            itemRW.AddColumn();
            TableGridHelper.AddColumn(tableGrid, itemRW.ColumnWidthPositions.Last(), PrintCustomValuesCaptions.NewTableCellText);
            itemRW.AddRow();
            TableGridHelper.AddRow(tableGrid, itemRW.RowHeightPositions.Last(), PrintCustomValuesCaptions.NewTableCellText);

            StoreTableContents(tableGrid, itemRW);

            CreateAddColOrRowBorders(tableGrid);

            border.Child = tableGrid;
            interaction.Item = border;
            canvas.Children.Add(interaction);
            // Z index 3 puts tables above texts and images but below arrows.
            Panel.SetZIndex(interaction, 3);

            var itemLocation = PrintPages.MousePosition;
            interaction.X = itemLocation.X;
            interaction.Y = itemLocation.Y;

            itemRW.Position = new Lanvemex.Components.Data.Position<double>(itemLocation.X, itemLocation.Y);
            itemRW.Width = interaction.ActualWidth;
            itemRW.Height = interaction.ActualHeight;
            items.Set(itemRW);
            AddUndoCommand(null, itemRW);
        }

        /// <summary>
        /// Rebuilds a table from its record, or skips it when hidden. The first row must exist
        /// before columns are added so each AddColumn fills row 0, and every later AddRow fills all
        /// columns. The record must have at least one row. Each cell's stored XamlPackage is then
        /// loaded into it.
        /// </summary>
        public void AddTableToCanvas(IPrintItemTable table)
        {
            if (table.IsHidden)
            {
                return;
            }
            var interaction = new ItemInteraction(ItemKind.DataGrid, table.Id, PrintMode);

            var border = new Border { Padding = new Thickness(1), BorderBrush = Brushes.Black };
            var tableGrid = new TableGrid { Margin = new Thickness(5, 5, 5, 5), Background = Brushes.White };
            TableGridHelper.AddRow(tableGrid, table.RowHeightPositions[0]);
            foreach (var width in table.ColumnWidthPositions)
            {
                TableGridHelper.AddColumn(tableGrid, width);
            }

            for (int row = 1; row < table.RowHeightPositions.Length; row++)
            {
                TableGridHelper.AddRow(tableGrid, table.RowHeightPositions[row]);
            }

            for (int row = 0; row < table.RowHeightPositions.Length; row++)
            {
                for (int col = 0; col < table.ColumnWidthPositions.Length; col++)
                {
                    var richTextBox = TableGridHelper.GetTextBox(tableGrid, row, col);
                    var tr = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
                    using (var memoryStream = new MemoryStream(table.GetContent(row, col)))
                    {
                        tr.Load(memoryStream, DataFormats.XamlPackage);
                    }
                    if (!IsEditMode)
                    {
                        richTextBox.IsEnabled = false;
                    }
                }
            }
            CreateAddColOrRowBorders(tableGrid);

            border.Child = tableGrid;
            interaction.Item = border;
            canvas.Children.Add(interaction);
            Panel.SetZIndex(interaction, 3);
            interaction.X = table.Position.X;
            interaction.Y = table.Position.Y;
            interaction.Width = table.Width;
            interaction.Height = table.Height;
            interaction.TransformStateChanged += OnTransformInteractionChanged;
            interaction.VisibilityStateChanged += OnVisibilityInteractionChanged;
        }

        /// <summary>
        /// Attaches the text-change and splitter-drag handlers to the cells and splitters the grid
        /// holds at this point. The Loaded handler focuses cell (0, 0) whenever the grid loads.
        /// </summary>
        private void CreateAddColOrRowBorders(TableGrid tableGrid)
        {
            foreach (var visualChild in tableGrid.Children)
            {
                if (visualChild is PrintRichTextBox richTextBox)
                {
                    richTextBox.TextChanged += OnGridRichTextBoxTextChanged;
                }
                else if (visualChild is GridSplitter gridSplitter)
                {
                    gridSplitter.DragCompleted += OnGridSplitterDragCompleted;
                }
            }

            tableGrid.Loaded += OnTableGridLoaded;
        }

        /// <summary>
        /// Shows or hides the row and column edit buttons in the grid's trailing column and row.
        /// When shown, each data row gets a strip with an add button and, if removal is allowed, a
        /// remove button; each data column gets the same. When hidden, the trailing sizes go back
        /// to 25 and every Grid child is removed, while cells and splitters stay.
        /// </summary>
        private void OnVisibilityInteractionChanged(object sender, EventArgs<bool> eventArgs)
        {
            var interaction = (ItemInteraction)sender;
            var tableGrid = (TableGrid)((Border)interaction.Item).Child;

            if (eventArgs.Argument)
            {
                // Rows can be removed only while at least two data rows exist: row definitions
                // number data rows plus one trailing row, so a count of 3 allows removal and 2
                // does not.
                var canRemove = tableGrid.RowDefinitions.Count > 2;
                tableGrid.ColumnDefinitions.Last().Width = new GridLength(canRemove ? 30 : 15);
                for (var row = 0; row < tableGrid.RowDefinitions.Count - 1; row++)
                {
                    // Tag stores the row index that the add and remove handlers use as the insert
                    // or remove position.
                    var addRowGrid = new Grid { Background = Brushes.Transparent, Tag = row };
                    addRowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15) });
                    if (canRemove)
                    {
                        addRowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15) });
                    }

                    var rowB = new Rectangle
                    {
                        Fill = ResourcesHelper.Brush(@"Images/add_white_column.png", false),
                        Width = 15,
                        Height = 15,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        ToolTip = PrintCustomValuesCaptions.AddRowToolTip
                    };
                    var contextMenu = new Ribbon.ContextMenu();
                    var menu = new Ribbon.Menu();
                    contextMenu.Items.Add(menu);
                    var appendButton = new Ribbon.Button { Label = PrintCustomValuesCaptions.AppendRow };
                    // A left click inserts before this row. The context menu's append item adds
                    // the row at the end instead.
                    appendButton.Click += (o, args) => OnAddRowButtonClicked(addRowGrid, tableGrid, interaction, true);
                    menu.Items.Add(appendButton);
                    rowB.ContextMenu = contextMenu;
                    rowB.MouseLeftButtonUp += (o, args) => OnAddRowButtonClicked(addRowGrid, tableGrid, interaction, false);
                    addRowGrid.Children.Add(rowB);
                    Grid.SetColumn(rowB, 0);

                    if (canRemove)
                    {
                        var removeRowB = new Rectangle
                        {
                            Fill = ResourcesHelper.Brush(@"Images/add_white_columns_all_rows.png", false),
                            Width = 15,
                            Height = 15,
                            VerticalAlignment = VerticalAlignment.Center,
                            HorizontalAlignment = HorizontalAlignment.Center,
                            ToolTip = PrintCustomValuesCaptions.RemoveRowToolTip
                        };
                        removeRowB.MouseLeftButtonUp += (o, args) => OnRemoveRowButtonClicked(addRowGrid, tableGrid, interaction);
                        addRowGrid.Children.Add(removeRowB);
                        Grid.SetColumn(removeRowB, 1);
                    }

                    tableGrid.Children.Add(addRowGrid);
                    Grid.SetColumn(addRowGrid, tableGrid.ColumnDefinitions.Count - 1);
                    Grid.SetRow(addRowGrid, row);
                    Panel.SetZIndex(addRowGrid, 10);
                }

                // Same rule for columns: removal needs at least two data columns besides the
                // trailing one.
                canRemove = tableGrid.ColumnDefinitions.Count > 2;
                tableGrid.RowDefinitions.Last().Height = new GridLength(15);
                for (var col = 0; col < tableGrid.ColumnDefinitions.Count - 1; col++)
                {
                    var addColumnGrid = new Grid { Background = Brushes.Transparent, Tag = col, HorizontalAlignment = HorizontalAlignment.Stretch };
                    addColumnGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    if (canRemove)
                    {
                        addColumnGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    }

                    var colB = new Rectangle
                    {
                        Fill = ResourcesHelper.Brush(@"Images/add_white_column.png", false),
                        Width = 15,
                        Height = 15,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        ToolTip = PrintCustomValuesCaptions.AddColumnToolTip
                    };
                    var contextMenu = new Ribbon.ContextMenu();
                    var menu = new Ribbon.Menu();
                    contextMenu.Items.Add(menu);
                    var appendButton = new Ribbon.Button { Label = PrintCustomValuesCaptions.AppendColumn };
                    appendButton.Click += (o, args) => OnAddColumnButtonClicked(addColumnGrid, tableGrid, interaction, true);
                    menu.Items.Add(appendButton);
                    colB.ContextMenu = contextMenu;
                    colB.MouseLeftButtonUp += (o, args) => OnAddColumnButtonClicked(addColumnGrid, tableGrid, interaction, false);
                    addColumnGrid.Children.Add(colB);
                    Grid.SetColumn(colB, 0);

                    if (canRemove)
                    {
                        var removeColB = new Rectangle
                        {
                            Fill = ResourcesHelper.Brush(@"Images/add_white_columns_all_rows.png", false),
                            Width = 15,
                            Height = 15,
                            VerticalAlignment = VerticalAlignment.Center,
                            HorizontalAlignment = HorizontalAlignment.Center,
                            ToolTip = PrintCustomValuesCaptions.RemoveColumnToolTip
                        };
                        removeColB.MouseLeftButtonUp += (o, args) => OnRemoveColumnButtonClicked(addColumnGrid, tableGrid, interaction);
                        addColumnGrid.Children.Add(removeColB);
                        Grid.SetColumn(removeColB, 1);
                    }

                    tableGrid.Children.Add(addColumnGrid);
                    Grid.SetColumn(addColumnGrid, col);
                    Grid.SetRow(addColumnGrid, tableGrid.RowDefinitions.Count - 1);
                    Panel.SetZIndex(addColumnGrid, 10);
                }
                return;
            }

            // Trailing strip sizes used while the edit buttons are hidden.
            tableGrid.ColumnDefinitions.Last().Width = new GridLength(25);
            tableGrid.RowDefinitions.Last().Height = new GridLength(25);
            foreach (var gr in tableGrid.Children.OfType<Grid>().ToList())
            {
                tableGrid.Children.Remove(gr);
            }
        }

        /// <summary>
        /// The button strips are taken out first, so the grid has only cells and splitters while
        /// its structure changes, and are shown again afterwards with fresh indices. The record
        /// grows by one column. StoreMeasurements and StoreTableContents then rewrite all sizes and
        /// cells from the grid, so a column inserted in the middle lines up with its content.
        /// </summary>
        private void OnAddColumnButtonClicked(object gridWithAddButton, TableGrid tableGrid, ItemInteraction interaction, bool atEnd)
        {
            OnVisibilityInteractionChanged(interaction, new EventArgs<bool>(false));
            if (atEnd)
            {
                TableGridHelper.AddColumn(tableGrid, 25, PrintCustomValuesCaptions.NewColumnCellText);
            }
            else
            {
                var atCol = (int)((Grid)gridWithAddButton).Tag;
                TableGridHelper.InsertColumn(tableGrid, atCol, 25, PrintCustomValuesCaptions.NewColumnCellText);
            }
            var item = items.TableItems.First(x => x.Id == interaction.Key);
            var itemRW = item.GetWritable();
            itemRW.AddColumn();

            StoreMeasurements(tableGrid, itemRW);
            StoreTableContents(tableGrid, itemRW);

            items.Set(itemRW);
            AddUndoCommand(item, itemRW);
            OnVisibilityInteractionChanged(interaction, new EventArgs<bool>(true));
        }

        /// <summary>
        /// The index is read from the strip's Tag before the strips are removed, since the strip
        /// itself is discarded by the hide call.
        /// </summary>
        private void OnRemoveColumnButtonClicked(object gridWithRemoveButton, TableGrid tableGrid, ItemInteraction interaction)
        {
            var atCol = (int)((Grid)gridWithRemoveButton).Tag;
            OnVisibilityInteractionChanged(interaction, new EventArgs<bool>(false));
            TableGridHelper.RemoveColumn(tableGrid, atCol);
            var item = items.TableItems.First(x => x.Id == interaction.Key);
            var itemRW = item.GetWritable();
            itemRW.RemoveColumn();

            StoreMeasurements(tableGrid, itemRW);
            StoreTableContents(tableGrid, itemRW);

            items.Set(itemRW);
            AddUndoCommand(item, itemRW);
            OnVisibilityInteractionChanged(interaction, new EventArgs<bool>(true));
        }

        /// <summary>
        /// Same sequence as adding a column: hide strips, insert or append a 25-unit row, grow the
        /// record, store sizes and all cells, show strips again.
        /// </summary>
        private void OnAddRowButtonClicked(object gridWithAddButton, TableGrid tableGrid, ItemInteraction interaction, bool atEnd)
        {
            OnVisibilityInteractionChanged(interaction, new EventArgs<bool>(false));
            if (atEnd)
            {
                TableGridHelper.AddRow(tableGrid, 25, PrintCustomValuesCaptions.NewRowCellText);
            }
            else
            {
                var atRow = (int)((Grid)gridWithAddButton).Tag;
                TableGridHelper.InsertRow(tableGrid, atRow, 25, PrintCustomValuesCaptions.NewRowCellText);
            }
            var item = items.TableItems.First(x => x.Id == interaction.Key);
            var itemRW = item.GetWritable();
            itemRW.AddRow();

            StoreMeasurements(tableGrid, itemRW);
            StoreTableContents(tableGrid, itemRW);

            items.Set(itemRW);
            AddUndoCommand(item, itemRW);
            OnVisibilityInteractionChanged(interaction, new EventArgs<bool>(true));
        }

        /// <summary>
        /// Removes the row at the strip's index, shrinks the record, then rewrites sizes and cells
        /// from the grid.
        /// </summary>
        private void OnRemoveRowButtonClicked(object gridWithRemoveButton, TableGrid tableGrid, ItemInteraction interaction)
        {
            OnVisibilityInteractionChanged(interaction, new EventArgs<bool>(false));
            var atRow = (int)((Grid)gridWithRemoveButton).Tag;
            TableGridHelper.RemoveRow(tableGrid, atRow);
            var item = items.TableItems.First(x => x.Id == interaction.Key);
            var itemRW = item.GetWritable();
            itemRW.RemoveRow();

            StoreMeasurements(tableGrid, itemRW);
            StoreTableContents(tableGrid, itemRW);

            items.Set(itemRW);
            AddUndoCommand(item, itemRW);
            OnVisibilityInteractionChanged(interaction, new EventArgs<bool>(true));
        }

        /// <summary>
        /// Stores every row and column size except the trailing strip; for example, rows of 25 and
        /// 40 plus the strip give [25, 40]. GridLength.Value is stored as is, which matches the
        /// pixel lengths this class creates.
        /// </summary>
        private static void StoreMeasurements(Grid tableGrid, IPrintItemTableRw itemRW)
        {
            var measurementRows = new List<double>();
            for (var row = 0; row < tableGrid.RowDefinitions.Count - 1; row++)
            {
                var rd = tableGrid.RowDefinitions[row].Height;
                measurementRows.Add(rd.Value);
            }
            itemRW.RowHeightPositions = measurementRows.ToArray();

            var measurementColumns = new List<double>();
            for (var col = 0; col < tableGrid.ColumnDefinitions.Count - 1; col++)
            {
                var cd = tableGrid.ColumnDefinitions[col].Width;
                measurementColumns.Add(cd.Value);
            }
            itemRW.ColumnWidthPositions = measurementColumns.ToArray();
        }

        /// <summary>
        /// Serializes every cell. It relies on RowHeightPositions and ColumnWidthPositions already
        /// matching the grid, since GetTextBox returns null for a position without a cell.
        /// </summary>
        private static void StoreTableContents(Grid tableGrid, IPrintItemTableRw itemRW)
        {
            for (int row = 0; row < itemRW.RowHeightPositions.Length; row++)
            {
                for (int col = 0; col < itemRW.ColumnWidthPositions.Length; col++)
                {
                    var richTextBox = TableGridHelper.GetTextBox(tableGrid, row, col);
                    itemRW.SetContent(row, col, GetXamlPackage(richTextBox));
                }
            }
        }

        /// <summary>
        /// Serializes the whole document as XamlPackage bytes. AddTextToCanvas and AddTableToCanvas
        /// read this format back with TextRange.Load.
        /// </summary>
        private static byte[] GetXamlPackage(RichTextBox richTextBox)
        {
            var tr = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
            using (var memoryStream = new MemoryStream())
            {
                tr.Save(memoryStream, DataFormats.XamlPackage);
                var buf1 = new byte[memoryStream.Length];
                memoryStream.Position = 0;
                memoryStream.Read(buf1, 0, buf1.Length);
                return buf1;
            }
        }

        /// <summary>
        /// Puts focus and selection on the table's top-left cell once the grid is loaded.
        /// </summary>
        private void OnTableGridLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var element = TableGridHelper.GetTextBox(sender as TableGrid, 0, 0);
            element.Focus();
            element.SelectAll();
        }

        private static class ImageFactory
        {
            public static Image Create(ImageSource source)
            {
                return new Image { Source = source };
            }
        }

        /// <summary>
        /// Builds a one-paragraph box with transparent background and a fixed width of 200; null
        /// text becomes an empty paragraph. Table cells reset the width so they stretch.
        /// </summary>
        private static class RichTextBoxFactory
        {
            public static PrintRichTextBox Create(string text)
            {
                var paragraph = new Paragraph();
                paragraph.Inlines.Add(text ?? string.Empty);
                var document = new FlowDocument(paragraph);
                var richTextBox = new PrintRichTextBox();
                richTextBox.Document = document;
                richTextBox.Padding = new Thickness(2, 2, 2, 2);
                richTextBox.Background = Brushes.Transparent;
                richTextBox.Width = 200;
                return richTextBox;
            }
        }

        /// <summary>
        /// Grid layout rule: the last row and last column are always a 25-unit trailing strip, and
        /// cells fill every other row and column. Each data column has a vertical splitter on its
        /// right edge with row span 100, and each data row has a horizontal splitter on its bottom
        /// edge with column span 100.
        /// </summary>
        private static class TableGridHelper
        {
            /// <summary>
            /// Turns the current trailing column into the new data column and appends a new
            /// trailing column: [80, 25] with width 50 becomes [80, 50, 25]. On an empty grid it
            /// creates the first column. Cells go into every data row, so a grid with no data rows
            /// gets none.
            /// </summary>
            public static void AddColumn(Grid grid, double width, string text = null)
            {
                if (grid.ColumnDefinitions.Count == 0)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width), MinWidth = 20 });
                }
                else
                {
                    grid.ColumnDefinitions.Last().Width = new GridLength(width);
                    grid.ColumnDefinitions.Last().MinWidth = 20;
                }

                for (var row = 0; row < grid.RowDefinitions.Count - 1; row++)
                {
                    var cell = CreateCell(text);
                    grid.Children.Add(cell);
                    cell.IsEnabled = IsEditMode;
                    Grid.SetColumn(cell, grid.ColumnDefinitions.Count - 1);
                    Grid.SetRow(cell, row);
                }

                var splitter = new GridSplitter
                {
                    VerticalAlignment = VerticalAlignment.Stretch,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    Background = Brushes.Black,
                    Width = 3,
                    IsEnabled = IsEditMode
                };
                grid.Children.Add(splitter);
                Grid.SetColumn(splitter, grid.ColumnDefinitions.Count - 1);
                Grid.SetRow(splitter, 0);
                Grid.SetRowSpan(splitter, 100);
                Panel.SetZIndex(splitter, 1);

                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25) });
            }

            /// <summary>
            /// Inserts a column definition at index and moves cells and vertical splitters at or
            /// after it one column right. Row splitters span 100 columns, so the span filter leaves
            /// them alone. New cells and a splitter then fill the inserted column.
            /// </summary>
            public static void InsertColumn(Grid grid, int index, double width, string text = null)
            {
                grid.ColumnDefinitions.Insert(index, new ColumnDefinition { Width = new GridLength(width), MinWidth = 20 });

                foreach (var cell in grid.Children.OfType<PrintRichTextBox>())
                {
                    var column = Grid.GetColumn(cell);
                    if (column >= index)
                    {
                        Grid.SetColumn(cell, column + 1);
                    }
                }

                foreach (var existingSplitter in grid.Children.OfType<GridSplitter>().Where(x => Grid.GetColumnSpan(x) == 1))
                {
                    var column = Grid.GetColumn(existingSplitter);
                    if (column >= index)
                    {
                        Grid.SetColumn(existingSplitter, column + 1);
                    }
                }

                for (var row = 0; row < grid.RowDefinitions.Count - 1; row++)
                {
                    var cell = CreateCell(text);
                    grid.Children.Add(cell);
                    cell.IsEnabled = IsEditMode;
                    Grid.SetColumn(cell, index);
                    Grid.SetRow(cell, row);
                }

                var splitter = new GridSplitter
                {
                    VerticalAlignment = VerticalAlignment.Stretch,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    Background = Brushes.Black,
                    Width = 3,
                    IsEnabled = IsEditMode
                };
                grid.Children.Add(splitter);
                Grid.SetColumn(splitter, index);
                Grid.SetRow(splitter, 0);
                Grid.SetRowSpan(splitter, 100);
                Panel.SetZIndex(splitter, 1);
            }

            /// <summary>
            /// Row version of AddColumn: the trailing row becomes the new data row with a cell in
            /// each data column, and a new 25-unit trailing row follows.
            /// </summary>
            public static void AddRow(Grid grid, double height, string text = null)
            {
                if (grid.RowDefinitions.Count == 0)
                {
                    grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(height), MinHeight = 20 });
                }
                else
                {
                    grid.RowDefinitions.Last().Height = new GridLength(height);
                    grid.RowDefinitions.Last().MinHeight = 20;
                }

                for (var col = 0; col < grid.ColumnDefinitions.Count - 1; col++)
                {
                    var cell = CreateCell(text);
                    grid.Children.Add(cell);
                    cell.IsEnabled = IsEditMode;
                    Grid.SetColumn(cell, col);
                    Grid.SetRow(cell, grid.RowDefinitions.Count - 1);
                }

                var splitter = new GridSplitter
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Bottom,
                    Background = Brushes.Black,
                    Height = 3,
                    IsEnabled = IsEditMode
                };
                grid.Children.Add(splitter);
                Grid.SetRow(splitter, grid.RowDefinitions.Count - 1);
                Grid.SetColumn(splitter, 0);
                Grid.SetColumnSpan(splitter, 100);
                Panel.SetZIndex(splitter, 1);

                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });
            }

            /// <summary>
            /// Row version of InsertColumn: shifts cells and horizontal splitters at or below index
            /// down one row, then fills the inserted row.
            /// </summary>
            public static void InsertRow(Grid grid, int index, double height, string text = null)
            {
                grid.RowDefinitions.Insert(index, new RowDefinition { Height = new GridLength(height), MinHeight = 20 });

                foreach (var cell in grid.Children.OfType<PrintRichTextBox>())
                {
                    var row = Grid.GetRow(cell);
                    if (row >= index)
                    {
                        Grid.SetRow(cell, row + 1);
                    }
                }

                foreach (var existingSplitter in grid.Children.OfType<GridSplitter>().Where(x => Grid.GetRowSpan(x) == 1))
                {
                    var row = Grid.GetRow(existingSplitter);
                    if (row >= index)
                    {
                        Grid.SetRow(existingSplitter, row + 1);
                    }
                }

                for (var col = 0; col < grid.ColumnDefinitions.Count - 1; col++)
                {
                    var cell = CreateCell(text);
                    grid.Children.Add(cell);
                    cell.IsEnabled = IsEditMode;
                    Grid.SetColumn(cell, col);
                    Grid.SetRow(cell, index);
                }

                var splitter = new GridSplitter
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Bottom,
                    Background = Brushes.Black,
                    Height = 3,
                    IsEnabled = IsEditMode
                };
                grid.Children.Add(splitter);
                Grid.SetRow(splitter, index);
                Grid.SetColumn(splitter, 0);
                Grid.SetColumnSpan(splitter, 100);
                Panel.SetZIndex(splitter, 1);
            }

            /// <summary>
            /// Removes the cells and the splitter of the row, moves later ones up, then drops the
            /// definition. ToList takes a snapshot because Children cannot change while it is being
            /// enumerated.
            /// </summary>
            public static void RemoveRow(Grid grid, int index)
            {
                foreach (var cell in grid.Children.OfType<PrintRichTextBox>().ToList())
                {
                    var row = Grid.GetRow(cell);
                    if (row == index)
                    {
                        grid.Children.Remove(cell);
                    }
                    else if (row > index)
                    {
                        Grid.SetRow(cell, row - 1);
                    }
                }

                foreach (var splitter in grid.Children.OfType<GridSplitter>().Where(x => Grid.GetRowSpan(x) == 1).ToList())
                {
                    var row = Grid.GetRow(splitter);
                    if (row == index)
                    {
                        grid.Children.Remove(splitter);
                    }
                    else if (row > index)
                    {
                        Grid.SetRow(splitter, row - 1);
                    }
                }

                grid.RowDefinitions.RemoveAt(index);
            }

            /// <summary>
            /// Column version of RemoveRow, with the same snapshot and shift rules.
            /// </summary>
            public static void RemoveColumn(Grid grid, int index)
            {
                foreach (var cell in grid.Children.OfType<PrintRichTextBox>().ToList())
                {
                    var column = Grid.GetColumn(cell);
                    if (column == index)
                    {
                        grid.Children.Remove(cell);
                    }
                    else if (column > index)
                    {
                        Grid.SetColumn(cell, column - 1);
                    }
                }

                foreach (var splitter in grid.Children.OfType<GridSplitter>().Where(x => Grid.GetColumnSpan(x) == 1).ToList())
                {
                    var column = Grid.GetColumn(splitter);
                    if (column == index)
                    {
                        grid.Children.Remove(splitter);
                    }
                    else if (column > index)
                    {
                        Grid.SetColumn(splitter, column - 1);
                    }
                }

                grid.ColumnDefinitions.RemoveAt(index);
            }

            /// <summary>
            /// Returns the first cell at the given row and column, or null when there is none.
            /// </summary>
            public static PrintRichTextBox GetTextBox(Grid grid, int row, int column)
            {
                foreach (var cell in grid.Children.OfType<PrintRichTextBox>())
                {
                    var cellColumn = Grid.GetColumn(cell);
                    var cellRow = Grid.GetRow(cell);
                    if (cellColumn == column)
                    {
                        if (cellRow == row)
                        {
                            return cell;
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Wraps forward through data cells: in a grid of 2 rows by 3 columns, (0, 2) goes to
            /// (1, 0) and (1, 2) goes back to (0, 0).
            /// </summary>
            public static PrintRichTextBox GetNextTextBox(Grid grid, PrintRichTextBox current)
            {
                var row = Grid.GetRow(current);
                var column = Grid.GetColumn(current);
                var rowCount = grid.RowDefinitions.Count - 1;
                var columnCount = grid.ColumnDefinitions.Count - 1;
                column += 1;
                if (column == columnCount)
                {
                    column = 0;
                    row += 1;
                    if (row == rowCount)
                    {
                        row = 0;
                    }
                }
                return GetTextBox(grid, row, column);
            }

            /// <summary>
            /// Wraps backward: in a grid of 2 rows by 3 columns, (1, 0) goes to (0, 2), and (0, 0)
            /// becomes row 1, column 2, the last cell.
            /// </summary>
            public static PrintRichTextBox GetPreviousTextBox(Grid grid, PrintRichTextBox current)
            {
                var row = Grid.GetRow(current);
                var column = Grid.GetColumn(current);
                var rowCount = grid.RowDefinitions.Count - 1;
                var columnCount = grid.ColumnDefinitions.Count - 1;
                if (column == 0)
                {
                    column = columnCount;
                    if (row == 0)
                    {
                        row = rowCount;
                    }
                    row -= 1;
                }
                column -= 1;
                return GetTextBox(grid, row, column);
            }

            /// <summary>
            /// NaN width and height make the cell size to its grid cell, overriding the factory's
            /// fixed width of 200.
            /// </summary>
            private static PrintRichTextBox CreateCell(string text)
            {
                var cell = RichTextBoxFactory.Create(text);
                cell.Width = double.NaN;
                cell.Height = double.NaN;
                cell.HorizontalAlignment = HorizontalAlignment.Stretch;
                cell.VerticalAlignment = VerticalAlignment.Stretch;
                return cell;
            }
        }

        /// <summary>
        /// An inclusive band of 10 on either side of a position that collects indices. Position
        /// gives back the centre, and Contains for position 100 accepts 90 and 110 but rejects
        /// 110.5.
        /// </summary>
        public sealed class SnapRange
        {
            private readonly double lower;
            private readonly double upper;
            private readonly List<int> indices = new List<int>();

            public SnapRange(double position)
            {
                lower = position - 10.0;
                upper = position + 10.0;
            }

            public double Position
            {
                get { return lower + 10.0; }
            }

            public void Add(int index)
            {
                indices.Add(index);
            }

            public IEnumerable<int> Indices
            {
                get { return indices; }
            }

            public bool Contains(double value)
            {
                if (value >= lower)
                {
                    return value <= upper;
                }
                return false;
            }
        }
    }
}
