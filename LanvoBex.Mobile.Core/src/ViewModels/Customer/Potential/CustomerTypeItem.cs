/*
 * Defines the form field items for creating or editing a potential customer: a customer type
 * picker, respondent name and role text entries, a two-choice item backed by IsCurx, and a visit
 * description entry. Each item fills its shown state from a PotentialCustomerUpdateDto in
 * BackFillContent and writes that state back onto a PotentialCustomerDto in CreateCustomer. The
 * type picker must have InitAsync awaited before BackFillContent or its select command runs,
 * because both read the option list that InitAsync loads. Until then, a back-fill leaves the name
 * blank and the popup receives a null list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.KeyAccount.Potential;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    /// <summary>
    /// 客户类型
    /// </summary>
    public class CustomerTypeItem : SelectItem
    {

        /// <summary>
        /// Resolved once in the constructor and used only by InitAsync to load the type options.
        /// </summary>
        private IKaService _kaService;
        public CustomerTypeItem()
        {
            _kaService = DependencyService.Get<IKaService>();
        }

        /// <summary>
        /// Option list loaded by InitAsync. It is null until that call completes and is replaced on
        /// each call.
        /// </summary>
        private List<LovTypeDto> _customerTypes;
        public override string Tip => Resource.CustomerType;

        public override ICommand SelectItemCommand
        {
            get
            {
                // A new Command is built on every get, and its lambda reads _customerTypes and
                // _selectTypeCode at execution time, so the popup always sees the latest list and
                // selection.
                return new Command(async () =>
                {
                    // The current code is passed so the popup can mark the existing choice. The
                    // callback keeps the picked code for CreateCustomer and shows the picked name
                    // as Content.
                    BaseSingleSelectPage page = new BaseSingleSelectPage(new SelectLovTypeViewModel(_customerTypes, _selectTypeCode)
                    {
                        SelectCallback = (LovTypeDto LovTypeDto) =>
                                                   {
                                                       _selectTypeCode = LovTypeDto.Code;
                                                       Content = LovTypeDto.Name;
                                                   },
                        SelectTitle = Resource.CustomerType

                    });
                    page.Title = Resource.CustomerType;

                    await NavigationHelper.PushPopupAsync(page);
                });
            }
        }

        public override async System.Threading.Tasks.Task InitAsync()
        {
            // Requests values for the single list type code "KACustType" and keeps result.Items as
            // the picker's options.
            var result = await _kaService.QueryLovValuesAsync(new Data.Request.Kv.LovValuesQueryCondition
            {
                LovTypeCodes = new List<string>() { "KACustType" }
            });
            _customerTypes = result.Items;
        }

        /// <summary>
        /// Selected type code. It stays null until it is picked or back-filled, and CreateCustomer
        /// writes it unchanged, so a type that was never chosen is sent as null.
        /// </summary>
        private string _selectTypeCode = null;
        public override void BackFillContent(PotentialCustomerUpdateDto updateCustomer)
        {
            _selectTypeCode = updateCustomer.CustTypeId;

            // Resolves the display name from the stored code. If the list is not loaded or no item
            // matches, Content becomes null, but the code is still kept and later submitted.
            Content = _customerTypes?.Find((LovTypeDto) => string.Equals(_selectTypeCode, LovTypeDto.Code))?.Name;
        }

        public override System.Threading.Tasks.Task CreateCustomer(PotentialCustomerDto createCustomer)
        {
            // Only the code is written; the displayed name is not.
            createCustomer.CustType = _selectTypeCode;
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }

    /// <summary>
    /// 受访人姓名
    /// </summary>
    public class VisitorName : InputEntryItem
    {
        public override string Tip => Resource.VisitorName;

        /// <summary>
        /// Both text entries copy Content directly to and from the matching respondent field, with
        /// no trimming or checks.
        /// </summary>
        public override void BackFillContent(PotentialCustomerUpdateDto updateCustomer)
        {
            Content = updateCustomer.RespondentName;
        }

        public override System.Threading.Tasks.Task CreateCustomer(PotentialCustomerDto createCustomer)
        {
            createCustomer.RespondentName = Content;
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }

    /// <summary>
    /// 受访人职务
    /// </summary>
    public class VisitorJob : InputEntryItem
    {
        public override string Tip => Resource.VisitorJob;

        public override void BackFillContent(PotentialCustomerUpdateDto updateCustomer)
        {
            Content = updateCustomer.RespondentRole;
        }

        public override System.Threading.Tasks.Task CreateCustomer(PotentialCustomerDto createCustomer)
        {
            createCustomer.RespondentRole = Content;
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }

    /// <summary>
    /// 是否影响力门店
    /// </summary>
    public class IsVisitCurxItem : DoubleCheckItem
    {
        /// <summary>
        /// Starts with the second choice checked, e.g. FirstChecked false and SecondChecked true.
        /// </summary>
        public IsVisitCurxItem()
        {
            this.IsCurx = false;
        }

        private bool _isCurx;

        /// <summary>
        /// Every set keeps the two check flags opposite, e.g. true gives FirstChecked true and
        /// SecondChecked false, so exactly one choice always appears checked.
        /// </summary>
        public bool IsCurx
        {
            get
            {
                return _isCurx;
            }
            set
            {
                _isCurx = value;
                FirstChecked = value;
                SecondChecked = !value;
            }
        }

        public override string FirstText => Resource.Yes;
        public override string SecondText => Resource.No;

        public override string Tip => Resource.IsCurx;

        /// <summary>
        /// Tapping the choice that is already checked changes nothing, so the pair acts as a radio
        /// group that cannot be cleared.
        /// </summary>
        public override ICommand FirstCheckCommand => new Command(() =>
        {
            if (!IsCurx)
            {
                IsCurx = true;
            }
        });

        public override ICommand SecondCheckCommand => new Command(() =>
        {
            if (IsCurx)
            {
                IsCurx = false;
            }
        });


        public override void BackFillContent(PotentialCustomerUpdateDto updateCustomer)
        {
            IsCurx = updateCustomer.IsCrux;
        }

        public override System.Threading.Tasks.Task CreateCustomer(PotentialCustomerDto createCustomer)
        {
            createCustomer.IsCrux = IsCurx;
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }

    /// <summary>
    /// 拜访填写内容
    /// </summary>
    public class InputVisitItem : InputLikeVisitItem
    {
        public override string Tip => Resource.VisitFillIn;
        public override string PlaceHolder => Resource.InputVisitContent;
        /// <summary>
        /// Caps the visit text entry with a MaxEms value of 300.
        /// </summary>
        public override int MaxEms => 300;

        public override void BackFillContent(PotentialCustomerUpdateDto updateCustomer)
        {
            Content = updateCustomer.VisitDescribe;
        }

        public override System.Threading.Tasks.Task CreateCustomer(PotentialCustomerDto createCustomer)
        {
            createCustomer.VisitDescribe = Content;
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
