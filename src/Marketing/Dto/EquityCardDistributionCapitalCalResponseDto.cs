/*
 * Holds the Ids of the first-level and second-level distributors.
 */
using System;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// Both Ids start as Guid.Empty, so a level that is never assigned reads as the empty Guid.
/// </summary>
public class EquityCardDistributionCapitalCalResponseDto
{
    /// <summary>
    /// 一级分销人Id
    /// </summary>
    public Guid FirstInvitedId { get; set; } = Guid.Empty;

    /// <summary>
    /// 二级分销人Id
    /// </summary>
    public Guid SecondInvitedId { get; set; } = Guid.Empty;
}
