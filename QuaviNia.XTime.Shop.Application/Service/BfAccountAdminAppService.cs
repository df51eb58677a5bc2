/*
 * Opens, queries and modifies enterprise accounts at the payment gateway, keeping one BfAccount
 * row per member number. OpenAsync stores the gateway's contract number, its register id (as
 * TransSerialNo) and its initial state, then returns the row's own Guid; QueryAsync and
 * ModifyAsync take that Guid. The gateway's open callback reaches OpenNotifyAsync with the
 * register id and marks the row successful. QueryAsync then reports the row's state rather than
 * the gateway's.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.BaoFu.Payment;
using QuaviNia.BaoFu.Payment.Dtos;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Service.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Service;

/// <summary>
/// 宝付开户（企业）：经宝付网关开户、查询、修改，开户结果由开户回调写入，管理端查看入网状态
/// </summary>
public class BfAccountAdminAppService(ShopDbContext dbContext, BaoFuPaymentClient baoFu) : ApplicationService, IBfAccountAdminService
{
    private const string NotFound = "开户申请不存在";

    public async Task<ResponseData<BfAccountCreateResponseDto>> OpenAsync(BfAccountCreateRequestDto input)
    {
        // The duplicate check runs before the gateway call, so a repeated member number is refused
        // with 400 without contacting the gateway.
        if (await dbContext.BfAccounts.AnyAsync(a => a.MemberId == input.MemberId))
        {
            return ResponseData<BfAccountCreateResponseDto>.Fail("会员编号已存在", 400);
        }

        // If this call throws, the exception leaves the method before the row is added, so nothing
        // is stored for a failed open.
        var answer = await baoFu.CreateAccountAsync(new CreateAccountRequestDto
        {
            MemberId = input.MemberId, AccType = input.AccType, TerminalId = input.TerminalId, LoginNo = input.LoginNo,
            CustomerName = input.CustomerName, CertificateNo = input.CertificateNo, CardNo = input.CardNo, NotifyUrl = input.NotifyUrl
        });
        // State starts as whatever the gateway answered; ContractNo is kept for later modify
        // requests.
        var account = new BfAccount
        {
            Id = Guid.NewGuid(), MemberId = input.MemberId, TerminalId = input.TerminalId, AccType = input.AccType,
            ContractNo = answer.ContractNo, TransSerialNo = answer.RegisterId, State = answer.State!,
            LoginNo = input.LoginNo, Email = input.Email, SelfEmployed = input.SelfEmployed, CustomerName = input.CustomerName,
            AliasName = input.AliasName, CertificateNo = input.CertificateNo, CertificateType = input.CertificateType,
            CorporateName = input.CorporateName, CreationTime = DateTime.Now
        };
        dbContext.BfAccounts.Add(account);
        await dbContext.SaveChangesAsync();
        return ResponseData<BfAccountCreateResponseDto>.Success(new BfAccountCreateResponseDto { Result = true, RegisterId = account.Id });
    }

    /// <summary>
    /// 宝付开户成功的通知：registerId 为宝付的开户申请号；未知或已开户的申请不变
    /// </summary>
    public async Task OpenNotifyAsync(string registerId)
    {
        var account = await dbContext.BfAccounts.FirstOrDefaultAsync(a => a.TransSerialNo == registerId);
        if (account == null || account.State == BaoFuState.Success) return;

        account.State = BaoFuState.Success;
        await dbContext.SaveChangesAsync();
    }

    public async Task<ResponseData<CreateAccountQueryResponseDto>> QueryAsync(Guid registerId)
    {
        var account = await dbContext.BfAccounts.FindAsync(registerId);
        if (account == null)
        {
            return ResponseData<CreateAccountQueryResponseDto>.Fail(NotFound, 404);
        }

        // The gateway is queried by its own register id, stored at open time.
        var answer = await baoFu.CreateAccountQueryAsync(account.TransSerialNo!);
        // 开户结果以开户回调写入本表的为准
        answer.State = account.State;
        // The contract number also comes from the row written by OpenAsync rather than from the
        // gateway answer.
        answer.ContractNo = account.ContractNo;
        return ResponseData<CreateAccountQueryResponseDto>.Success(answer);
    }

    public async Task<ResponseData<AccountModifyResponseDto>> ModifyAsync(BfAccountModifyRequestDto input)
    {
        var account = await dbContext.BfAccounts.FindAsync(input.RegisterId);
        if (account == null)
        {
            return ResponseData<AccountModifyResponseDto>.Fail(NotFound, 404);
        }

        // Only the stored contract number is taken from the row. The changed card and contact
        // details are forwarded to the gateway and not written locally, and the gateway answer is
        // returned unchanged.
        return ResponseData<AccountModifyResponseDto>.Success(await baoFu.AccountModifyAsync(new AccountModifyRequestDto
        {
            ContractNo = account.ContractNo, CardNo = input.CardNo, BankName = input.BankName, DepositBankProvince = input.DepositBankProvince,
            DepositBankCity = input.DepositBankCity, DepositBankName = input.DepositBankName, ContactName = input.ContactName,
            ContactMobile = input.ContactMobile, CorporateMobile = input.CorporateMobile
        }));
    }

    /// <summary>
    /// Each filter applies only when non-empty and matches by substring, so MemberId "12" matches
    /// "M1203"; rows come newest first before paging.
    /// </summary>
    public Task<ResponseData<PagedResultDto<BfAccountCreatePageResponseDto>>> GetPageAsync(BfAccountCreatePageRequestDto input) =>
        dbContext.BfAccounts
            .Where(a => string.IsNullOrEmpty(input.MemberId) || a.MemberId.Contains(input.MemberId))
            .Where(a => string.IsNullOrEmpty(input.TerminalId) || a.TerminalId.Contains(input.TerminalId))
            .Where(a => string.IsNullOrEmpty(input.LoginNo) || a.LoginNo.Contains(input.LoginNo))
            .OrderByDescending(a => a.CreationTime)
            .Select(a => new BfAccountCreatePageResponseDto
            {
                Id = a.Id, MemberId = a.MemberId, TerminalId = a.TerminalId, AccType = a.AccType, ContractNo = a.ContractNo,
                TransSerialNo = a.TransSerialNo, LoginNo = a.LoginNo, Email = a.Email, SelfEmployed = a.SelfEmployed,
                CustomerName = a.CustomerName, AliasName = a.AliasName, CertificateNo = a.CertificateNo,
                CertificateType = a.CertificateType, CorporateName = a.CorporateName, State = a.State
            })
            .PagedAsync(input);
}
