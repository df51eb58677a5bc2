/*
 * Runs `ShopPermissionDefinitionProvider` against a bare `PermissionDefinitionContext`, without a
 * host. It checks that the provider defines exactly one "Shop" group of 31 permissions with unique
 * names, that every permission has exactly three children, and that "Shop.EquityCards" has Create,
 * Update and Delete children in that order.
 */
using QuaviNia.XTime.Shop.Permissions;
using Volo.Abp.Authorization.Permissions;

namespace QuaviNia.XTime.Shop.Tests;

public class PermissionTests
{
    [Fact]
    public void Provider_defines_the_shop_group_with_permissions_and_their_children()
    {
        var context = new PermissionDefinitionContext();
        new ShopPermissionDefinitionProvider().Define(context);

        var group = Assert.Single(context.Groups);
        Assert.Equal("Shop", group.Name);
        Assert.Equal(31, group.Permissions.Count);
        Assert.Equal(group.Permissions.Count, group.Permissions.Select(p => p.Name).Distinct().Count());
        var equityCards = group.Permissions.Single(p => p.Name == "Shop.EquityCards");
        Assert.Equal(["Shop.EquityCards.Create", "Shop.EquityCards.Update", "Shop.EquityCards.Delete"], equityCards.Children.Select(c => c.Name));
        Assert.All(group.Permissions, p => Assert.Equal(3, p.Children.Count));
    }
}
