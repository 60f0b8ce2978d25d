using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Xunit;

namespace Lanvemex.Tests.Business
{
    public class SearchQueryTests
    {
        // The queries the search builder writes are read back by the search parser (the rows a
        // state holds need Key16, which Mono can't load, so the parse runs over no rows: a query
        // read gives one marking a row, one that can't be read none).
        [Fact]
        public void ABuiltQueryIsReadBackByTheParser()
        {
            var builder = DependencyInjectionFactory.GetInstance<ISearchQueryBuilder>();
            var parser = DependencyInjectionFactory.GetInstance<ISearchQueryParser>();
            parser.SourceRows = new IRowData[0];

            Assert.Equal("Search:((Row(0)) Or (Row(1)) Or (Row(2)))", builder.SearchRows(0, 2));
            Assert.NotNull(parser.SearchNd(builder.SearchRows(0, 2)));
            Assert.NotNull(parser.SearchNd(builder.SearchRectangle(0, 0, 3, 2)));
            Assert.NotNull(parser.SearchNd(builder.SearchNeedleAction(NeedleActionId.FrontStitch, NeedleActionId.Not)));
            Assert.NotNull(parser.SearchNd(builder.SearchSelectionFromPosition(true, false)));
            Assert.NotNull(parser.SearchNd(builder.SearchJacquards(new HashSet<FKey16> { new FKey16(3), new FKey16(4) }, 1, 2)));
            Assert.NotNull(parser.SearchNd2(builder.SearchPoint(3, 0).Substring(7)));
            Assert.Null(parser.SearchNd2("Row(1"));
        }
    }
}
