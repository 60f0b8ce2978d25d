/*
 * Checks that a union's text form parses back to an equal union, both for one built on a key with
 * a knitting technology and mirroring and for one built on a GUID. It also checks that the empty
 * GUID's text, or an empty union's text, makes TryParse return false.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Xunit;

namespace Lanvemex.Tests.PatternData
{
    public class UnionKeyOrIdTests
    {
        [Fact]
        public void TheTextOfAUnionParsesBackToTheSameUnion()
        {
            // The key form carries FKey16 7, the OneXOne technology and Mirrored. The id form
            // carries a GUID, no technology and NotMirrored.
            var key = new UnionKeyOrId(new FKey16(7), Components.Data.PatternData.KnittingTechnology.OneXOne, MirrorKind.Mirrored);
            var id = new UnionKeyOrId(new Guid("0cf61e62-1a89-42e6-bf9b-6ec63281b7ee"), null, MirrorKind.NotMirrored);

            Assert.True(UnionKeyOrId.TryParse(key.ToString(), out var parsedKey));
            // Equality is checked with the == operator on the parsed and original unions.
            Assert.True(parsedKey == key);
            Assert.True(UnionKeyOrId.TryParse(id.ToString(), out var parsedId));
            Assert.True(parsedId == id);
        }

        [Fact]
        public void TheEmptyIdAndAnEmptyUnionParseToNothing()
        {
            var empty = new UnionKeyOrId();

            // Guid.Empty parses to nothing: TryParse returns false and its out value is empty.
            Assert.False(UnionKeyOrId.TryParse(Guid.Empty.ToString(), out var parsed));
            Assert.True(parsed.IsEmpty);
            // A default-constructed union's own text is refused in the same way.
            Assert.False(UnionKeyOrId.TryParse(empty.ToString(), out parsed));
        }
    }
}
