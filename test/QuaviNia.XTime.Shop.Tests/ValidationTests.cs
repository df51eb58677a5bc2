/*
 * Runs data-annotation validation on request DTOs directly, without the host, and checks the exact
 * error messages it produces.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Supplier.Dto.Admin;
using AdminExchangeCreateDto = QuaviNia.XTime.Shop.Marketing.Dto.Admin.EquityCardExchangeCreateDto;

namespace QuaviNia.XTime.Shop.Tests;

public class ValidationTests
{
    private static List<string> Validate(object dto)
    {
        var results = new List<ValidationResult>();
        // Passing true checks every property attribute, such as length, enum and format rules, not
        // only Required, and the failures are collected rather than thrown.
        Validator.TryValidateObject(dto, new ValidationContext(dto), results, true);
        return results.Select(r => r.ErrorMessage!).ToList();
    }

    [Fact]
    public void Required_field_left_empty_answers_its_message()
    {
        Assert.Contains("SiteCode不能为空。", Validate(new GetSupplierPageRequestDto()));
    }

    [Fact]
    public void Over_long_and_too_short_fields_answer_their_lengths()
    {
        // 51 characters is one over the maximum of 50, and "ab" is one under the minimum of 3.
        Assert.Equal(["SiteCode长度不能超过50。"], Validate(new GetSupplierPageRequestDto { SiteCode = new string('a', 51) }));
        Assert.Equal(["SiteCode长度不能小于3。"], Validate(new GetSupplierPageRequestDto { SiteCode = "ab" }));
    }

    [Fact]
    public void Unknown_enum_value_is_refused_and_known_one_passes()
    {
        // 99 is not a declared SupplierType value; ThirdParty is.
        Assert.Equal(["未知类型"], Validate(new GetSupplierPageRequestDto { SiteCode = "site", SupplierType = (SupplierType)99 }));
        Assert.Empty(Validate(new GetSupplierPageRequestDto { SiteCode = "site", SupplierType = SupplierType.ThirdParty }));
    }

    [Fact]
    public void Bad_phone_number_does_not_match()
    {
        // A five-digit number fails the Mobile format, and an 11-digit one passes.
        var dto = new AdminExchangeCreateDto { SiteCode = "site", Mobile = "12345", EquityCardId = Guid.NewGuid() };
        Assert.Contains("Mobile格式不正确。", Validate(dto));
        dto.Mobile = "13812345678";
        Assert.DoesNotContain("Mobile格式不正确。", Validate(dto));
    }
}
