/*
 * Drives the log-on and change-password pages over HTTP as the admin user and checks the pages and
 * final URLs the site answers with. Tests that change the admin password put it back, since the
 * other tests log on with the default one.
 */
namespace StoreMVC.Tests;

public class AccountTests
{
    readonly Site site = new();

    static (string, string)[] Change(string old, string @new, string confirm) =>
        [("OldPassword", old), ("NewPassword", @new), ("ConfirmPassword", confirm)];

    [Fact]
    public async Task LogOnGoesBackToThePageThatAskedForIt()
    {
        // The return URL arrives encoded as %2f, and the URL reached after the redirect shows it
        // was followed.
        var (url, _) = await site.Post("Account/LogOn?ReturnUrl=%2fProduct", ("userName", "admin"), ("password", "storeadmin"));

        Assert.Equal("/Product", url.AbsolutePath);
    }

    [Fact]
    public async Task AWrongPasswordIsRefused()
    {
        var (_, page) = await site.LogOn("wrong password");

        Assert.Contains("The user name or password provided is incorrect.", page);
        Assert.Contains("<h2>Log on</h2>", await site.Get("Product"));
    }

    [Fact]
    public async Task AChangedPasswordLogsOnAndTheOldOneNoLonger()
    {
        await site.LogOn();
        try
        {
            var (_, page) = await site.Post("Account/ChangePassword", Change("storeadmin", "changed1", "changed1"));

            Assert.Contains("Your password has been changed.", page);
            // A new Site has its own cookie container, so it logs on afresh, and success lands on
            // "/".
            Assert.Equal("/", (await new Site().LogOn("changed1")).Url.AbsolutePath);
            Assert.Contains("incorrect", (await new Site().LogOn()).Page);
        }
        finally
        {
            // Restores the default password even when an assertion failed, so later tests can
            // still log on.
            await site.Post("Account/ChangePassword", Change("changed1", "storeadmin", "storeadmin"));
        }
    }

    [Theory]
    [InlineData("storeadmin", "changed2", "changed3", "The new password and confirmation password do not match.")]
    [InlineData("storeadmin", "short", "short", "must be at least 6 characters long.")]
    [InlineData("wrong password", "changed2", "changed2", "The current password is incorrect.")]
    public async Task ARefusedChangeLeavesThePassword(string old, string @new, string confirm, string error)
    {
        await site.LogOn();

        var (_, page) = await site.Post("Account/ChangePassword", Change(old, @new, confirm));

        Assert.Contains(error, page);
        // Logging on with the default password still reaching "/" shows that the refused change
        // left it in place.
        Assert.Equal("/", (await new Site().LogOn()).Url.AbsolutePath);
    }
}
