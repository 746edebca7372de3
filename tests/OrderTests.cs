namespace StoreMVC.Tests;

public class OrderTests
{
    readonly Site site = new();

    [Fact]
    public async Task ListShowsTheOrdersOfTheStore()
    {
        var name = "Lamp " + Guid.NewGuid();
        var order = Site.AddOrder(Site.AddProduct(name));

        var page = await site.Get("Order");

        Assert.Contains(name, page);
        Assert.Contains("/Order/Details/" + order, page);
        Assert.Contains(name, await site.Get(""));
    }
}
