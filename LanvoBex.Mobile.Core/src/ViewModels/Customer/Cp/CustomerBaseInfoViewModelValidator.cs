/*
 * Defines the FluentValidation rules for the customer base-info form. Name, branch, region,
 * address, contact person and phone are always checked. Three further rule groups apply only when
 * CustChannelTypeCode is exactly "17679", "17681" or "17680". Each check is paired with the
 * message reported when it fails. The name and phone format checks are delegated to RegexHelper.
 */
using FluentValidation;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    public class CustomerBaseInfoViewModelValidator : AbstractValidator<CustomerBaseInfoViewModel>
    {
        public CustomerBaseInfoViewModelValidator()
        {
            RuleFor(model => model.Name)
                .NotEmpty().WithMessage("客户名称不能为空")
                .Must(value => RegexHelper.CheckCustomerName(value)).WithMessage("客户名称只能包含中文，英文，数字，*，英文下的-，_，(，)，中文下的（）");
            RuleFor(model => model.BranchId)
                .NotEmpty().WithMessage("请选择客户所属户头");
            RuleFor(model => model.RegionId)
                .GreaterThan(0).WithMessage("请选择行政区域");
            RuleFor(model => model.Address)
                .NotEmpty().WithMessage("详细地址不能为空");
            RuleFor(model => model.Contactor)
                .NotEmpty().WithMessage("联系人不能为空")
                .MaximumLength(20).WithMessage("联系人不能超过20个字符");
            RuleFor(model => model.Telephone)
                .NotEmpty().WithMessage("联系方式不能为空")
                .Must(value => RegexHelper.CheckPhoneNumber(value)).WithMessage("联系方式格式不正确");
            // Rules inside this block run only when the channel code string equals "17679"; for
            // any other code they are skipped entirely.
            When(model => model.CustChannelTypeCode == "17679", () =>
            {
                RuleFor(model => model.CustTypeName)
                    .NotEmpty().WithMessage("客户类型必选");
                // NotNull reports a missing value, while GreaterThanOrEqualTo(0) still accepts 0.
                // An empty shop area is an error, but a zero area is not.
                RuleFor(model => model.ShopArea)
                    .NotNull().WithMessage("面积必填")
                    .GreaterThanOrEqualTo(0).WithMessage("面积必须不能小于0");
                RuleFor(model => model.OilShelfCount)
                    .NotNull().WithMessage("油区货架数必填")
                    .GreaterThanOrEqualTo(0).WithMessage("油区货架数不能小于0");
                RuleFor(model => model.IndependentCashier)
                    .NotNull().WithMessage("独立收银台必填")
                    .GreaterThanOrEqualTo(0).WithMessage("独立收银台不能小于0");
                RuleFor(model => model.OilPromotion)
                    .NotNull().WithMessage("油区地堆必填")
                    .GreaterThanOrEqualTo(0).WithMessage("油区地堆不能小于0");
                // The system id is required only when CustTypeMdpId is 243983. For that type an id
                // of 0 fails and 5 passes; any other type passes whatever the id.
                RuleFor(model => model.CustomerSystemId)
                    .Must((m, id) => m.CustTypeMdpId != 243983L || id > 0).WithMessage("客户系统必选");
            });


            When(model => model.CustChannelTypeCode == "17681", () =>
            {
                RuleFor(model => model.Code)
                    .NotEmpty().WithMessage("客户代码不能为空")
                    .MinimumLength(3).WithMessage("客户代码不能小于3位");
                // An id of 0 fails NotEmpty as the type's default value. A negative id passes
                // NotEmpty but fails GreaterThan(0). Both checks carry the same message.
                RuleFor(model => model.CustomerSystemId)
                    .NotEmpty().WithMessage("客户系统必选")
                    .GreaterThan(0).WithMessage("客户系统必选");
                RuleFor(model => model.CustTypeId)
                    .NotEmpty().WithMessage("客户类型必选")
                    .GreaterThan(0).WithMessage("客户类型必选");
            });
            When(model => model.CustChannelTypeCode == "17680", () =>
            {
                RuleFor(model => model.CustomerIndustryId)
                    .GreaterThan(0).WithMessage("特殊客户系统分类必选");
                // This nested condition applies only inside the "17680" block. Both ids are
                // required only when that customer also has IsValetDelivery set.
                When(model => model.IsValetDelivery, () =>
                {
                    RuleFor(model => model.ProxyDeliveryCustomerId)
                        .GreaterThan(0).WithMessage("代配送客户必选");
                    RuleFor(model => model.SpecChannelDistributorId)
                        .GreaterThan(0).WithMessage("特渠经销商必选");
                });
            });
        }
    }
}
