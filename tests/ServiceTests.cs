/*
 * Tests Teams & Results, the gallery and feedback through Sessions against the replacement
 * service, whose fixed clock makes the standings, next match and match list predictable. The teams
 * and feedback tests also run a Session whose config has ":8731/" replaced with ":9/", so the
 * service calls fail. Those sessions check that the pages fail without an unhandled error or
 * report the failure.
 */
using System;
using Xunit;

/// <summary>Teams &amp; Results, the gallery and feedback, through the replacement GalsaraService
/// (its "now" is 2010-06-17 12:00 UTC: six matches played).</summary>
public class ServiceTests
{
    [Fact]
    public void TeamsLoadAndShowStandingsNextMatchAndAllMatches()
    {
        using (var app = new Session())
        {
            app.Do("click TeamsTab");
            // South Africa is selected first, so this waits until the teams have loaded.
            var shown = app.ShowUntil("SelectedTeamName \"South Africa\"");
            Assert.Contains("SelectedTeamGroup \"Group: A\"", shown);
            Assert.Contains("RadioButton Team7 \"Greece\"", shown);

            // Team4 then the standing button must open Group B's table, and "close" shuts it
            // before the next window opens.
            app.Do("click Team4");
            app.Do("click GroupStandingButton");
            shown = app.Do("show");
            Assert.Contains("GroupTB \"B\"", shown);
            Assert.Contains("Team: Argentina | MP: 2 | W: 2 | D: 0 | L: 0 | GF: 5 | GA: 1 | Pts: 6", shown);
            Assert.Contains("Team: Korea Republic | MP: 2 | W: 1 | D: 0 | L: 1 | GF: 3 | GA: 4 | Pts: 3", shown);
            Assert.DoesNotContain("Team: Uruguay", shown);
            app.Do("close");

            app.Do("click NextMatchButton");
            shown = app.ShowUntil("MatchDay");
            Assert.Contains("MatchDay \"Tomorrow \"", shown);
            // The expected time is the 14:00 UTC kickoff turned to local time in short form, so
            // the check holds in any time zone.
            Assert.Contains("MatchTime \"" + new DateTime(2010, 6, 17, 14, 0, 0, DateTimeKind.Utc).ToLocalTime().ToShortTimeString() + "\"", shown);
            Assert.Contains("FirstTeamName \"Greece\"", shown);
            Assert.Contains("SecondTeamName \"Nigeria\"", shown);
            Assert.Contains("MatchVenue \"Free State Stadium, Bloemfontein\"", shown);
            app.Do("close");

            app.Do("click AllMatchesButton");
            shown = app.ShowUntil("MatchGrid");
            Assert.Contains("Goal1: 4 | TeamOne: Argentina | TeamTwo: Korea Republic | Goal2: 1", shown);
            // A match not yet played shows empty goal fields.
            Assert.Contains("Goal1:  | TeamOne: Greece | TeamTwo: Nigeria | Goal2:  |", shown);
            // Splitting on "Venu: " gives one more piece than there are rows, so 13 pieces mean 12
            // matches listed.
            Assert.Equal(12, shown.Split(new[] { "Venu: " }, StringSplitOptions.None).Length - 1);
            Assert.Contains("You can sort by clicking on any column header!", app.ShowUntil("You can sort", 8));
        }
        using (var app = new Session(config: Session.Config(":8731/", ":9/")))
        {
            app.Do("click TeamsTab");
            app.Do("click NextMatchButton");
            app.Do("click AllMatchesButton");
            // With the service unreachable, the three clicks are followed by up to three seconds
            // of showing, and the match grid must never appear.
            var shown = app.ShowUntil("[page] eval", 3) + app.Printed;
            Assert.DoesNotContain("Unhandled Error", shown);
            Assert.DoesNotContain("MatchGrid", shown);
        }
    }

    [Fact]
    public void GalleryShowsTheFirstImageAThumbnailsImageAndPagesWithinBounds()
    {
        using (var app = new Session())
        {
            app.Do("click GalleryTab");
            var shown = app.ShowUntil("ImageTitle \"Soccer City, Johannesburg\"");
            Assert.Contains("Image CurrentImg \"http://galsara-site.example/images/soccer-city.jpg\"", shown);
            // The gallery opens on its first image, so Previous is disabled.
            Assert.Contains("Button PrevImage \"Previous\" [disabled]", shown);
            app.Do("click Thumb3");
            Assert.Contains("ImageTitle \"Zakumi at the opening ceremony\"", app.Do("show"));
            // From Thumb3's image, Next reaches the last image and is disabled there. Clicking it
            // anyway is refused with a message.
            app.Do("click NextImage");
            shown = app.Do("show");
            Assert.Contains("ImageTitle \"Fans with vuvuzelas\"", shown);
            Assert.Contains("Button NextImage \"Next\" [disabled]", shown);
            Assert.Contains("NextImage is disabled", app.Do("click NextImage"));
            app.Do("click PrevImage");
            Assert.Contains("ImageTitle \"Zakumi at the opening ceremony\"", app.Do("show"));
        }
    }

    [Fact]
    public void FeedbackReachesTheServiceAndThanksOrFailsWhenTheServiceIsDown()
    {
        // A fresh Guid makes the text unique, so the servers' log can only match this run's
        // feedback.
        var text = "Loving the group tables " + Guid.NewGuid().ToString("N");
        using (var app = new Session())
        {
            app.Do("click FeedbackButton");
            app.Do("type FeedbackText " + text);
            app.Do("click OKButton");
            var shown = app.ShowUntil("Thank you for your feedback.");
            Assert.Contains("NotificationTitle \"Success!\"", shown);
            // The feedback box must be gone once the thanks show.
            Assert.DoesNotContain("FeedbackText", shown);
            Assert.Contains("from a visitor: " + text, Session.ServersLog(text));
        }
        using (var app = new Session(config: Session.Config(":8731/", ":9/")))
        {
            app.Do("click FeedbackButton");
            app.Do("type FeedbackText " + text);
            app.Do("click OKButton");
            // With the service unreachable, the same steps must end in the Fail notification.
            var shown = app.ShowUntil("cannot be saved");
            Assert.Contains("NotificationMessage \"The feedback cannot be saved this time. Please try again later.\"", shown);
            Assert.Contains("NotificationTitle \"Fail!\"", shown);
        }
    }
}
