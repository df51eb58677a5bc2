/*
 * Builds the host from ShopHttpApiHostModule's module tree, initializes the modules, then serves
 * requests.
 */
using QuaviNia.XTime.Shop;
using Volo.Abp;

var builder = WebApplication.CreateBuilder(args);
builder.AddApplication<ShopHttpApiHostModule>();
var app = builder.Build();
app.InitializeApplication();
app.Run();

public partial class Program;
