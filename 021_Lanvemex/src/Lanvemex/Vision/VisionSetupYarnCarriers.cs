/*
 * Keeps a process-wide map from Vision keys to yarn carrier names, rebuilt from the pattern's Yc
 * table by Load. Translate turns a Vision key string into a Key16 index. Both use blocks of seven
 * indices per track. Because the map is static, each Load clears it and replaces the previous
 * pattern's entries, so readers of Map see whichever pattern was loaded last.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Vision
{
    /// <summary>
    /// Converts the Vision yarn lables into Lanvemex.Controls yarn carrier names.
    /// </summary>
    internal static class VisionSetupYarnCarriers
    {
        /// <summary>
        /// Shared by all callers and filled only by CalculateMappings.
        /// </summary>
        private static readonly Dictionary<Key16, ITableItemYcEnums.YarnCarrierNames> Track2CarrierNameMapping 
            = new Dictionary<Key16, ITableItemYcEnums.YarnCarrierNames>();

        /// <summary>
        /// Converts the Vision yarn lables into Lanvemex.Controls yarn carrier names.
        /// </summary>
        public static void Load(IPatternData patternData)
        {
            CalculateMappings(patternData);
        }

        /// <summary>
        /// Converts the Vision yarn lables into Lanvemex.Controls yarn carrier names.
        /// </summary>
        public static Dictionary<Key16, ITableItemYcEnums.YarnCarrierNames> Map
        {
            get { return Track2CarrierNameMapping; }
        }

        /// <summary>
        /// Translates the key of the vision yarn carrier into a lanvemex key.
        /// </summary>
        /// <param name="visionKey">
        /// vision key.
        /// 
        /// "|C|S1|S2|N|H|	- Carrier
        /// "|G|N*6P|1|S|H|	- Guide
        /// </param>
        public static Key16 Translate(string visionKey)
        {
            // Dropping the "|C|" prefix lets carrier and guide keys be parsed by the same steps
            // below.
            if (visionKey.StartsWith("|C|"))  visionKey = visionKey.Substring(3);
            // The number is everything before the last five characters, and the side is the
            // second-to-last character.
            string number = visionKey.Substring(0, visionKey.Length - 5);
            char side = visionKey[visionKey.Length - 2];
            // A number that is not an integer throws a FormatException, and a key shorter than five
            // characters throws from Substring.
            int indexBase = (int.Parse(number) - 1) * 7;

            // Example: the remainder "2|1|S|" gives number "2" and side 'S', so the base is
            // (2-1)*7 = 7 and the key is 13; any side letter other than S, N, H or C throws.
            switch (side)
            {
                case 'S': return new Key16((ushort)(indexBase + 6));
                case 'N': return new Key16((ushort)(indexBase + 3));
                case 'H': return new Key16((ushort)(indexBase + 2));
                case 'C': return new Key16((ushort)(indexBase + 0));
                default: throw new LanvemexException();
            }
        }

        private static void CalculateMappings(IPatternData target)
        {
            ITableYc table = target.Tables.TableOf<ITableYc>(TableKind.Yc);
            // Cleared first so that entries from a previously loaded pattern do not survive.
            Track2CarrierNameMapping.Clear();

            // The loop runs up to TrackCount inclusive.
            for (int track = 0; track <= target.MachineData.Attrib.TrackYcConfig.TrackCount; track++)
            {
                // Items are slotted by base position; if two items share a position on the same
                // track, the later one wins.
                ITableItemYc[] carriers = new ITableItemYc[4];
                ITableItemYc[] guides = new ITableItemYc[4];
                foreach (ITableItemYc item in table.Where(i=> i.Track == track && !i.IsSystemCarrier && !i.IsCastOff))
                {
                    ITableItemYcEnums.Baseposition basePosition = item.BasePosition;
                    switch (basePosition)
                    {
                        case ITableItemYcEnums.Baseposition.Carrier16: carriers[0] = item; break;
                        case ITableItemYcEnums.Baseposition.Carrier17: carriers[1] = item; break;
                        case ITableItemYcEnums.Baseposition.Carrier18: carriers[2] = item; break;
                        case ITableItemYcEnums.Baseposition.Carrier19: carriers[3] = item; break;
                        case ITableItemYcEnums.Baseposition.Guide20: guides[0] = item; break;
                        case ITableItemYcEnums.Baseposition.Guide21: guides[1] = item; break;
                        case ITableItemYcEnums.Baseposition.Guide22: guides[2] = item; break;
                        case ITableItemYcEnums.Baseposition.Guide23: guides[3] = item; break;
                    }
                }

                // Offsets within a track's block of seven: present carriers take 0, 2, 4 and 6 in
                // slot order without gaps, and guides continue one apart after them. Example:
                // track 2 with Carrier16, Carrier18 and Guide20 gives 7+0=7, 7+2=9, and then
                // 7+4=11 for the guide.
                int defaultIndexBase = 0;
                for (int i = 0; i < 4; i++)
                {
                    if (carriers[i] != null)
                    {
                        int indexBase = 7 * (carriers[i].Track - 1) + defaultIndexBase;
                        // An entry whose VisionKey is already in the map, for example from an
                        // earlier track, is overwritten.
                        Track2CarrierNameMapping[carriers[i].VisionKey] = (ITableItemYcEnums.YarnCarrierNames)indexBase;
                        defaultIndexBase += 2;
                    }
                }

                for (int i = 0; i < 4; i++)
                {
                    if (guides[i] != null)
                    {
                        int indexBase = 7 * (guides[i].Track - 1) + defaultIndexBase;
                        Track2CarrierNameMapping[guides[i].VisionKey] = (ITableItemYcEnums.YarnCarrierNames)indexBase;
                        defaultIndexBase += 1;
                    }
                }
            }
        }
    }
}
