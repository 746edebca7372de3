using System.Net;
using Microsoft.Data.Sqlite;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StoreMVC.Tests;

// A browser's session on the site that test.sh serves, and the store behind that site.
sealed class Site
{
    readonly HttpClient client = new(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri(Environment.GetEnvironmentVariable("STORE_URL")!)
    };

    public async Task<string> Get(string path) => await client.GetStringAsync(path);

    // Posts a form; the answer is the page the site ends on after its redirects.
    public async Task<(Uri Url, string Page)> Post(string path, params (string, string)[] form)
    {
        var response = await client.PostAsync(path, new FormUrlEncodedContent(form.Select(f => KeyValuePair.Create(f.Item1, f.Item2))));
        return (response.RequestMessage!.RequestUri!, await response.Content.ReadAsStringAsync());
    }

    public Task<(Uri Url, string Page)> LogOn(string password = "storeadmin") =>
        Post("Account/LogOn", ("userName", "admin"), ("password", password));

    // Runs SQL with values @p0, @p1, ... on the store and returns the first value it reads.
    public static object? Store(string sql, params object[] values)
    {
        using var connection = new SqliteConnection("Data Source=" + Environment.GetEnvironmentVariable("STORE_SITE") + "/App_Data/StoreDB.sqlite");
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        for (var i = 0; i < values.Length; i++)
            command.Parameters.AddWithValue("@p" + i, values[i]);
        return command.ExecuteScalar();
    }

    public static object Count(string table, string where, params object[] values) =>
        Store("SELECT COUNT(*) FROM " + table + " WHERE " + where, values)!;

    public static long AddProduct(string name) =>
        (long)Store("INSERT INTO Products VALUES ((SELECT IFNULL(MAX(Id), 0) + 1 FROM Products), @p0, @p1) RETURNING Id", name, 5)!;

    public static long AddOrder(long productId) =>
        (long)Store("INSERT INTO Orders VALUES ((SELECT IFNULL(MAX(Id), 0) + 1 FROM Orders), @p0, @p1) RETURNING Id", productId, "2026-12-01 00:00:00")!;
}
