/*
 * Checks the start screen, tab navigation, timed notices, the About and disclaimer pages, error
 * reporting to the host page and thumbnail effects by sending text commands to a Session and
 * searching the tree it prints. Each test owns its Session in a using block, and one test reuses a
 * settings store path across two sessions to check what is kept between them. Tree checks strip
 * carriage returns so that expected newlines and indentation, which encode nesting, match on
 * either line ending.
 */
using System;
using System.IO;
using Xunit;

/// <summary>The start, tabs, notices, About, the disclaimer, errors and the stand-in's effects.</summary>
public class StartTests
{
    [Fact]
    public void StartShowsTheTabsAndTheFramesFirstPage()
    {
        using (var app = new Session())
        {
            var shown = app.ShowUntil("NewsTab \"News\" [checked]");
            Assert.Contains("RadioButton TeamsTab \"Teams & Results\"", shown);
            Assert.Contains("RadioButton AboutTab \"About\"", shown);
            // The child is matched with its indentation, so News must sit directly inside
            // MainFrame.
            Assert.Contains("Frame MainFrame\n      News\n", shown.Replace("\r", ""));
            Assert.Contains("RadioButton NavFacebook \"Facebook\" [checked]", shown);
        }
    }

    [Fact]
    public void FirstVisitNoticeShowsOncePerStoreAndItsLinkOpensAbout()
    {
        // A new directory named by a Guid in N format (32 hex digits, no hyphens) gives an empty
        // store, so the first session counts as a first visit.
        var store = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "settings");
        using (var app = new Session(store))
        {
            Assert.Contains("TextBlock NotificationMessage \"First time here? Check out the\"", app.ShowUntil("First time here?"));
            app.Do("click InternalLinkButton");
            var shown = app.Do("show");
            Assert.Contains("RadioButton AboutTab \"About\" [checked]", shown);
            Assert.Contains("Frame MainFrame\n      About\n", shown.Replace("\r", ""));
        }
        // A second session on the same store must not show the notice; the wait gives it time to
        // appear, and Printed is added so output already printed is searched too.
        using (var app = new Session(store))
        {
            app.Do("wait 6");
            Assert.DoesNotContain("First time here?", app.Printed + app.Do("show"));
        }
    }

    [Fact]
    public void TabsOpenTheirPagesAndAFailedNavigationShowsOops()
    {
        using (var app = new Session())
        {
            app.Do("click TeamsTab");
            var shown = app.Do("show");
            Assert.Contains("TeamNResults", shown);
            // The newline right after the name proves that News carries no [checked] marker once
            // Teams is chosen.
            Assert.Contains("RadioButton NewsTab \"News\"\n", shown.Replace("\r", ""));
            app.Do("click GalleryTab");
            Assert.Contains("PhotoGallery Photos", app.Do("show"));
            // Navigating to an unknown page must raise the error notice while the gallery stays in
            // the frame.
            app.Do("go Nowhere");
            Assert.Contains("Oops! They scored a goal against us!", app.ShowUntil("Oops!"));
            Assert.Contains("PhotoGallery Photos", app.Do("show"));
        }
    }

    [Fact]
    public void NoticeOpensHidesAfterItsTimeAndTogglesOnItsButton()
    {
        using (var app = new Session())
        {
            app.Do("click AboutTab");
            app.Do("click PostButton");
            // The open notice hides the login block; it is still up after waiting 3, and the next
            // ShowUntil expects it to collapse and the login block to return.
            var shown = app.ShowUntil("logindiv display=none", 2);
            Assert.Contains("NotificationMessage \"Uh-Oh! You need to connect with facebook to use this feature.\"", shown);
            Assert.Contains("logindiv display=none", shown);
            app.Do("wait 3");
            Assert.Contains("Uh-Oh!", app.Do("show"));
            shown = app.ShowUntil("ContentGrid [collapsed]", 4);
            Assert.Contains("ContentGrid [collapsed]", shown);
            Assert.Contains("logindiv display=block", shown);
            // ExpandBtn toggles the notice: the first click brings the message back and the second
            // collapses it again.
            app.Do("click ExpandBtn");
            Assert.Contains("Uh-Oh!", app.ShowUntil("Uh-Oh!", 2));
            app.Do("click ExpandBtn");
            Assert.Contains("ContentGrid [collapsed]", app.Do("show"));
        }
    }

    [Fact]
    public void AboutTabsSwitchItsStatesAndTheFaqButtonOpensTheFaq()
    {
        using (var app = new Session())
        {
            app.Do("click AboutTab");
            var shown = app.Do("show");
            // General is the default About state, with the FAQ panel collapsed until the FAQ
            // button switches the radio buttons.
            Assert.Contains("RBGeneral \"General\" [checked]", shown);
            Assert.Contains("StackPanel FaqPanel [collapsed]", shown);
            app.Do("click FaqButton");
            shown = app.Do("show");
            Assert.Contains("RBFaq \"FAQ\" [checked]", shown);
            Assert.Contains("StackPanel GeneralPanel [collapsed]", shown);
            Assert.Contains("Send us your feedback.", shown);
            app.Do("click RBGeneral");
            Assert.Contains("StackPanel FaqPanel [collapsed]", app.Do("show"));
        }
    }

    [Fact]
    public void DisclaimerOpensAndItsLinkOpensFeedbackWhichCancelCloses()
    {
        using (var app = new Session())
        {
            app.Do("click DisclaimerLink");
            Assert.Contains("is not affiliated with FIFA", app.Do("show"));
            // Feedback opened from the disclaimer is closed by Cancel, and the disclaimer stays
            // open behind it.
            app.Do("click DisclaimerFeedback");
            Assert.Contains("TextBox FeedbackText", app.Do("show"));
            app.Do("click CancelButton");
            var shown = app.Do("show");
            Assert.DoesNotContain("FeedbackText", shown);
            Assert.Contains("is not affiliated with FIFA", shown);
        }
    }

    [Fact]
    public void UnhandledErrorIsReportedToTheHostPage()
    {
        using (var app = new Session())
        {
            app.Do("click AboutTab");
            app.Do("click PostButton");
            // With the connect notice open, its link leads to an unhandled error that must reach
            // the page as an eval of a thrown Error; Printed is added in case that line came out
            // before ShowUntil returned.
            app.ShowUntil("Uh-Oh!", 2);
            app.Do("click InternalLinkButton");
            Assert.Contains("[page] eval: throw new Error(\"Unhandled Error in Silverlight Application Object reference not set", app.ShowUntil("[page] eval", 2) + app.Printed);
        }
    }

    [Fact]
    public void ThumbnailsColourOnEnterAndGreyOnLeaveAndThePreloaderRuns()
    {
        using (var app = new Session())
        {
            // The preloader is already running at start, before any tab is chosen.
            Assert.Contains("GalsaraPreloaer Preloaer [CircularPreloader running]", app.Do("show"));
            app.Do("click GalleryTab");
            app.Do("enter Thumb1");
            var shown = app.Do("show").Replace("\r", "");
            // Entering a thumbnail removes MonochromeEffect from its own LayoutRoot only, while
            // its neighbour keeps it, and leaving restores it; indentation ties each LayoutRoot to
            // its Thumbnail.
            Assert.Contains("Thumbnail Thumb1\n                  Grid LayoutRoot\n", shown);
            Assert.Contains("Thumbnail Thumb2\n                  Grid LayoutRoot [MonochromeEffect]\n", shown);
            app.Do("leave Thumb1");
            Assert.Contains("Thumbnail Thumb1\n                  Grid LayoutRoot [MonochromeEffect]\n", app.Do("show").Replace("\r", ""));
        }
    }
}
