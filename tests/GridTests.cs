/*
 * Each test but the last sends a GET with grid query keys and compares the returned ProductID list
 * and total. The last fetches the page without the Ajax header and checks the rendered HTML.
 */
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using Xunit;

// Sends the grid's requests to the site that start.sh serves.
public class GridTests
{
    const string Site = "http://127.0.0.1:8080/";
    static readonly HttpClient Client = new HttpClient();

    static (string Ids, int Total) Get(string query)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, Site + "?" + query);
        // This header makes IsAjaxRequest true, so the filter swaps the view for JSON; without it
        // the HTML page comes back and parsing fails.
        request.Headers.Add("X-Requested-With", "XMLHttpRequest");
        JsonElement result = JsonDocument.Parse(Client.Send(request).EnsureSuccessStatusCode().Content.ReadAsStream()).RootElement;
        // ProductIDs are joined with commas, so a whole ordered result compares as one string,
        // such as "21,22,23".
        return (string.Join(",", result.GetProperty("Records").EnumerateArray().Select(r => r.GetProperty("ProductID"))),
            result.GetProperty("TotalRecordsCount").GetInt32());
    }

    [Fact]
    public void PagingReturnsTheRowsOfThePage()
    {
        // Pages are zero-based: page 2 with pageSize 10 skips 20 rows and gives IDs 21 to 30. The
        // total of 30 is counted before paging.
        Assert.Equal(("21,22,23,24,25,26,27,28,29,30", 30), Get("page=2&pageSize=10"));
        // Without pageSize the page key is ignored, so all 30 rows come back.
        Assert.Equal(30, Get("page=2").Ids.Split(',').Length);
    }

    [Fact]
    public void SortingComparesNamesAsText() => Assert.Equal("8,7,6", Get("sort(ProductName)=desc&pageSize=3").Ids);

    [Fact]
    public void FilteringKeepsTheMatchingRows() => Assert.Equal(("23,24,25,26,27", 5), Get("filter(StartDate)=equals(2016/12/15)"));

    [Fact]
    public void TotalCountsTheFilteredRowsBeforePaging() => Assert.Equal(("12,13", 4), Get("filter(ProductName)=contains(13)&page=0&pageSize=2"));

    [Fact]
    public void TiesKeepInsertionOrderUnlessALaterKeyBreaksThem()
    {
        Assert.StartsWith("1,9,10,11,12,13,14,15,", Get("sort(ProductName)=asc").Ids);
        // The second key only reorders rows the first leaves tied, so 12 to 15 reverse while 1, 9,
        // 10 and 11 keep their places.
        Assert.StartsWith("1,9,10,11,15,14,13,12,", Get("sort(ProductName)=asc&sort(ProductID)=desc").Ids);
    }

    [Fact]
    public void ProductIdFiltersAsANumberAndAllFiltersMustHold()
    {
        // "07" is converted to ProductID's type before comparing, so it matches 7. Each filter
        // adds another Where, so every filter must hold.
        Assert.Equal("7", Get("filter(ProductID)=equals(07)").Ids);
        Assert.Equal("14", Get("filter(ProductName)=contains(13)&filter(ProductID)=equals(14)").Ids);
    }

    [Fact]
    public void PlainGetRendersThePageWithTheGrid()
    {
        string page = Client.GetStringAsync(Site).Result;
        Assert.Contains("<script src=\"/stubs/igGrid.js\">", page);
        // The grid's data source is this same URL, which answers with JSON when called through
        // Ajax.
        Assert.Contains("dataSource: \"/\"", page);
    }
}
