/*
 * String constants naming the shop remote service and its module.
 */
namespace QuaviNia.XTime.Shop;

public class ShopRemoteServiceConsts
{
    public const string RemoteServiceName = "Shop";

    public const string ModuleName = "shop";
}
