/*
 * Evaluates a small search language over the source rows and returns one BitArray for each row,
 * marking the needles that match. The command is first split into tokens. A recursive-descent
 * parser (ParseOr, then ParseAnd, then ParseTerm) then reads them, sharing the token list and read
 * position held in fields. Every term builds fresh arrays shaped by Empty, and And or Or folds the
 * right side into the left row by row, in place. SourceRows must be set before a search. A parse
 * error or a token left over makes the whole result null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Runs the search commands of the query builder (<see cref="SearchQueryBuilder"/>) over the
    /// source rows: each term marks the needles it finds, "And" keeps the needles both sides
    /// mark, "Or" those either side marks ("And" binds first). One BitArray a source row, as long
    /// as the row's selection; a command that can't be read gives null.
    /// </summary>
    internal sealed class SearchQueryParser : ISearchQueryParser
    {
        /// <summary>
        /// Parse state of the current call, reset by SearchNd2 and moved only through Peek, Next
        /// and Expect; position is the index of the next unread token.
        /// </summary>
        private List<string> tokens;
        private int position;

        /// <summary>
        /// While this is null every search returns null; each row's Selection data fixes how many
        /// needles that row's BitArray holds.
        /// </summary>
        public IRowData[] SourceRows { get; set; }

        /// <summary>A whole command, its prefix included.</summary>
        public BitArray[] SearchNd(string searchCommand)
        {
            // The prefix is cut only when the command begins with it exactly, by ordinal
            // comparison. A command without it is parsed as it stands, and null is passed on to
            // SearchNd2, which returns null.
            if (searchCommand != null && searchCommand.StartsWith(SearchQueryBuilder.CommandPrefix, StringComparison.Ordinal))
            {
                searchCommand = searchCommand.Substring(SearchQueryBuilder.CommandPrefix.Length);
            }
            return SearchNd2(searchCommand);
        }

        /// <summary>The command after its prefix.</summary>
        public BitArray[] SearchNd2(string searchCommand)
        {
            if (SourceRows == null || searchCommand == null)
            {
                return null;
            }
            // Tokens and position are reset on every call, so an earlier failed parse leaves
            // nothing behind; one instance holds one parse at a time.
            tokens = Tokenize(searchCommand);
            position = 0;
            try
            {
                BitArray[] result = ParseOr();
                // A parse that stops before the last token counts as unreadable. For "Row(1)
                // Row(2)", ParseOr returns after the first term at position 4 of 8 tokens, because
                // "Row" is neither And nor Or, so the result is null.
                return position == tokens.Count ? result : null;
            }
            catch (FormatException)
            {
                // Takes the parser's own errors and int.Parse or ushort.Parse on text that is no
                // number. A number out of range raises OverflowException instead, which neither
                // handler takes, so it reaches the caller.
                return null;
            }
            catch (ArgumentException)
            {
                // Enum.Parse throws this for a name that NeedleActionId doesn't have.
                return null;
            }
        }

        /// <summary>
        /// Whitespace only separates tokens, each parenthesis is a token of its own, and any other
        /// run of characters is one word. For example, "Point(3)(5) And Color(2)" gives Point ( 3 )
        /// ( 5 ) And Color ( 2 ).
        /// </summary>
        private static List<string> Tokenize(string command)
        {
            List<string> list = new List<string>();
            int i = 0;
            while (i < command.Length)
            {
                char c = command[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '(' || c == ')')
                {
                    list.Add(c.ToString());
                    i++;
                }
                else
                {
                    int start = i;
                    while (i < command.Length && !char.IsWhiteSpace(command[i]) && command[i] != '(' && command[i] != ')')
                    {
                        i++;
                    }
                    list.Add(command.Substring(start, i - start));
                }
            }
            return list;
        }

        private string Peek()
        {
            // Null past the end, so the loops that compare with "And", "Or" or "(" simply stop
            // there.
            return position < tokens.Count ? tokens[position] : null;
        }

        private string Next()
        {
            // Running out where a token is required ends the parse; an empty or blank command, or
            // a bare "(", fails here because ParseTerm always asks for a first token.
            if (position >= tokens.Count)
            {
                throw new FormatException("The search command ends early.");
            }
            return tokens[position++];
        }

        private void Expect(string token)
        {
            if (Next() != token)
            {
                throw new FormatException("'" + token + "' expected in the search command.");
            }
        }

        /// <summary>
        /// Or binds loosest, so "A Or B And C" gives A | (B &amp; C). Updating the left arrays in
        /// place is sound because every term returns arrays of its own, all with the same per-row
        /// lengths, which BitArray.Or requires.
        /// </summary>
        private BitArray[] ParseOr()
        {
            BitArray[] result = ParseAnd();
            while (Peek() == "Or")
            {
                Next();
                BitArray[] right = ParseAnd();
                for (int row = 0; row < result.Length; row++)
                {
                    result[row].Or(right[row]);
                }
            }
            return result;
        }

        /// <summary>
        /// And is parsed one level deeper than Or and so is applied first; each right-hand term is
        /// intersected into the left one row by row.
        /// </summary>
        private BitArray[] ParseAnd()
        {
            BitArray[] result = ParseTerm();
            while (Peek() == "And")
            {
                Next();
                BitArray[] right = ParseTerm();
                for (int row = 0; row < result.Length; row++)
                {
                    result[row].And(right[row]);
                }
            }
            return result;
        }

        /// <summary>
        /// A term is either a parenthesised group or a name followed by arguments, each written as
        /// its own "(token)".
        /// </summary>
        private BitArray[] ParseTerm()
        {
            string name = Next();
            if (name == "(")
            {
                BitArray[] inner = ParseOr();
                Expect(")");
                return inner;
            }
            List<string> args = new List<string>();
            // Only "(", one plain token and ")" make an argument; anything else ends the list and
            // is left for the caller. So "Row((1))" gets no arguments and fails on the count
            // check, while the position + 2 test keeps the lookahead inside the list.
            while (Peek() == "(" && position + 2 < tokens.Count && tokens[position + 1] != "(" && tokens[position + 2] == ")")
            {
                Next();
                args.Add(Next());
                Next();
            }
            switch (name)
            {
                case "Row":
                    return Mark((row, needle) => row == Int(args, 0), args, 1);
                case "Point":
                    // Point takes the needle first and the row second.
                    return Mark((row, needle) => needle == Int(args, 0) && row == Int(args, 1), args, 2);
                case "Rectangle":
                    // Inclusive, with the corners in either order: Rectangle(5)(2)(3)(4) marks
                    // needles 3 to 5 of rows 2 to 4.
                    return Mark((row, needle) => needle >= Math.Min(Int(args, 0), Int(args, 2)) && needle <= Math.Max(Int(args, 0), Int(args, 2))
                        && row >= Math.Min(Int(args, 1), Int(args, 3)) && row <= Math.Max(Int(args, 1), Int(args, 3)), args, 4);
                case "Color":
                    // Color and Jacquard take exactly one argument, read as ushort.
                    return MarkColor(ushort.Parse(One(args)));
                case "NeedleAction":
                    return MarkNeedleAction(args);
                case "Jacquard":
                    return MarkJacquard(ushort.Parse(One(args)));
                case "Selection":
                    return MarkSelection(args);
                default:
                    // Any other name stops the parse, including a stray "And", "Or" or ")" where a
                    // term should start.
                    throw new FormatException("Unknown search term '" + name + "'.");
            }
        }

        private static string One(List<string> args)
        {
            if (args.Count != 1)
            {
                throw new FormatException("One argument expected.");
            }
            return args[0];
        }

        /// <summary>
        /// Parses on every call; inside Mark's loops it runs once for each needle, after Mark has
        /// checked that every argument parses.
        /// </summary>
        private static int Int(List<string> args, int index)
        {
            return int.Parse(args[index]);
        }

        private BitArray[] Empty()
        {
            // All-false arrays, one for each source row and as long as that row's Selection data.
            // Every term starts from these, which keeps all results the same shape so And and Or
            // can combine them.
            return SourceRows.Select(row => new BitArray(row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).Length)).ToArray();
        }

        private BitArray[] Mark(Func<int, int, bool> hit, List<string> args, int argCount)
        {
            if (args.Count != argCount)
            {
                throw new FormatException(argCount + " arguments expected.");
            }
            // Parses every argument up front. With no rows or no needles the hit test never runs,
            // so without this step "Row(x)" would pass unread.
            args.ForEach(arg => int.Parse(arg));
            BitArray[] result = Empty();
            for (int row = 0; row < result.Length; row++)
            {
                for (int needle = 0; needle < result[row].Length; needle++)
                {
                    // hit receives the row index and then the needle index.
                    result[row][needle] = hit(row, needle);
                }
            }
            return result;
        }

        /// <summary>Needles whose front or rear colour is the key.</summary>
        private BitArray[] MarkColor(ushort key)
        {
            BitArray[] result = Empty();
            for (int row = 0; row < result.Length; row++)
            {
                INeedleDataColorIndex front = SourceRows[row].GetOrDefault<INeedleDataColorIndex>(NeedleDataKind.ColorIndexesFront);
                INeedleDataColorIndex rear = SourceRows[row].GetOrDefault<INeedleDataColorIndex>(NeedleDataKind.ColorIndexesRear);
                for (int needle = 0; needle < result[row].Length; needle++)
                {
                    // A needle past the end of one bed's colour data counts as no match on that
                    // bed; a match on either bed is enough.
                    result[row][needle] = (needle < front.Length && front.GetAtIndex(needle).Key == key)
                        || (needle < rear.Length && rear.GetAtIndex(needle).Key == key);
                }
            }
            return result;
        }

        /// <summary>Needles with the front action on the front bed and the rear action on the rear.</summary>
        private BitArray[] MarkNeedleAction(List<string> args)
        {
            if (args.Count != 2)
            {
                throw new FormatException("2 arguments expected.");
            }
            // Enum.Parse here is case-sensitive and also accepts a number in place of a name.
            NeedleActionId frontAction = (NeedleActionId)Enum.Parse(typeof(NeedleActionId), args[0]);
            NeedleActionId rearAction = (NeedleActionId)Enum.Parse(typeof(NeedleActionId), args[1]);
            BitArray[] result = Empty();
            for (int row = 0; row < result.Length; row++)
            {
                INeedleDataNeedleAction front = SourceRows[row].GetOrDefault<INeedleDataNeedleAction>(NeedleDataKind.NeedleActionsFront);
                INeedleDataNeedleAction rear = SourceRows[row].GetOrDefault<INeedleDataNeedleAction>(NeedleDataKind.NeedleActionsRear);
                for (int needle = 0; needle < result[row].Length; needle++)
                {
                    // Both beds must match; a needle past the end of either action list is never
                    // marked.
                    result[row][needle] = needle < front.Length && needle < rear.Length
                        && front.GetAtIndex(needle) == frontAction && rear.GetAtIndex(needle) == rearAction;
                }
            }
            return result;
        }

        /// <summary>Needles whose jacquard key is the key.</summary>
        private BitArray[] MarkJacquard(ushort key)
        {
            BitArray[] result = Empty();
            for (int row = 0; row < result.Length; row++)
            {
                INeedleDataJacquardKey keys = SourceRows[row].GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey);
                for (int needle = 0; needle < result[row].Length; needle++)
                {
                    // Needles past the end of the jacquard data stay unmarked.
                    result[row][needle] = needle < keys.Length && keys.GetAtIndex(needle).Key == key;
                }
            }
            return result;
        }

        /// <summary>
        /// Selection(first column)(first row)(And|Or)(racking 1|0): the user's selected needles from
        /// the position on; in racking mode a row's last selected column is left out; with And a
        /// column counts only where every row holding a selection selects it.
        /// </summary>
        private BitArray[] MarkSelection(List<string> args)
        {
            // The third argument must be exactly the word And or Or.
            if (args.Count != 4 || (args[2] != "And" && args[2] != "Or"))
            {
                throw new FormatException("Selection(column)(row)(And|Or)(racking) expected.");
            }
            int firstColumn = Int(args, 0);
            int firstRow = Int(args, 1);
            // Any non-zero number switches racking on.
            bool racking = Int(args, 3) != 0;
            BitArray[] result = Empty();
            // Rows before firstRow and columns before firstColumn stay false; a negative position
            // counts from 0.
            for (int row = Math.Max(firstRow, 0); row < result.Length; row++)
            {
                INeedleDataSelection selection = SourceRows[row].GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);
                int last = -1;
                for (int needle = Math.Max(firstColumn, 0); needle < result[row].Length; needle++)
                {
                    // The value is tested as a flag, so other flags beside SelectionKind.Selection
                    // don't matter. No length guard is needed, because Empty sized this row from
                    // the same selection.
                    if ((selection.GetAtIndex(needle) & SelectionKind.Selection) != 0)
                    {
                        result[row][needle] = true;
                        last = needle;
                    }
                }
                // Racking drops each row's last selected needle. A row selecting 2, 3 and 4 keeps
                // 2 and 3, and a row with a single selected needle ends up empty.
                if (racking && last >= 0)
                {
                    result[row][last] = false;
                }
            }
            if (args[2] == "And")
            {
                // common starts as a copy of the first row that holds any bit, so the And doesn't
                // change that row. Every later row with a bit is cut or padded to common's length
                // before the intersection, and rows with nothing selected take no part.
                BitArray common = null;
                foreach (BitArray row in result.Where(row => row.Cast<bool>().Any(bit => bit)))
                {
                    common = common == null ? new BitArray(row) : common.And(Fit(row, common.Length));
                }
                // Each row that has a bit keeps only the common columns, while empty rows stay
                // empty. For example, rows {1,2,3} and {2,3,4} both become {2,3}. When nothing is
                // selected at all, common stays null and nothing changes.
                for (int row = 0; common != null && row < result.Length; row++)
                {
                    if (result[row].Cast<bool>().Any(bit => bit))
                    {
                        result[row].And(Fit(common, result[row].Length));
                    }
                }
            }
            return result;
        }

        private static BitArray Fit(BitArray bits, int length)
        {
            // The copy leaves the source untouched; setting Length truncates it or pads it with
            // false bits.
            BitArray fitted = new BitArray(bits);
            fitted.Length = length;
            return fitted;
        }
    }
}
