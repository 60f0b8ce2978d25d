/*
 * Extracts yarn-home definitions from a text. One regex finds a line starting with CC YG: that
 * holds a left and a right list of entries separated by '/'. Each entry of the form
 * number=word(number) becomes a YgHomeDefinition. Parsing runs once in the constructor, and the
 * result is exposed read-only through YgHomeDefinitions.
 */
using Lanvemex.Components.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Lanvemex.Components.Business
{
    public class SintralFunctionParser
    {
        /// <summary>
        /// The pattern is anchored at the start of the text and matched case-insensitively. The '/'
        /// is required, and '/' can appear nowhere else in a match, so the text after ':' always
        /// splits into exactly two home lists.
        /// </summary>
        const string _ygHomeRegex = @"^\s*CC\s*YG:(\d*=\w*\(\d+\))*\/(\d*=\w*\(\d+\))*\s*(\n*|C*)";
        // 1=10A2(49649), 1=12SB
        const string _yarnRegex = @"(\d*=\w*\(\d+\))"; // Extract Nr (49649 or 12SB) and key ?

        /// <summary>
        /// This list is empty rather than null when the text does not match.
        /// </summary>
        private IList<YgHomeDefinition> _ygHomeDefinitions;

        public SintralFunctionParser(string sintralFunction)
        {
            ParseYgHome(sintralFunction);
        }

        public IList<YgHomeDefinition> YgHomeDefinitions { get => _ygHomeDefinitions; private set => _ygHomeDefinitions = value; }

        private void ParseYgHome(string sintralFunction)
        {
            _ygHomeDefinitions = new List<YgHomeDefinition>();

            var result = Regex.Match(sintralFunction, _ygHomeRegex, RegexOptions.IgnoreCase);

            if (result != null && result.Success)
            {
                var l2 = result.Value;
                // For example, "CC YG:1=10A2(49649)/2=12SB(3)" gives "1=10A2(49649)" as the left
                // list and "2=12SB(3)" as the right list.
                var homes = l2.Substring(l2.IndexOf(':') + 1).Split('/');

                for (int i = 0; i < 2; i++)
                {
                    var splitYarns = i == 0 ? homes[0] : homes[1];
                    var matches1 = Regex.Matches(splitYarns, _yarnRegex);

                    foreach (Match match in matches1)
                    {
                        var m = match.Value;
                        var splitTrackAndYarns = m.Split('=');
                        
                        // The entry pattern allows no '=' inside its digit or word parts, so every
                        // matched entry splits into exactly two pieces.
                        if (splitTrackAndYarns.Count() == 2)
                        {
                            var yarns = splitTrackAndYarns[1].Trim(' ');
                            // "10A2(49649)" becomes ["10A2", "49649"]. The entry pattern requires
                            // digits inside the parentheses, so index 1 always exists.
                            var nr_type = yarns.TrimEnd(')').Split('(');
                            byte? track;
                            // An empty or too large prefix, as in "=X(5)" or "300=X(5)", gives a
                            // null track instead of an exception.
                            if (!Byte.TryParse(splitTrackAndYarns[0], out byte t))
                            {                                
                                track = null;                                
                            } else
                            {
                                track = t;
                            }
                            ushort yc;
                            Key16 yarnColor = Key16.Empty;

                            // A number above 65535 does not parse as a UInt16, so the colour stays
                            // Key16.Empty.
                            if (UInt16.TryParse(nr_type[1], out yc)) yarnColor = new Key16(yc);

                            _ygHomeDefinitions.Add(new YgHomeDefinition
                            {
                                YarnType = nr_type[0],
                                YarnColor = yarnColor,
                                Track = track,
                                IsLeft = i == 0,
                            });
                        }

                    }
                }
            }
        }

        public struct YgHomeDefinition
        {
            public string YarnType { get; set; }
            public Key16 YarnColor { get; set; }
            public byte? Track { get; set; }
            public bool IsLeft { get; set; }
        }
    }
}
