/*
 * Tests GenericSearch<T> on its own. Reply writes a JSON reply to a temporary file and has the
 * search fetch that file's URI, then waits for SearchCompleted or OnError. The tests check replies
 * missing their list, large user ids, and an address that cannot be used.
 */
using System;
using System.IO;
using System.Threading;
using GarvaRio.Code;
using Xunit;

/// <summary>The search client that the News searches share: the replies it reads and the requests
/// it cannot make.</summary>
public class SearchTests
{
    private static T Reply<T>(string json) where T : new()
    {
        var file = Path.GetTempFileName();
        File.WriteAllText(file, json);
        var done = new ManualResetEventSlim();
        var results = default(T);
        var search = new GenericSearch<T>("{0}");
        search.SearchCompleted += (s, e) => { results = e.Results; done.Set(); };
        // OnError also releases the wait, so a failed read returns default(T) instead of waiting
        // out the ten seconds.
        search.OnError += (s, e) => done.Set();
        search.SearchDirect(new Uri(file).AbsoluteUri);
        Assert.True(done.Wait(10000));
        return results;
    }

    [Fact]
    public void RepliesWithoutTheirListOrWithLongUserIdsAreRead()
    {
        Assert.Empty(Reply<TwitterSearchData>("{}").Results);
        Assert.Empty(Reply<FacebookSearchData>("{\"error\":{\"message\":\"Too many calls\"}}").Data);
        // 3000000000 is above int.MaxValue (2147483647), so both ids must be read as long values.
        var tweet = Reply<TwitterSearchData>("{\"results\":[{\"text\":\"Zakumi\",\"from_user_id\":3000000000,\"to_user_id\":3000000001}]}").Results[0];
        Assert.Equal(3000000000L, tweet.FromUserId);
        Assert.Equal(3000000001L, tweet.ToUserId);
    }

    [Fact]
    public void ASearchThatCannotStartFailsWithOnError()
    {
        var failed = false;
        var search = new GenericSearch<TwitterSearchData>("{0}");
        search.OnError += (s, e) => failed = true;
        // The check follows the call with no wait, so OnError must be raised before SearchDirect
        // returns.
        search.SearchDirect("no address");
        Assert.True(failed);
    }
}
