/*
 * Chooses black or white as a readable foreground for a background colour. It also measures how
 * far apart two colours are, either as a luminance contrast ratio or as a summed channel
 * difference. Every method is stateless and ignores alpha.
 */
using System;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using M = System.Windows.Media;

namespace Lanvemex.Components.UI
{
    public static class ColorComplementary
    {
        public static M.Color GetColor(M.Color col)
        {
            // The weighted brightness 3R + 6G + B runs from 0 to 2550. Yellow (255,255,0) scores
            // 2295 and gets black. Pure blue (0,0,255) scores 255 and gets white.
            int num = col.R * 3 + col.G * 6 + col.B;
            if (num >= 1280)
            {
                return M.Colors.Black;
            }

            return M.Colors.White;
        }

        public static M.Brush GetBrush(M.Color col)
        {
            // Same threshold as GetColor, returned as the shared WPF brushes.
            int num = col.R * 3 + col.G * 6 + col.B;
            if (num >= 1280)
            {
                return M.Brushes.Black;
            }

            return M.Brushes.White;
        }

        public static double RelativeLuminance(M.Color col)
        {
            // red, green, blue
            double R8bit = col.R / 255.0;
            double G8bit = col.G / 255.0;
            double B8bit = col.B / 255.0;

            // Linearises each sRGB channel before weighting it, so a mid grey of 128 gives about
            // 0.216, not 0.5.
            double R = (R8bit <= 0.03928) ? R8bit / 12.92 : Math.Pow((R8bit + 0.055) / 1.055, 2.4);
            double G = (G8bit <= 0.03928) ? G8bit / 12.92 : Math.Pow((G8bit + 0.055) / 1.055, 2.4);
            double B = (B8bit <= 0.03928) ? B8bit / 12.92 : Math.Pow((B8bit + 0.055) / 1.055, 2.4);

            return 0.2126 * R + 0.7152 * G + 0.0722 * B;
        }

        public static double GetContrastRatio(M.Color color1, M.Color color2)
        {
            double rl1 = RelativeLuminance(color1);
            double rl2 = RelativeLuminance(color2);

            double rel;
            
            // Divides the lighter by the darker, each plus 0.05. The result is 1 for equal colours
            // and 21 for black against white.
            if (rl1 > rl2)
                rel = (rl1 + 0.05) / (rl2 + 0.05);
            else
                rel = (rl2 + 0.05) / (rl1 + 0.05);

            return rel;
        }

        public static double GetDifference(M.Color color1, M.Color color2)
        {
            // The sum of the absolute channel differences, from 0 to 765.
            int diffBrightness =
                Math.Max(color1.R, color2.R) - Math.Min(color1.R, color2.R)
              + Math.Max(color1.G, color2.G) - Math.Min(color1.G, color2.G)
              + Math.Max(color1.B, color2.B) - Math.Min(color1.B, color2.B);
            return diffBrightness;
        }
    }
}
