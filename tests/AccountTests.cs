namespace StoreMVC.Tests;

public class AccountTests
{
    readonly Site site = new();

    [Fact]
    public async Task LogOnGoesBackToThePageThatAskedForIt()
    {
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
}
