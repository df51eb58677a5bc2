/*
 * Declares the ABP module for the shop application contracts.
 */
using QuaviNia.XTime.Shop;
using Volo.Abp.Application;
using Volo.Abp.Authorization;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Shop;

/// <summary>
/// ABP loads these modules before this one.
/// </summary>
[DependsOn(
    typeof(ShopDomainSharedModule),
    typeof(AbpDddApplicationContractsModule),
    typeof(AbpAuthorizationModule)
)]
public class ShopApplicationContractsModule : AbpModule
{
}
