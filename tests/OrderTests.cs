/*
 * Checks the order pages over HTTP without logging on. Products and orders are written straight
 * into the SQLite store through Site, the pages are read or forms posted, and the store is queried
 * again to see what the site wrote. Names carry a fresh Guid so each test finds its own rows in a
 * store that earlier tests also filled.
 */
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
        // The root path shows the same list, because the default route maps "/" to Order/Index.
        Assert.Contains(name, await site.Get(""));
    }

    [Fact]
    public async Task DetailsShowsTheOrder()
    {
        var name = "Desk " + Guid.NewGuid();
        var order = Site.AddOrder(Site.AddProduct(name));

        var page = await site.Get("Order/Details/" + order);

        Assert.Contains("Order " + order, page);
        Assert.Contains(name, page);
    }

    [Fact]
    public async Task CreateOffersTheProductsByNameAndAddsTheOrder()
    {
        // The Zz product is added first and so gets the lower id. That lets the order check below
        // tell sorting by name apart from sorting by id.
        var later = Site.AddProduct("Zz " + Guid.NewGuid());
        var earlier = Site.AddProduct("Aa " + Guid.NewGuid());

        var form = await site.Get("Order/Create");
        var (url, _) = await site.Post("Order/Create", ("ProductId", later.ToString()), ("date", "2026-12-24"));

        Assert.True(form.IndexOf($"value=\"{earlier}\"") < form.IndexOf($"value=\"{later}\""));
        Assert.Equal("/", url.AbsolutePath);
        // The date is matched with LIKE and a trailing %, because stored dates carry a time part,
        // as in Site.AddOrder's "2026-12-01 00:00:00".
        Assert.Equal(1L, Site.Count("Orders", "ProductId = @p0 AND Date LIKE @p1", later, "2026-12-24%"));
    }

    [Theory]
    [InlineData(false, "2026-12-24")]
    [InlineData(true, "")]
    public async Task CreateOfAMissingProductOrDateGoesBackToCreate(bool productExists, string date)
    {
        // Each case lacks one thing: either a product id the test never creates, or a date for a
        // product that does exist.
        var product = productExists ? Site.AddProduct("Mat " + Guid.NewGuid()) : 999999;

        var (url, page) = await site.Post("Order/Create", ("ProductId", product.ToString()), ("date", date));

        Assert.Equal("/Order/Create", url.AbsolutePath);
        Assert.Contains("<h2>Create order</h2>", page);
        Assert.Equal(0L, Site.Count("Orders", "ProductId = @p0", product));
    }

    [Fact]
    public async Task EditChangesProductAndDate()
    {
        var order = Site.AddOrder(Site.AddProduct("Bed " + Guid.NewGuid()));
        var other = Site.AddProduct("Sofa " + Guid.NewGuid());

        await site.Post("Order/Edit/" + order, ("Id", order.ToString()), ("ProductId", other.ToString()), ("Date", "2026-12-31"));

        Assert.Equal(1L, Site.Count("Orders", "Id = @p0 AND ProductId = @p1 AND Date LIKE @p2", order, other, "2026-12-31%"));
    }

    [Fact]
    public async Task EditWithAnUnreadableDateKeepsTheOrder()
    {
        var product = Site.AddProduct("Cot " + Guid.NewGuid());
        var order = Site.AddOrder(product);

        var (_, page) = await site.Post("Order/Edit/" + order, ("Id", order.ToString()), ("ProductId", product.ToString()), ("Date", "31/12/2026"));

        Assert.Contains("is not valid for Date", page);
        // "31/12/2026" cannot be bound to Date, so the order keeps the 2026-12-01 date that
        // Site.AddOrder gave it.
        Assert.Equal(1L, Site.Count("Orders", "Id = @p0 AND Date LIKE @p1", order, "2026-12-01%"));
    }

    [Fact]
    public async Task DeleteRemovesTheOrder()
    {
        var order = Site.AddOrder(Site.AddProduct("Rug " + Guid.NewGuid()));

        Assert.Contains($"action=\"/Order/Delete/{order}\"", await site.Get("Order/Delete/" + order));
        await site.Post("Order/Delete/" + order);

        Assert.Equal(0L, Site.Count("Orders", "Id = @p0", order));
    }
}
