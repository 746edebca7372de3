/*
 * Checks the product pages, which need a log-on, unlike the order pages. Rows are seeded straight
 * into the store, the admin logs on through the site, and counts read back from SQLite show what
 * each post changed. Every seeded product gets price 5 from Site.AddProduct, which the edit tests
 * rely on.
 */
namespace StoreMVC.Tests;

public class ProductTests
{
    readonly Site site = new();

    [Fact]
    public async Task AnonymousUsersAreSentToLogOn()
    {
        // The anonymous request ends on the log-on page because HttpClient follows the site's
        // redirect.
        Assert.Contains("<h2>Log on</h2>", await site.Get("Product"));
    }

    [Fact]
    public async Task ListShowsTheProducts()
    {
        var name = "Pen " + Guid.NewGuid();
        Site.AddProduct(name);
        await site.LogOn();

        Assert.Contains(name, await site.Get("Product"));
    }

    [Fact]
    public async Task DetailsShowsTheProduct()
    {
        var name = "Ink " + Guid.NewGuid();
        var product = Site.AddProduct(name);
        await site.LogOn();

        Assert.Contains(name, await site.Get("Product/Details/" + product));
    }

    [Fact]
    public async Task CreateAddsTheProduct()
    {
        var name = "Cup " + Guid.NewGuid();
        await site.LogOn();

        var (url, _) = await site.Post("Product/Create", ("Name", name), ("Price", "12.5"));

        Assert.Equal("/Product", url.AbsolutePath);
        Assert.Equal(1L, Site.Count("Products", "Name = @p0 AND Price = @p1", name, 12.5));
    }

    [Theory]
    [InlineData("", "3", "is invalid")]
    [InlineData("Cup", "$3", "is not valid for Price")]
    public async Task CreateWithoutANameOrPriceShowsTheFormWithItsError(string name, string price, string error)
    {
        await site.LogOn();
        // Counting with the always-true condition "1" covers the whole table, so the check after
        // the post sees any added row, whatever its name.
        var before = Site.Count("Products", "1");

        var (url, page) = await site.Post("Product/Create", ("Name", name), ("Price", price));

        // A refused create stays on the form's own URL, because the post returns the view instead
        // of redirecting.
        Assert.Equal("/Product/Create", url.AbsolutePath);
        Assert.Contains(error, page);
        Assert.Equal(before, Site.Count("Products", "1"));
    }

    [Fact]
    public async Task EditChangesTheProduct()
    {
        var product = Site.AddProduct("Box " + Guid.NewGuid());
        var name = "Crate " + Guid.NewGuid();
        await site.LogOn();

        await site.Post("Product/Edit/" + product, ("Id", product.ToString()), ("Name", name), ("Price", "9"));

        Assert.Equal(1L, Site.Count("Products", "Id = @p0 AND Name = @p1 AND Price = @p2", product, name, 9));
    }

    [Fact]
    public async Task EditWithAnUnreadablePriceKeepsTheProduct()
    {
        var name = "Tin " + Guid.NewGuid();
        var product = Site.AddProduct(name);
        await site.LogOn();

        await site.Post("Product/Edit/" + product, ("Id", product.ToString()), ("Name", name), ("Price", "$9"));

        // Price still equals the 5 that Site.AddProduct stored, so the unreadable "$9" changed
        // nothing.
        Assert.Equal(1L, Site.Count("Products", "Id = @p0 AND Price = @p1", product, 5));
    }

    [Fact]
    public async Task DeleteRemovesTheProductAndItsOrders()
    {
        var name = "Bag " + Guid.NewGuid();
        var product = Site.AddProduct(name);
        Site.AddOrder(product);
        await site.LogOn();

        Assert.Contains($"action=\"/Product/Delete/{product}\"", await site.Get("Product/Delete/" + product));
        await site.Post("Product/Delete/" + product);

        Assert.Equal(0L, Site.Count("Products", "Id = @p0", product));
        // The order list no longer naming the product shows that its order went too.
        Assert.DoesNotContain(name, await site.Get("Order"));
    }
}
