/*
 * Registers the "Shop" authorization group with ABP and fills it with 31 parent permissions, each
 * carrying Create, Update and Delete children, for 124 permission names in all. ABP calls Define
 * on providers like this one while it builds its permission definitions, passing a context that
 * collects the groups. The group returned by AddGroup holds every entry below. Each display name
 * goes through the private L helper, which binds a localization key to ShopResource so the text is
 * looked up later rather than fixed here. Every parent and child is marked for both the host and
 * tenant sides.
 */
using QuaviNia.XTime.Shop.Localization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Localization;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Permissions;

/// <summary>
/// Deriving from PermissionDefinitionProvider is what lets ABP find and run this class; it keeps no
/// fields, so all of its effect comes through the context passed into Define.
/// </summary>
public class ShopPermissionDefinitionProvider : PermissionDefinitionProvider
{
    /// <summary>
    /// Builds the whole tree in one straight pass with no branching, so every call produces the
    /// same 124 names. No block reads anything another block made, so a block can be moved or
    /// removed without touching the rest.
    /// </summary>
    public override void Define(IPermissionDefinitionContext context)
    {
        // The group name "Shop" is repeated as the prefix of every permission name below, but ABP
        // does not join the two. Each full name is written out by hand, so renaming the group
        // leaves the permission names as they are. ABP's context rejects a second group with the
        // same name, so no other provider may add "Shop" again.
        var myGroup = context.AddGroup("Shop", L("Permission:Shop"));
        
        // Every block follows one pattern: AddPermission puts a parent on the group, and AddChild
        // hangs three children under it. Here the parent is "Shop.EquityCardRecords" and the
        // children are that name plus ".Create", ".Update" and ".Delete". Grants are stored and
        // checked by these name strings, so editing a string detaches it from any grants already
        // saved under the old name.
        var equityCardRecordsPermission = myGroup.AddPermission("Shop.EquityCardRecords", L("Permission:EquityCardRecords"), multiTenancySide: MultiTenancySides.Both);
        // MultiTenancySides.Both is the flag value covering host and tenant. ABP treats a
        // permission as not granted on a side missing from its flags, so narrowing one child to a
        // single side would make it fail on the other even after it has been granted.
        equityCardRecordsPermission.AddChild("Shop.EquityCardRecords.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        // The child display names reuse the shared keys "Permission:Create", "Permission:Update"
        // and "Permission:Delete", so every entity's children carry the same three labels. Only
        // the parent they sit under tells them apart in a listing.
        equityCardRecordsPermission.AddChild("Shop.EquityCardRecords.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        equityCardRecordsPermission.AddChild("Shop.EquityCardRecords.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // Same shape as above under "Shop.EquityCards". Each block declares its own local, so a
        // block copied without renaming its variable fails to compile, because a local can be
        // declared only once in a method.
        var equityCardsPermission = myGroup.AddPermission("Shop.EquityCards", L("Permission:EquityCards"), multiTenancySide: MultiTenancySides.Both);
        equityCardsPermission.AddChild("Shop.EquityCards.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        equityCardsPermission.AddChild("Shop.EquityCards.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        equityCardsPermission.AddChild("Shop.EquityCards.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // L only wraps the key "Permission:DistributionUserRelationship". Whether text exists for
        // it is settled when ShopResource is consulted, so a new block needs a matching resource
        // entry to get a proper label.
        var distributionUserRelationshipPermission = myGroup.AddPermission("Shop.DistributionUserRelationship", L("Permission:DistributionUserRelationship"), multiTenancySide: MultiTenancySides.Both);
        distributionUserRelationshipPermission.AddChild("Shop.DistributionUserRelationship.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        distributionUserRelationshipPermission.AddChild("Shop.DistributionUserRelationship.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        distributionUserRelationshipPermission.AddChild("Shop.DistributionUserRelationship.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // Nesting comes only from AddChild, never from shared text in a name.
        // "Shop.DistributionLevels" and the next block's "Shop.EquityCardDistributionLevels" are
        // two separate parents with no link between them.
        var distributionLevelsPermission = myGroup.AddPermission("Shop.DistributionLevels", L("Permission:DistributionLevels"), multiTenancySide: MultiTenancySides.Both);
        distributionLevelsPermission.AddChild("Shop.DistributionLevels.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        distributionLevelsPermission.AddChild("Shop.DistributionLevels.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        distributionLevelsPermission.AddChild("Shop.DistributionLevels.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // Names are compared as whole strings. "Shop.EquityCardDistributionLevels.Create" and
        // "Shop.DistributionLevels.Create" are unrelated permissions even though both children
        // show the same Create label.
        var equityCardDistributionLevelsPermission = myGroup.AddPermission("Shop.EquityCardDistributionLevels", L("Permission:EquityCardDistributionLevels"), multiTenancySide: MultiTenancySides.Both);
        equityCardDistributionLevelsPermission.AddChild("Shop.EquityCardDistributionLevels.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        equityCardDistributionLevelsPermission.AddChild("Shop.EquityCardDistributionLevels.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        equityCardDistributionLevelsPermission.AddChild("Shop.EquityCardDistributionLevels.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // Like every block, this one has exactly three children. A further action under
        // "Shop.EquityCardDistributionStatistic" would need one more AddChild call on this
        // variable.
        var equityCardDistributionStatisticPermission = myGroup.AddPermission("Shop.EquityCardDistributionStatistic", L("Permission:EquityCardDistributionStatistic"), multiTenancySide: MultiTenancySides.Both);
        equityCardDistributionStatisticPermission.AddChild("Shop.EquityCardDistributionStatistic.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        equityCardDistributionStatisticPermission.AddChild("Shop.EquityCardDistributionStatistic.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        equityCardDistributionStatisticPermission.AddChild("Shop.EquityCardDistributionStatistic.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // Seventh of the 31 parents. The running count is 4 names per block, so after this block
        // 28 permissions are defined.
        var userCapitalAccountsPermission = myGroup.AddPermission("Shop.UserCapitalAccounts", L("Permission:UserCapitalAccounts"), multiTenancySide: MultiTenancySides.Both);
        userCapitalAccountsPermission.AddChild("Shop.UserCapitalAccounts.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        userCapitalAccountsPermission.AddChild("Shop.UserCapitalAccounts.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        userCapitalAccountsPermission.AddChild("Shop.UserCapitalAccounts.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // The parent name "Shop.EquityCardDistributionUserRelationship" differs from the third
        // block's "Shop.DistributionUserRelationship" only by its inner segment. Checks must use
        // the exact string of the one they mean.
        var equityCardDistributionUserRelationshipPermission = myGroup.AddPermission("Shop.EquityCardDistributionUserRelationship", L("Permission:EquityCardDistributionUserRelationship"), multiTenancySide: MultiTenancySides.Both);
        equityCardDistributionUserRelationshipPermission.AddChild("Shop.EquityCardDistributionUserRelationship.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        equityCardDistributionUserRelationshipPermission.AddChild("Shop.EquityCardDistributionUserRelationship.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        equityCardDistributionUserRelationshipPermission.AddChild("Shop.EquityCardDistributionUserRelationship.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // The localization key always matches the name's last segment:
        // "Permission:EquityCardDistributionUserCodes" for "Shop.EquityCardDistributionUserCodes".
        // Keeping the two in step is the only link between a permission and its label.
        var equityCardDistributionUserCodesPermission = myGroup.AddPermission("Shop.EquityCardDistributionUserCodes", L("Permission:EquityCardDistributionUserCodes"), multiTenancySide: MultiTenancySides.Both);
        equityCardDistributionUserCodesPermission.AddChild("Shop.EquityCardDistributionUserCodes.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        equityCardDistributionUserCodesPermission.AddChild("Shop.EquityCardDistributionUserCodes.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        equityCardDistributionUserCodesPermission.AddChild("Shop.EquityCardDistributionUserCodes.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // Tenth block. The tree's shape stops at one level of children: AddChild is called only on
        // the parent variables, never on a returned child, so no permission here is nested two
        // deep.
        var shopGoodsPermission = myGroup.AddPermission("Shop.ShopGoods", L("Permission:ShopGoods"), multiTenancySide: MultiTenancySides.Both);
        shopGoodsPermission.AddChild("Shop.ShopGoods.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        shopGoodsPermission.AddChild("Shop.ShopGoods.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        shopGoodsPermission.AddChild("Shop.ShopGoods.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // The "Shop.ShopOrders" names repeat "Shop" as given, once as the group prefix and once
        // inside the segment. The full string must be matched exactly, doubled word included.
        var shopOrdersPermission = myGroup.AddPermission("Shop.ShopOrders", L("Permission:ShopOrders"), multiTenancySide: MultiTenancySides.Both);
        shopOrdersPermission.AddChild("Shop.ShopOrders.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        shopOrdersPermission.AddChild("Shop.ShopOrders.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        shopOrdersPermission.AddChild("Shop.ShopOrders.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // Same three children under "Shop.ShopCoupons". Dropping a child line removes that name
        // from the definitions, and ABP does not recognise grants or checks that name a permission
        // it was never given.
        var shopCouponsPermission = myGroup.AddPermission("Shop.ShopCoupons", L("Permission:ShopCoupons"), multiTenancySide: MultiTenancySides.Both);
        shopCouponsPermission.AddChild("Shop.ShopCoupons.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        shopCouponsPermission.AddChild("Shop.ShopCoupons.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        shopCouponsPermission.AddChild("Shop.ShopCoupons.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // The parent "Shop.ShopGroupSolitaire" and its key are taken as they stand; the name
        // carries no meaning ABP acts on beyond being a unique string.
        var shopGroupSolitairePermission = myGroup.AddPermission("Shop.ShopGroupSolitaire", L("Permission:ShopGroupSolitaire"), multiTenancySide: MultiTenancySides.Both);
        shopGroupSolitairePermission.AddChild("Shop.ShopGroupSolitaire.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        shopGroupSolitairePermission.AddChild("Shop.ShopGroupSolitaire.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        shopGroupSolitairePermission.AddChild("Shop.ShopGroupSolitaire.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // All 124 names must differ across every provider in the application, not only within this
        // group. A repeated name anywhere makes ABP reject the definitions when it builds them.
        var probabilityGamesPermission = myGroup.AddPermission("Shop.ProbabilityGames", L("Permission:ProbabilityGames"), multiTenancySide: MultiTenancySides.Both);
        probabilityGamesPermission.AddChild("Shop.ProbabilityGames.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        probabilityGamesPermission.AddChild("Shop.ProbabilityGames.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        probabilityGamesPermission.AddChild("Shop.ProbabilityGames.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // Fifteenth block, "Shop.ShopMarketing". The tenancy argument is passed by name on every
        // call here, so it stays correct if the optional parameters before it are reordered.
        var shopMarketingPermission = myGroup.AddPermission("Shop.ShopMarketing", L("Permission:ShopMarketing"), multiTenancySide: MultiTenancySides.Both);
        shopMarketingPermission.AddChild("Shop.ShopMarketing.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        shopMarketingPermission.AddChild("Shop.ShopMarketing.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        shopMarketingPermission.AddChild("Shop.ShopMarketing.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // The parent key "Permission:DistributionUserGroups" is distinct, while its three children
        // fall back on the same shared Create, Update and Delete keys as every other block.
        var distributionUserGroupsPermission = myGroup.AddPermission("Shop.DistributionUserGroups", L("Permission:DistributionUserGroups"), multiTenancySide: MultiTenancySides.Both);
        distributionUserGroupsPermission.AddChild("Shop.DistributionUserGroups.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        distributionUserGroupsPermission.AddChild("Shop.DistributionUserGroups.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        distributionUserGroupsPermission.AddChild("Shop.DistributionUserGroups.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // "Shop.ShopSignIn" follows the pattern unchanged. The parent is added to the group before
        // its children exist, which is why each block must call AddPermission before any AddChild
        // on that variable.
        var shopSignInPermission = myGroup.AddPermission("Shop.ShopSignIn", L("Permission:ShopSignIn"), multiTenancySide: MultiTenancySides.Both);
        shopSignInPermission.AddChild("Shop.ShopSignIn.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        shopSignInPermission.AddChild("Shop.ShopSignIn.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        shopSignInPermission.AddChild("Shop.ShopSignIn.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // "Shop.UserPoints" and the later "Shop.UserPointsExchange" are separate parents, not
        // parent and child, even though one name begins with the other.
        var userPointsPermission = myGroup.AddPermission("Shop.UserPoints", L("Permission:UserPoints"), multiTenancySide: MultiTenancySides.Both);
        userPointsPermission.AddChild("Shop.UserPoints.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        userPointsPermission.AddChild("Shop.UserPoints.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        userPointsPermission.AddChild("Shop.UserPoints.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // Twentieth of the 31 blocks. With four names each, this block takes the total to 80.
        var pointsMallPermission = myGroup.AddPermission("Shop.PointsMall", L("Permission:PointsMall"), multiTenancySide: MultiTenancySides.Both);
        pointsMallPermission.AddChild("Shop.PointsMall.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        pointsMallPermission.AddChild("Shop.PointsMall.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        pointsMallPermission.AddChild("Shop.PointsMall.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // "Shop.ShopOrderLogistic" stands beside "Shop.ShopOrders" as a sibling in the group
        // rather than under it, because it is added with AddPermission on the group, not with
        // AddChild.
        var shopOrderLogisticPermission = myGroup.AddPermission("Shop.ShopOrderLogistic", L("Permission:ShopOrderLogistic"), multiTenancySide: MultiTenancySides.Both);
        shopOrderLogisticPermission.AddChild("Shop.ShopOrderLogistic.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        shopOrderLogisticPermission.AddChild("Shop.ShopOrderLogistic.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        shopOrderLogisticPermission.AddChild("Shop.ShopOrderLogistic.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // The same pattern holds for "Shop.ShopAfterSalesOrders": one parent, three children, each
        // marked for both sides.
        var shopAfterSalesOrdersPermission = myGroup.AddPermission("Shop.ShopAfterSalesOrders", L("Permission:ShopAfterSalesOrders"), multiTenancySide: MultiTenancySides.Both);
        shopAfterSalesOrdersPermission.AddChild("Shop.ShopAfterSalesOrders.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        shopAfterSalesOrdersPermission.AddChild("Shop.ShopAfterSalesOrders.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        shopAfterSalesOrdersPermission.AddChild("Shop.ShopAfterSalesOrders.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // "Shop.ShopDistribution" is another top-level entry. Its children's labels come only from
        // the shared keys, so they read the same as those in the distribution blocks above.
        var shopDistributionPermission = myGroup.AddPermission("Shop.ShopDistribution", L("Permission:ShopDistribution"), multiTenancySide: MultiTenancySides.Both);
        shopDistributionPermission.AddChild("Shop.ShopDistribution.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        shopDistributionPermission.AddChild("Shop.ShopDistribution.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        shopDistributionPermission.AddChild("Shop.ShopDistribution.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // "Shop.ShopOrderGoodsReviews" is its own parent, with no tie in the tree to the order
        // permissions, despite the shared word in its name.
        var shopOrderGoodsReviewsPermission = myGroup.AddPermission("Shop.ShopOrderGoodsReviews", L("Permission:ShopOrderGoodsReviews"), multiTenancySide: MultiTenancySides.Both);
        shopOrderGoodsReviewsPermission.AddChild("Shop.ShopOrderGoodsReviews.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        shopOrderGoodsReviewsPermission.AddChild("Shop.ShopOrderGoodsReviews.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        shopOrderGoodsReviewsPermission.AddChild("Shop.ShopOrderGoodsReviews.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // "Shop.ShopGoodsCollect" sits beside "Shop.ShopGoods" as a sibling, since it is added on
        // the group.
        var shopGoodsCollectPermission = myGroup.AddPermission("Shop.ShopGoodsCollect", L("Permission:ShopGoodsCollect"), multiTenancySide: MultiTenancySides.Both);
        shopGoodsCollectPermission.AddChild("Shop.ShopGoodsCollect.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        shopGoodsCollectPermission.AddChild("Shop.ShopGoodsCollect.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        shopGoodsCollectPermission.AddChild("Shop.ShopGoodsCollect.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // Twenty-sixth block, "Shop.ShopTotalOrderInvoices"; after it 104 names are defined.
        var shopTotalOrderInvoicesPermission = myGroup.AddPermission("Shop.ShopTotalOrderInvoices", L("Permission:ShopTotalOrderInvoices"), multiTenancySide: MultiTenancySides.Both);
        shopTotalOrderInvoicesPermission.AddChild("Shop.ShopTotalOrderInvoices.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        shopTotalOrderInvoicesPermission.AddChild("Shop.ShopTotalOrderInvoices.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        shopTotalOrderInvoicesPermission.AddChild("Shop.ShopTotalOrderInvoices.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // "Shop.UserInvoiceTitles" follows the same shape. Each parent's key is unique to it, so a
        // typo in one key affects only that parent's label.
        var userInvoiceTitlesPermission = myGroup.AddPermission("Shop.UserInvoiceTitles", L("Permission:UserInvoiceTitles"), multiTenancySide: MultiTenancySides.Both);
        userInvoiceTitlesPermission.AddChild("Shop.UserInvoiceTitles.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        userInvoiceTitlesPermission.AddChild("Shop.UserInvoiceTitles.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        userInvoiceTitlesPermission.AddChild("Shop.UserInvoiceTitles.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // "Shop.ShopLinkedMall" and the earlier "Shop.PointsMall" are independent parents.
        var shopLinkedMallPermission = myGroup.AddPermission("Shop.ShopLinkedMall", L("Permission:ShopLinkedMall"), multiTenancySide: MultiTenancySides.Both);
        shopLinkedMallPermission.AddChild("Shop.ShopLinkedMall.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        shopLinkedMallPermission.AddChild("Shop.ShopLinkedMall.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        shopLinkedMallPermission.AddChild("Shop.ShopLinkedMall.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // As noted for "Shop.UserPoints", this name only shares a prefix and gets its own three
        // children.
        var userPointsExchangePermission = myGroup.AddPermission("Shop.UserPointsExchange", L("Permission:UserPointsExchange"), multiTenancySide: MultiTenancySides.Both);
        userPointsExchangePermission.AddChild("Shop.UserPointsExchange.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        userPointsExchangePermission.AddChild("Shop.UserPointsExchange.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        userPointsExchangePermission.AddChild("Shop.UserPointsExchange.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // "Shop.EquityCardExchange" parallels the block above, with its own distinct name strings.
        var equityCardExchangePermission = myGroup.AddPermission("Shop.EquityCardExchange", L("Permission:EquityCardExchange"), multiTenancySide: MultiTenancySides.Both);
        equityCardExchangePermission.AddChild("Shop.EquityCardExchange.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        equityCardExchangePermission.AddChild("Shop.EquityCardExchange.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        equityCardExchangePermission.AddChild("Shop.EquityCardExchange.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // Thirtieth block, "Shop.UserAddress". Every child here repeats the same
        // MultiTenancySides.Both argument as its parent.
        var userAddressPermission = myGroup.AddPermission("Shop.UserAddress", L("Permission:UserAddress"), multiTenancySide: MultiTenancySides.Both);
        userAddressPermission.AddChild("Shop.UserAddress.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        userAddressPermission.AddChild("Shop.UserAddress.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        userAddressPermission.AddChild("Shop.UserAddress.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
        
        // The last block, "Shop.UserExtends", brings the count to 31 parents and 93 children, 124
        // names in all.
        var userExtendsPermission = myGroup.AddPermission("Shop.UserExtends", L("Permission:UserExtends"), multiTenancySide: MultiTenancySides.Both);
        userExtendsPermission.AddChild("Shop.UserExtends.Create", L("Permission:Create"), multiTenancySide: MultiTenancySides.Both);
        userExtendsPermission.AddChild("Shop.UserExtends.Update", L("Permission:Update"), multiTenancySide: MultiTenancySides.Both);
        userExtendsPermission.AddChild("Shop.UserExtends.Delete", L("Permission:Delete"), multiTenancySide: MultiTenancySides.Both);
    }

    /// <summary>
    /// Returns a LocalizableString tied to ShopResource and the given key. The text is resolved
    /// later against the current culture, so this call performs no lookup and does not fail for a
    /// key that has no entry.
    /// </summary>
    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<ShopResource>(name);
    }
}
