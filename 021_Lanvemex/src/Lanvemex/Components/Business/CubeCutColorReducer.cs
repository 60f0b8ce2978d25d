/*
 * Reduces a palette by repeatedly splitting colour cubes, then maps each source colour to the
 * colour of the cube that holds it. GetReducedColorMap builds one starting cube of the chosen kind
 * from all counted colours. CutCubes splits cubes in place until the wanted count is reached or no
 * cube can be split. CalculateMap turns the final cube list into a source-to-reduced dictionary.
 * Progress goes through one callback in both phases, with 0 as its second argument while cutting
 * and 50 while mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Lanvemex.Components.Business
{
    public class CubeCutColorReducer : IColorReducer
    {
        /// <summary>
        /// GetCubes throws NotSupportedException for any value other than the two cube kinds it
        /// handles.
        /// </summary>
        private readonly ColorReductionType _type;

        public CubeCutColorReducer(ColorReductionType type)
        {
            this._type = type;
        }

        public Dictionary<Color, Color> GetReducedColorMap(
            int colorCount,
            IList<KeyValuePair<Color, int>> totalColors,
            Action<double, int> progressAction)
        {
            if (progressAction == null)
            {
                progressAction = (a, b) => { };
            }
            return CalculateMap(this.GetCubes(colorCount, totalColors, progressAction), progressAction);
        }

        private static Dictionary<Color, Color> CalculateMap(IList<ICube> cubes, Action<double, int> progressAction)
        {
            var result = new Dictionary<Color, Color>();
            // This is the divisor for the percentage, so the last cube reports 100; with 5 cubes
            // it is 4, and cube 2 reports 50. A list of 0 or 1 cubes uses 1 to avoid dividing by
            // zero.
            var interval = cubes.Count < 2 ? 1 : cubes.Count - 1;
            progressAction(0, 50);
            for (int i = 0; i < cubes.Count; i++)
            {
                foreach (var item in cubes[i].ColorInfos)
                {
                    // A colour listed in more than one cube keeps the colour of the first cube
                    // that lists it.
                    if (!result.ContainsKey(item.Key))
                    {
                        result.Add(item.Key, cubes[i].CubeColor);
                    }
                }
                progressAction((i * 100) / interval, 50);
            }
            return result;
        }

        private IList<ICube> GetCubes(int colorCount, IList<KeyValuePair<Color, int>> totalColors, Action<double, int> progressAction)
        {
            List<ICube> cubes = new List<ICube>();
            switch (this._type)
            {
                case ColorReductionType.MedianCutColorReducer:
                    cubes.Add(new TypeDefinition.MedianBasedCube(totalColors));
                    break;

                case ColorReductionType.MostRankedCutColorReducer:
                    cubes.Add(new TypeDefinition.RankBasedCube(totalColors));
                    break;

                default:
                    throw new NotSupportedException(TypeDefinition.Helper.NotSupportedType);
            }
            this.CutCubes(cubes, colorCount, progressAction);
            return cubes;
        }

        private void CutCubes(List<ICube> cubes, int numberOfColors, Action<double, int> progressAction)
        {
            int colorToCut = cubes.FindIndex(c => c.ColorInfos.Count() > 1);

            while (cubes.Count < numberOfColors && colorToCut > -1)
            {
                progressAction((cubes.Count * 50) / (numberOfColors - 1), 0);
                ICube child1, child2;
                cubes[colorToCut].Split(out child1, out child2);
                cubes.RemoveAt(colorToCut);
                cubes.Insert(colorToCut, child1);
                cubes.Insert(colorToCut, child2);
                // The two children now sit at colorToCut and colorToCut + 1, and the search steps
                // back two places. It falls back to the first cube with more than one colour when
                // that index is negative or its cube cannot be split.
                if ((colorToCut -= 2) < 0 || cubes[colorToCut].ColorInfos.Count() <= 1)
                {
                    colorToCut = cubes.FindIndex(c => c.ColorInfos.Count() > 1);
                }
            }
        }
    }
}
