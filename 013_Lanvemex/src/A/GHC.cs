/*
 * A WPF Panel that, once it becomes an items host, looks up an owning UHC and keeps a layout
 * object obtained from it. ArrangeOverride uses that object to walk the children in order, pairing
 * each with the column at the same index and placing it at a running offset. Children from index
 * frozenCount on are handled differently: the offset is reduced once, and each such cell is either
 * shifted with PXC.J or given a clip. MeasureOverride does not use the layout object and builds
 * its result from the children alone. Until an owner is found, layout stays null and
 * ArrangeOverride places no child.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace A
{
    internal sealed class GHC : Panel
    {
        /// <summary>
        /// Null until OnIsItemsHostChanged finds a UHC owner; while it is null, ArrangeOverride
        /// skips all child placement.
        /// </summary>
        IHC layout;
        /// <summary>
        /// MeasureOverride resets this to default before reading it, so the SXC.J value is never
        /// what a measure pass starts from.
        /// </summary>
        Size desiredSize = SXC.J();

        public GHC()
        {
        }

        protected override void OnIsItemsHostChanged(bool oldIsItemsHost, bool newIsItemsHost)
        {
            // The base handler runs first, before any owner lookup.
            base.OnIsItemsHostChanged(oldIsItemsHost, newIsItemsHost);
            UHC owner = DCC.J<UHC>(this);
            // When no UHC is found, layout keeps whatever value it had before.
            if (owner != null)
            {
                QXC.J(owner, this);
                // LXC.J on the next line reads from this layout, so the assignment must come
                // before it.
                layout = WXC.J(owner);
                LXC.J(this, IXC.J(layout));
            }
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            if (layout != null)
            {
                ObservableCollection<OHC> columns = XRC.WH(layout);
                UIElementCollection children = RNC.J(this);
                // The same IRC.WH(layout) value is subtracted again at index == frozenCount. With
                // a start of 30 and frozenCount 2, if WNC.J gives 50 and then 40, the offset goes
                // 30, 80, 120, and it drops to 90 before the third child.
                double offset = IRC.WH(layout);
                int frozenCount = QRC.WH(layout);
                Rect viewport = YNC.J(layout);
                JNC.J(ref viewport, FRC.J(ref arrangeSize));
                int index = SJC.J(200);
                Rect cellRect = default(Rect);
                Rect clipRect = default(Rect);
                // cellRect is set up once and reused for every child, so any part that PXC.J and
                // ANC.J do not change carries over from one child to the next.
                OXC.J(ref cellRect, SJC.cbl(204), SJC.cbl(212), SJC.cbl(220), FRC.J(ref arrangeSize));
                var enumerator = DNC.J(children);
                try
                {
                    while (RTC.J(enumerator))
                    {
                        object child = VNC.J(enumerator);
                        if (index == frozenCount)
                        {
                            offset -= IRC.WH(layout);
                        }
                        PXC.J(ref cellRect, offset);
                        // Children and columns are matched purely by position, so the column
                        // collection must hold an entry for each index the loop reaches.
                        ANC.J(ref cellRect, MRC.J(RRC.J(columns, index)));
                        offset += WNC.J(ref cellRect);
                        // Any previous clip is cleared on every pass, so a child that no longer
                        // needs clipping does not keep an old one.
                        GXC.J((UIElement)child, null);
                        // Children below frozenCount are never shifted or clipped here.
                        if (index >= frozenCount)
                        {
                            if (PNC.J(ref cellRect) < PNC.J(ref viewport))
                            {
                                // The cell is moved by the negative of its own WNC.J value instead
                                // of being clipped.
                                PXC.J(ref cellRect, -WNC.J(ref cellRect));
                            }
                            else
                            {
                                // For example, a viewport value of 100 and a cell value of 80 give
                                // a clipOffset of 20. For a cell 60 wide, the clip rect then
                                // starts at 20 and is 40 wide.
                                double clipOffset = PNC.J(ref viewport) - CNC.J(ref cellRect);
                                if (clipOffset > SJC.cbl(228))
                                {
                                    OXC.J(ref clipRect, clipOffset, HNC.J(ref cellRect), WNC.J(ref cellRect) - clipOffset, BXC.J(ref cellRect));
                                    GXC.J((UIElement)child, UXC.J(clipRect));
                                }
                            }
                        }
                        // KXC.J runs only after the clip decision, whichever branch was taken.
                        KXC.J((UIElement)child, cellRect);
                        index += SJC.J(236);
                    }
                }
                finally
                {
                    // This mirrors what foreach does: the enumerator is disposed only when it
                    // implements IDisposable.
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        YTC.J(disposable);
                    }
                }
            }
            return arrangeSize;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Resetting here keeps each measure pass from adding onto the totals of the previous
            // one.
            this.desiredSize = default(Size);
            var enumerator = DNC.J(RNC.J(this));
            try
            {
                while (RTC.J(enumerator))
                {
                    UIElement element = (UIElement)VNC.J(enumerator);
                    // Every child is offered the same unchanged availableSize.
                    ENC.J(element, availableSize);
                    ref var widthTarget = ref this.desiredSize;
                    double currentWidth = AXC.J(ref widthTarget);
                    Size childSize = NNC.J(element);
                    // The value from AXC.J(ref childSize) is added to the running value read just
                    // before, so it accumulates across children.
                    ZNC.J(ref widthTarget, currentWidth + AXC.J(ref childSize));
                    ref var heightTarget = ref this.desiredSize;
                    double currentHeight = FRC.J(ref this.desiredSize);
                    childSize = NNC.J(element);
                    // This value is not added; it is combined with the running value through
                    // XNC.J.
                    TNC.J(ref heightTarget, XNC.J(currentHeight, FRC.J(ref childSize)));
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    YTC.J(disposable);
                }
            }
            // With no children the default size reaches this check unchanged, and a result at or
            // below SJC.cbl(240) is replaced by SJC.cbl(248).
            if (FRC.J(ref this.desiredSize) <= SJC.cbl(240))
            {
                TNC.J(ref this.desiredSize, SJC.cbl(248));
            }
            return this.desiredSize;
        }
    }
}
