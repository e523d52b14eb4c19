/*
 * Form items for entering a competing product. Each item shows a value from a CompetionProductDto
 * through BackFillCompetionProduct and writes its edited value into a product being committed
 * through GenerateCommit. The unit item keeps its option list and chosen code in fields. InitTask
 * fills them from the "CompetitiveUnit" value list, and they change later through the popup
 * selection or a chosen product line's default. The price items parse their text and throw an
 * exception with a user-facing message when it doesn't parse.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{

    public class ConsumeUnitItem : SelectorItem, ITemplateTaskItem, IProductLineTemplate
    {
        private readonly IBaseDataService _baseDataService;

        private List<LovTypeDto> _units;
        /// <summary>
        /// The chosen unit's code. Content holds only its display name, and GenerateCommit commits
        /// this code, so every path sets both together.
        /// </summary>
        private string _selectCode;

        public ConsumeUnitItem() : base("用量单位")
        {
            MustInput = true;
            _baseDataService = DependencyService.Get<IBaseDataService>();
        }

        public override void BackFillCompetionProduct(CompetionProductDto product)
        {
            _selectCode = product.LovUnitId;
            // The name is looked up in the loaded list. If InitTask hasn't filled _units, or the
            // code isn't in it, Content becomes null while _selectCode still keeps the back-filled
            // code.
            Content = _units?.Find(unit => string.Equals(unit.Code, product.LovUnitId))?.Name;
        }

        public override Task GenerateCommit(CompetionProductDto commitProduct)
        {
            commitProduct.LovUnitId = _selectCode;
            return Task.CompletedTask;
        }

        public async Task InitTask()
        {
            try
            {
                var values = await _baseDataService.QueryLovValuesAsync(new LovValuesQueryCondition
                {
                    LovTypeCodes = new List<string> { "CompetitiveUnit" }
                });
                _units = values.Items;
                // The first unit in the returned list becomes the default selection until the user
                // or a product line changes it.
                var product = _units?.FirstOrDefault();
                _selectCode = product.Code;
                Content = product.Name;
            }
            catch (Exception)
            {
            }
        }

        public override async void OnItemClick()
        {
            // The popup gets the current list and code so it can mark the present choice. Its
            // callback updates the code and the name together.
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectConsumeUnitViewModel(_units, _selectCode)
            {
                SelectCallback = (unit) =>
                {
                    _selectCode = unit.Code;
                    Content = unit.Name;
                }
            }));
        }

        public void OnProductLineSelected(CompetionProductLineDto productLine)
        {
            // A null product line leaves the current unit as it was.
            if (productLine != null)
            {
                Content = productLine.DefaultUnitName;
                _selectCode = productLine.DefaultUnitId;
            }
        }
    }

    // 竞争品费用价格
    public class HighestPrice : InputEntryItem
    {
        public override string UnitText => "元";

        public override Keyboard Keyboard => Keyboard.Numeric;

        public HighestPrice() : base("价格")
        {
            // The price is optional, which matches the empty-input branch in GenerateCommit that
            // stores null instead of failing.
            MustInput = false;
        }

        public override void BackFillCompetionProduct(CompetionProductDto product)
        {
            Content = product.HighestPrice?.ToString();
        }

        public override Task GenerateCommit(CompetionProductDto commitProduct)
        {
            if (!string.IsNullOrEmpty(Content))
            {
                try
                {
                    // The text is parsed as a double and then narrowed to float, so "12.5" gives
                    // 12.5f. The negative check throws inside the try, so a negative value ends in
                    // the same message as a parse failure.
                    commitProduct.HighestPrice = (float)double.Parse(Content);
                    if (commitProduct.HighestPrice < (float)0)
                    {
                        throw new Exception();
                    }
                }
                catch (Exception)
                {
                    // The message is meant for the user, and the caller can stop the submit when
                    // it sees the exception.
                    throw new Exception("请输入正确的价格");
                }
            }
            else
            {
                commitProduct.HighestPrice = null;
            }
            return Task.CompletedTask;
        }
    }

    public class LowestPrice : InputEntryItem
    {
        public override string UnitText => "元";

        public override Keyboard Keyboard => Keyboard.Numeric;

        public LowestPrice() : base("最低价格")
        {
        }

        public override void BackFillCompetionProduct(CompetionProductDto product)
        {
            Content = product.LowestPrice?.ToString();
        }


        public override Task GenerateCommit(CompetionProductDto commitProduct)
        {
            // Unlike HighestPrice there is no empty check, so blank or null Content also fails
            // double.Parse and lands in the catch. This field must hold a number before a commit
            // can go through.
            try
            {
                // A parse failure here shows a toast and then throws, so the caller can stop the
                // submit.
                commitProduct.LowestPrice = (float)double.Parse(Content);
            }
            catch (Exception)
            {
                DialogExtensions.Toast(DialogService, "请输入正确的数,只能输入正有理数");
                throw new Exception("请输入正确的数,只能输入正有理数");
            }
            return Task.CompletedTask;
        }
    }

    public class RemarkItem : InputEditorItem
    {
        public RemarkItem() : base("备注")
        {
            MustInput = false;
        }

        public override void BackFillCompetionProduct(CompetionProductDto product)
        {
            Content = product.Remark;
        }

        public override Task GenerateCommit(CompetionProductDto commitProduct)
        {
            // The editor's text is copied as it stands, so an empty editor commits an empty
            // remark.
            commitProduct.Remark = Content;
            return Task.CompletedTask;
        }
    }
}
