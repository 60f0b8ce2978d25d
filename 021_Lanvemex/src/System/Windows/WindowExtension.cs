namespace System.Windows
{
    using A;

    /// <summary>
    /// Provides extension methods for <see cref="Window"/> object type.
    /// </summary>
    public static class WindowExtension
    {
        /// <summary>
        /// Gets the position, size and window state of a <see cref="Window"/>.
        /// </summary>
        /// <param name="window">The <see cref="Window"/> from which the position, size and window state is retrieved.</param>
        /// <returns>String with the position, size and window state of the input <see cref="Window"/>.</returns>
        public static string GetPositionSizeAndWindowsState(this Window window)
        {
            // The five values stored in the array are top, left, width, height and window state.
            // SetPositionSizeAndWindowsState reads them back by index, so the order must stay the
            // same in both methods.
            var format = StringTable.Get(233);
            object[] values = new object[ConstantTable.ReadInt32(148)];
            values[ConstantTable.ReadInt32(152)] = (int)OWY.J(window);
            values[ConstantTable.ReadInt32(156)] = (int)UWY.J(window);
            values[ConstantTable.ReadInt32(160)] = (int)GWY.J(window);
            values[ConstantTable.ReadInt32(164)] = (int)KWY.J(window);
            values[ConstantTable.ReadInt32(168)] = MWY.J(window);
            return (QWY.J(format, values));
        }

        /// <summary>
        /// Sets the position, size and window state of a <see cref="Window"/>.
        /// </summary>
        /// <param name="window">The <see cref="Window"/> whose position, size and window state have to be adjusted.</param>
        /// <param name="sizePositionAndWindowsState">String with the position, size and window state of the <see cref="Window"/>.</param>
        public static void SetPositionSizeAndWindowsState(this Window window, string sizePositionAndWindowsState)
        {
            // With no stored string, only the startup location is set and the window keeps its
            // default placement.
            if (YHY.J(sizePositionAndWindowsState))
            {
                VHY.J(window, (WindowStartupLocation)ConstantTable.ReadInt32(172));
                return;
            }

            char[] separators = new char[ConstantTable.ReadInt32(176)];
            separators[ConstantTable.ReadInt32(180)] = (char)ConstantTable.ReadInt32(184);
            // The string is split on a single separator character. Fewer parts than the indexes
            // read below throws an index exception.
            var parts = JHY.J(sizePositionAndWindowsState, separators);

            double top = 0;
            // Any value that fails to parse or falls outside its allowed range is replaced by a
            // fixed default, so a corrupt or off-screen entry cannot place the window badly.
            if (!DHY.J(parts[ConstantTable.ReadInt32(188)], ref top)
                || top < ConstantTable.ReadDouble(192) || top > ConstantTable.ReadDouble(200))
            {
                top = ConstantTable.ReadDouble(208);
            }

            double left = 0;
            if (!DHY.J(parts[ConstantTable.ReadInt32(216)], ref left)
                || left < ConstantTable.ReadDouble(220) || left > ConstantTable.ReadDouble(228))
            {
                left = ConstantTable.ReadDouble(236);
            }

            double width = 0;
            if (!DHY.J(parts[ConstantTable.ReadInt32(244)], ref width)
                || width < ConstantTable.ReadDouble(248) || width > ConstantTable.ReadDouble(256))
            {
                width = ConstantTable.ReadDouble(264);
            }

            double height = 0;
            if (!DHY.J(parts[ConstantTable.ReadInt32(272)], ref height)
                || height < ConstantTable.ReadDouble(276) || height > ConstantTable.ReadDouble(284))
            {
                height = ConstantTable.ReadDouble(292);
            }

            WindowState state;
            if (!(Enum.TryParse(parts[ConstantTable.ReadInt32(300)], out state)))
            {
                state = (WindowState)ConstantTable.ReadInt32(304);
            }

            // Manual positioning is required, or WPF ignores the Top and Left values set below.
            VHY.J(window, (WindowStartupLocation)ConstantTable.ReadInt32(308));

            AHY.J(window, top);

            PHY.J(window, left);

            CHY.J(window, width);

            HHY.J(window, height);


            // A fixed state is applied first, and the stored state is applied only after Loaded.
            // This keeps the saved bounds as the restore bounds when a window is reopened
            // maximized.
            WHY.J(window, (WindowState)ConstantTable.ReadInt32(312));

            if ((int)state == ConstantTable.ReadInt32(316))
            {
                BWY.J(window, RestoreWhenLoaded);
            }

            else if ((int)state == ConstantTable.ReadInt32(320))
            {
                BWY.J(window, MaximizeWhenLoaded);
            }
        }

        /// <summary>
        /// One-shot Loaded handlers. Each detaches itself so that a later reload does not change
        /// the state again.
        /// </summary>
        private static void MaximizeWhenLoaded(object sender, RoutedEventArgs e)
        {
            Window window = sender as Window;
            if (window != null)
            {
                WHY.J(window, (WindowState)ConstantTable.ReadInt32(324));
                RHY.J(window, MaximizeWhenLoaded);
            }
        }

        private static void RestoreWhenLoaded(object sender, RoutedEventArgs e)
        {
            Window window = sender as Window;
            if (window != null)
            {
                WHY.J(window, (WindowState)ConstantTable.ReadInt32(328));
                RHY.J(window, RestoreWhenLoaded);
            }
        }
    }
}
