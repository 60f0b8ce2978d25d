/*
 * Reduces an image's pixel colors to a palette of pattern colors and rewrites each pixel's color
 * in place. ImageClustering counts each distinct color and keeps the numberOfClusters most
 * frequent ones. It pairs each kept color with its nearest unclaimed PatternColorDetail, then maps
 * every distinct color to the detail of its nearest kept color and recolors the pixels through
 * that map. ImageAllocationClustering reuses a map built earlier to recolor pixels in parallel.
 * Pixels whose detail is in the Transparent or NoAction needle state get the matching preset color
 * from Helper instead of the mapped pattern color.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using Lanvemex.Components.Business.TypeDefinition;

namespace Lanvemex.Components.Business
{
    public class ClusterInformation
    {
        public ClusterInformation()
        { }

        /// <summary>
        /// Returns the list it was given, recolored, and hands the map back through patternColorMap
        /// so ImageAllocationClustering can reuse it later. Progress goes out as (50,10) and
        /// (100,10) while mapping, then (70,30) and (100,30) while recoloring.
        /// </summary>
        public IList<NoiseReducedPixelInformation> ImageClustering(IList<NoiseReducedPixelInformation> reducedImagePixelInformation, int numberOfClusters, IList<PatternColorDetail> patternColorDetail, Action<double, int> progressAction, out Dictionary<Color, PatternColorDetail> patternColorMap)
        {
            List<Color> colors;
            // colors receives every distinct color in descending frequency, while colorList holds
            // only the first numberOfClusters of them.
            var colorList = GetColorList(reducedImagePixelInformation, numberOfClusters, out colors);

            patternColorMap = GetPatternMap(colors, colorList, patternColorDetail, progressAction);

            return ImageClusteringInformation(reducedImagePixelInformation, patternColorMap, progressAction);
        }

        /// <summary>
        /// patternColorMap must contain every PixelColor in the list, or the indexer throws
        /// KeyNotFoundException. Each iteration reads and writes only element i and only reads the
        /// map, so the parallel iterations share no per-pixel state.
        /// </summary>
        public IList<NoiseReducedPixelInformation> ImageAllocationClustering(IList<NoiseReducedPixelInformation> reducedImagePixelInformation, Action<double, int> progressAction, Dictionary<Color, PatternColorDetail> patternColorMap)
        {
            progressAction(0.0, 30);

            Parallel.For(0, reducedImagePixelInformation.Count, i =>
                {
                    var mappingInfo = patternColorMap[reducedImagePixelInformation[i].PixelColor];
                    var pc = new Color();
                    bool usePresetColors = mappingInfo.NeedleState == NeedleAssignmentState.Transparent;
                    bool useNoActionColor = mappingInfo.NeedleState == NeedleAssignmentState.NoAction;

                    if (usePresetColors || useNoActionColor)
                    {
                        byte a = 0xFF;
                        byte r = (0x80);
                        byte g = 0x00;
                        byte b = 0xFF;
                        // The branch runs only when one of the two flags is true, so the Helper
                        // colors decide every channel: Transparent is tested first, then NoAction.
                        pc.A = usePresetColors ? Helper.TransparentNeedleActionColor.A : (useNoActionColor ? Helper.NoActionNeedleActionColor.A : a);
                        pc.R = usePresetColors ? Helper.TransparentNeedleActionColor.R : (useNoActionColor ? Helper.NoActionNeedleActionColor.R : r);
                        pc.G = usePresetColors ? Helper.TransparentNeedleActionColor.G : (useNoActionColor ? Helper.NoActionNeedleActionColor.G : g);
                        pc.B = usePresetColors ? Helper.TransparentNeedleActionColor.B : (useNoActionColor ? Helper.NoActionNeedleActionColor.B : b);
                        reducedImagePixelInformation[i].PixelColor = pc;

                    }
                    else
                        reducedImagePixelInformation[i].PixelColor=mappingInfo.MappedPatternColor;
                });

            progressAction(50.0, 30);
            return reducedImagePixelInformation;
        }

        /// <summary>
        /// Gets the color list.
        /// </summary>
        /// <param name="reducedImagePixelInformation">The reduced image pixel information.</param>
        /// <param name="numberOfClusters">The number of clusters.</param>
        private IList<Color> GetColorList(IList<NoiseReducedPixelInformation> reducedImagePixelInformation, int numberOfClusters, out List<Color> colors)
        {
            // AddOrUpdate inserts 1 or increments atomically, so counts from parallel threads are
            // not lost; three red pixels and one blue give {red: 3, blue: 1}.
            var colorInfo = new ConcurrentDictionary<Color, int>();
            Parallel.ForEach(reducedImagePixelInformation, rip => colorInfo.AddOrUpdate(rip.PixelColor, 1, (color, i) => i + 1));
            // Colors with equal counts come out in whatever order the concurrent dictionary
            // enumerates them. With numberOfClusters 1 and the counts above, colors is [red, blue]
            // and the returned list is [red].
            var tmp = colorInfo.OrderByDescending(i => i.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
            colors = tmp.Select(i => i.Key).ToList();
            return tmp.Select(i => i.Key).Take(numberOfClusters).ToList();
        }

        /// <summary>
        /// Gets the pattern map.
        /// </summary>
        private Dictionary<Color, PatternColorDetail> GetPatternMap(List<Color> colors, IList<Color> colorList, IList<PatternColorDetail> patternColorDetail, Action<double, int> progressAction)
        {
            var patternMapping = new Dictionary<Color, PatternColorDetail>();
            // Keyed by kept color, holding the detail claimed for it; the second pass looks
            // details up here.
            var leftOverColors = new Dictionary<Color, PatternColorDetail>();
            progressAction(50.0, 10);

            // Greedy by frequency: the most frequent kept color chooses its detail first.
            foreach (var color in colorList)
            {
                int difference = int.MaxValue;
                int index = 0;

                for (var i = 0; i < patternColorDetail.Count; i++)
                {
                    var mappingColor = patternColorDetail[i].MappedPatternColor;
                    // Squared distance over all four channels, alpha included. For (10,20,30,255)
                    // against (12,20,26,255) it is 4+0+16+0 = 20. The largest possible value is
                    // 4*255*255 = 260100.
                    int colorDifference = (color.R - mappingColor.R) * (color.R - mappingColor.R) + (color.G - mappingColor.G) * (color.G - mappingColor.G) + (color.B - mappingColor.B) * (color.B - mappingColor.B) + (color.A - mappingColor.A) * (color.A - mappingColor.A);
                    if (colorDifference == 0)
                    {
                        index = i;
                        break;
                    }
                    // Strict less-than keeps the earliest index when two details are equally
                    // close.
                    if (colorDifference < difference)
                    {
                        difference = colorDifference;
                        index = i;
                    }
                }
                // index defaults to 0, so patternColorDetail must hold at least as many entries as
                // colorList; otherwise this indexer throws once the list is empty.
                var finalColor = patternColorDetail[index];
                finalColor.AddSegment(color);
                leftOverColors.Add(color, finalColor);
                // Removing the claimed entry stops two kept colors from sharing one detail, and it
                // shortens the caller's list as well.
                patternColorDetail.RemoveAt(index);
            }


            // Every distinct color, the kept ones included (they match themselves at distance 0),
            // shares the detail of its nearest kept color. With kept red (255,0,0) and blue
            // (0,0,255), the color (200,0,0) scores 3025 against red and 105025 against blue, so
            // it gets red's detail.
            foreach (Color key in colors)
            {
                int difference = int.MaxValue;
                int index = 0;


                for (var i = 0; i < colorList.Count; i++)
                {
                    var mappingColor = colorList[i];
                    int colorDifference = (key.R - mappingColor.R) * (key.R - mappingColor.R) + (key.G - mappingColor.G) * (key.G - mappingColor.G) + (key.B - mappingColor.B) * (key.B - mappingColor.B) + (key.A - mappingColor.A) * (key.A - mappingColor.A);
                    if (colorDifference == 0)
                    {
                        index = i;
                        break;
                    }
                    if (colorDifference < difference)
                    {
                        difference = colorDifference;
                        index = i;
                    }
                }
                // colorList must be non-empty, that is numberOfClusters at least 1, whenever there
                // are pixels; otherwise colorList[0] throws.
                var finalColor = leftOverColors[colorList[index]];
                finalColor.AddSegment(key);
                // Keys come from dictionary keys, so they are distinct and Add cannot hit a
                // duplicate.
                patternMapping.Add(key, finalColor);

            }
            progressAction(100, 10);
            return patternMapping;
        }

        /// <summary>
        /// Images the clustering information.
        /// </summary>
        /// <param name="reducedImagePixelInformation">The reduced image pixel information.</param>
        private static IList<NoiseReducedPixelInformation> ImageClusteringInformation(IList<NoiseReducedPixelInformation> reducedImagePixelInformation, Dictionary<Color, PatternColorDetail> patternColorMap, Action<double, int> progressAction)
        {
            // Same recoloring as ImageAllocationClustering, run sequentially, with the map that
            // was just built covering every pixel color.
            progressAction(70.0, 30);

            for (int i = 0; i < reducedImagePixelInformation.Count; i++)
            {
                var mappingInfo = patternColorMap[reducedImagePixelInformation[i].PixelColor];
                var pc = new Color();
                bool usePresetColors = mappingInfo.NeedleState == NeedleAssignmentState.Transparent;
                bool useNoActionColor = mappingInfo.NeedleState == NeedleAssignmentState.NoAction;

                if (usePresetColors || useNoActionColor)
                {

                    byte a = 0xFF;
                    byte r = (0x80);
                    byte g = 0x00;
                    byte b = 0xFF;
                    pc.A = usePresetColors ? Helper.TransparentNeedleActionColor.A : (useNoActionColor ? Helper.NoActionNeedleActionColor.A : a);
                    pc.R = usePresetColors ? Helper.TransparentNeedleActionColor.R : (useNoActionColor ? Helper.NoActionNeedleActionColor.R : r);
                    pc.G = usePresetColors ? Helper.TransparentNeedleActionColor.G : (useNoActionColor ? Helper.NoActionNeedleActionColor.G : g);
                    pc.B = usePresetColors ? Helper.TransparentNeedleActionColor.B : (useNoActionColor ? Helper.NoActionNeedleActionColor.B : b);
                    reducedImagePixelInformation[i].PixelColor = pc;
                        
                }
                else
                    reducedImagePixelInformation[i].PixelColor=mappingInfo.MappedPatternColor;
            }
            progressAction(100.0, 30);
            return reducedImagePixelInformation;
        }

        /// <summary>
        /// Returns the entry of finalColorList closest to refColor by the same four-channel squared
        /// distance, stopping early on an exact match.
        /// </summary>
        private static Color GetPixelColor(Color refColor, IList<Color> finalColorList)
        {
            int index = 0;
            // Only distances below 9999 replace the default index 0. Against a list of (100,0,0)
            // and (0,200,0), refColor (0,0,0) scores 10000 and 40000, so the first entry is
            // returned.
            int difference = 9999;
            // An empty list gives back refColor unchanged.
            if (finalColorList.Count == 0)
                return refColor;
            for (int i = 0; i < finalColorList.Count; i++)
            {
                var finalcolor = finalColorList.ElementAt(i);
                var usedColorDifference = (refColor.R - finalcolor.R) * (refColor.R - finalcolor.R) + (refColor.G - finalcolor.G) * (refColor.G - finalcolor.G) + (refColor.B - finalcolor.B) * (refColor.B - finalcolor.B) + (refColor.A - finalcolor.A) * (refColor.A - finalcolor.A);
                if (usedColorDifference == 0)
                {
                    index = i;
                    break;
                }
                if (usedColorDifference < difference)
                {
                    difference = usedColorDifference;
                    index = i;
                }
            }
            return finalColorList.ElementAt(index);

        }


    }

}
