/*
 * Starts the shop backend with its own startup for tests, pointing it at a fresh SQLite file for
 * each factory instance.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;

namespace QuaviNia.XTime.Shop.Tests;

/// <summary>
/// 以宿主自身的装配启动后端，数据库为每个测试类单独的 SQLite 临时文件
/// </summary>
public class ShopHostFactory : WebApplicationFactory<Program>
{
    private readonly string _databasePath = Path.Combine(Path.GetTempPath(), $"shop-test-{Guid.NewGuid():N}.db");

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        // With pooling off, no pooled connection keeps the file open once the host stops.
        builder.ConfigureAppConfiguration(configuration => configuration.AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ConnectionStrings:Default"] = $"Data Source={_databasePath};Pooling=false"
        }));
    }

    protected override void Dispose(bool disposing)
    {
        // The host is disposed first so that the file can then be deleted.
        base.Dispose(disposing);
        File.Delete(_databasePath);
    }
}
