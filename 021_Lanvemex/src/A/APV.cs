/*
 * Caches search results as arrays of bit rows, one set for needle data and one general, each
 * paired with a nullable count. Clear hands this instance to four external static calls, passing
 * null for the two arrays and empty nullable ints for the two counts.
 */
using System.Collections;
namespace A
{
  internal sealed class APV
  {
    public APV()
    {
    }

    private BitArray[] searchResultNeedleData;
    private BitArray[] searchResult;
    private int? searchResultCountForNeedleData;
    private int? searchResultCount;

    public BitArray[] SearchResultNeedleData
    {
      get { return searchResultNeedleData; }
      set { searchResultNeedleData = value; }
    }

    public BitArray[] SearchResult
    {
      get { return searchResult; }
      set { searchResult = value; }
    }

    public int? SearchResultCountForNeedleData
    {
      get { return searchResultCountForNeedleData; }
      set { searchResultCountForNeedleData = value; }
    }

    public int? SearchResultCount
    {
      get { return searchResultCount; }
      set { searchResultCount = value; }
    }

    public void Clear()
    {
      MQN.WH(this, null);
      IMN.WH(this, null);
      LLN.WH(this, default(int?));
      PLN.WH(this, default(int?));
    }
  }
}
