/*
 * Drives the News page's Facebook search, Twitter search and feed through a Session. Each test
 * issues click and type actions, then polls the rendered controls with ShowUntil until an expected
 * text appears and asserts on that last show. Sessions built with ErrorPageConfig send every
 * request to a local proxy that answers with an error page, to check how the page handles failure.
 */
using Xunit;

/// <summary>The News page's searches and feed, through the replacement web hosts.</summary>
public class NewsTests
{
    [Fact]
    public void FacebookSearchPagesByFourFollowsPagingNextAndSearchesATypedKeyword()
    {
        using (var app = new Session())
        {
            // The page opens on the Facebook search, so this waits for its first result. ShowUntil
            // gives back the last show even on timeout, so a missing post fails the asserts below
            // rather than throwing.
            var shown = app.ShowUntil("Fifa fan fest opens in Durban");
            Assert.Contains("Fifa referees get new kit", shown);
            Assert.DoesNotContain("Our Fifa stickers album is full", shown);
            Assert.Contains("HyperlinkButton \"Naledi Khumalo\" -> http://www.facebook.com/profile.php?id=301", shown);
            Assert.Contains("HyperlinkButton \"View post\" -> http://www.facebook.com/profile.php?id=301&v=wall", shown);
            app.Do("click FBNext");
            Assert.Contains("Fifa anthem played at the school", app.ShowUntil("Fifa anthem"));
            app.Do("click FBNext");
            shown = app.ShowUntil("Fifa president visits Soweto");
            Assert.Contains("Fifa volunteers needed in Pretoria", shown);
            Assert.DoesNotContain("Fifa anthem", shown);
            // Three Previous clicks after two Next clicks: the third must keep the search on its
            // first page, not step before it.
            app.Do("click FBPrev");
            app.Do("click FBPrev");
            app.Do("click FBPrev");
            Assert.Contains("Fifa fan fest opens in Durban", app.ShowUntil("Fifa fan fest"));
            app.Do("type FBKeyword museum");
            app.Do("click FBSearchButton");
            shown = app.ShowUntil("Off to the Fifa museum in Zurich");
            Assert.DoesNotContain("Fifa fan fest", shown);
        }
    }

    [Fact]
    public void TwitterSearchFetchesTheNextSearchPageWhenAPageRunsShort()
    {
        using (var app = new Session())
        {
            app.Do("click NavTwitter");
            var shown = app.ShowUntil("Zakumi on the morning show (1)");
            Assert.Contains("HyperlinkButton \"lerato_k\" -> http://twitter.com/lerato_k", shown);
            Assert.Contains("HyperlinkButton \"View tweet\" -> http://twitter.com/lerato_k/status/1000", shown);
            // The click's own output and one show right after it are searched together, with no
            // polling, for the fifth tweet.
            Assert.Contains("Zakumi at the school visit (5)", app.Do("click TwittNext") + app.Do("show"));
            // Four more clicks make five Next clicks in all. Tweets 21 and 22 must then appear,
            // which needs a further search page fetched when a page runs short.
            for (int i = 0; i < 4; i++) app.Do("click TwittNext");
            shown = app.ShowUntil("Zakumi on a scarf (21)");
            Assert.Contains("Zakumi in a vuvuzela chorus (22)", shown);
            app.Do("type TwittKeyword vuvuzela");
            app.Do("click TwittSearchButton");
            Assert.Contains("Vuvuzelas all night long", app.ShowUntil("Vuvuzelas all night long"));
        }
        // Here every request gets an HTML page under 200 OK. After up to three seconds of showing,
        // neither the shows nor anything printed may carry an unhandled error.
        using (var app = new Session(config: Session.ErrorPageConfig("200 OK")))
        {
            app.Do("click NavTwitter");
            Assert.DoesNotContain("Unhandled Error", app.ShowUntil("[page] eval", 3) + app.Printed);
        }
    }

    [Fact]
    public void FeedShowsPagesOfFourWithNextAndPreviousEnabledByBounds()
    {
        using (var app = new Session())
        {
            app.Do("click NavFeed");
            var shown = app.ShowUntil("Greece come from behind");
            Assert.Contains("Image \"http://www.fifa.com/images/3.png\"", shown);
            Assert.Contains("HyperlinkButton \"Greece come from behind\" -> http://www.fifa.com/worldcup/news/4.html", shown);
            Assert.Contains("TextBlock \"South Africa and Mexico share the points at Soccer City.\"", shown);
            // On the first page Previous is disabled, and an item of the second page is absent.
            Assert.Contains("Button FeedPrev \"Previous\" [disabled]", shown);
            Assert.DoesNotContain("Zakumi visits the fan fest", shown);
            app.Do("click FeedNext");
            shown = app.ShowUntil("Vuvuzela sales soar");
            Assert.Contains("Zakumi visits the fan fest", shown);
            Assert.DoesNotContain("Greece come from behind", shown);
            // Next is disabled here, so this second page is the last, and Previous is enabled.
            Assert.Contains("Button FeedNext \"Next\" [disabled]", shown);
            Assert.DoesNotContain("FeedPrev \"Previous\" [disabled]", shown);
            // Leaving the feed and coming back must return it to its first page.
            app.Do("click NavFacebook");
            app.Do("click NavFeed");
            shown = app.ShowUntil("Greece come from behind");
            Assert.Contains("Button FeedPrev \"Previous\" [disabled]", shown);
        }
        // Whether the proxy answers 503 or an HTML page under 200, the preloader must end
        // collapsed, not stay in view.
        foreach (var status in new[] { "503 Service Unavailable", "200 OK" })
            using (var app = new Session(config: Session.ErrorPageConfig(status)))
            {
                app.Do("click NavFeed");
                Assert.Contains("Preloaer [CircularPreloader running] [collapsed]", app.ShowUntil("Preloaer [CircularPreloader running] [collapsed]"));
            }
    }
}
