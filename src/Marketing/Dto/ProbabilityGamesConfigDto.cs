namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 概率游戏配置
/// </summary>
public class ProbabilityGamesConfigDto
{
    
    /// <summary>
    /// 失败图标
    /// </summary>
    public string FailImage{ get; set; }
    
    /// <summary>
    /// 抽奖未中奖弹窗提示
    /// </summary>
    public string FailMessage { get; set; }
    
    /// <summary>
    /// 活动背景图
    /// </summary>
    public string BackgroundImage { get; set; }
    
    /// <summary>
    /// 是否弹窗提示中奖名单
    /// </summary>
    public bool IsShowWinnerList { get; set; }
    
    /// <summary>
    /// 参与角色
    /// </summary>
    public List<JoinGameLevleDto> Roles { get; set; }
    
}

/// <summary>
/// One role allowed to join a game, held in ProbabilityGamesConfigDto.Roles. That list has no
/// initializer, so it stays null unless set.
/// </summary>
public class JoinGameLevleDto
{
    public Guid Id { get; set; }
    
    public string Name { get; set; }
}
