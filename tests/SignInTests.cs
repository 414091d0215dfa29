/*
 * Drives a Session with text commands and searches the printed text it returns to check Facebook
 * sign-in, the paged friends' feed, posting to the wall and logout. Each test owns its Session in
 * a using block, logs in first, then alternates Do commands with ShowUntil calls that wait for a
 * phrase. The saved user is checked through ServersLog rather than on screen.
 */
using Xunit;

/// <summary>Facebook sign-in through the host page, the friends' feed, the wall post and logout.</summary>
public class SignInTests
{
    [Fact]
    public void LoginWelcomesSavesTheUserShowsTheFriendsFeedAndLogoutShowsTheLoginAgain()
    {
        using (var app = new Session())
        {
            app.Do("login");
            var shown = app.ShowUntil("Welcome Thandi! wish you enjoy this site ...");
            Assert.Contains("NotificationTitle \"Welcome\"", shown);
            Assert.Contains("logindiv display=none", shown);
            // The saved user is read from the server's log, filtered by the user id, not from the
            // shown tree.
            Assert.Contains("user saved: 100001 Thandi Mokoena", Session.ServersLog("user saved: 100001"));
            app.Do("click FriendsUpdates");
            shown = app.ShowUntil("Zakumi just danced past our office!");
            Assert.Contains("Tickets for the World Cup final are sold out", shown);
            Assert.Contains("What a GOAL by Forlan", shown);
            // These two posts must be absent from the first feed page, so the assertions pin down
            // what that page holds.
            Assert.DoesNotContain("Cooking dinner", shown);
            Assert.DoesNotContain("FIFA fan fest was loud last month", shown);
            // Previous is disabled on the first page, and Next is disabled after one Next, so the
            // feed ends on its second page.
            Assert.Contains("Button FriendsPrev \"Previous\" [disabled]", shown);
            app.Do("click FriendsNext");
            shown = app.ShowUntil("Ghana through to the next round");
            Assert.DoesNotContain("Zakumi just danced", shown);
            Assert.Contains("Button FriendsNext \"Next\" [disabled]", shown);
            app.Do("click LogoutButton");
            // Logout is confirmed by the login block showing again, with the logout button and
            // feed collapsed.
            shown = app.ShowUntil("logindiv display=block");
            Assert.Contains("Button LogoutButton \"Logout\" [collapsed]", shown);
            Assert.Contains("StackPanel FriendsFeed [collapsed]", shown);
        }
    }

    [Fact]
    public void PostToFacebookKeepsAnEmptyMessageOpenAndPostsToTheWall()
    {
        using (var app = new Session())
        {
            app.Do("login");
            app.ShowUntil("Welcome Thandi!");
            app.Do("click AboutTab");
            app.Do("click PostButton");
            // OK on an empty message must not close the dialog, so the next show still lists the
            // message box.
            app.Do("click OKButton");
            Assert.Contains("TextBox MessageBox", app.Do("show"));
            app.Do("type MessageBox Zakumi is the best World Cup mascot");
            app.Do("click OKButton");
            var shown = app.ShowUntil("Your message is successfully posted in your wall.");
            Assert.DoesNotContain("MessageBox", shown);
            // Going to News and opening the friends' feed checks that the posted text reaches the
            // feed.
            app.Do("click NewsTab");
            app.Do("click FriendsUpdates");
            Assert.Contains("Zakumi is the best World Cup mascot", app.ShowUntil("Zakumi is the best World Cup mascot"));
        }
    }
}
