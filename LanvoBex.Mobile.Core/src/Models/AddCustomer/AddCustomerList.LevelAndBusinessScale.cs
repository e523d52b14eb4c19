/*
 * Defines the customer-form fields for customer level, consuming subjects, seat count, turnover
 * rate, average spend and annual turnover. Each field fills itself from a loaded CustomerDetailDto
 * in CustomerDetailBack and writes its value into an outgoing CustomerDetailDto in
 * GenerateCustomer. CustomerLevel, RestSeatAmount and AverageCosumption subscribe in their
 * constructors to events on the AddCustomerImpletation they are given. A customer type or child
 * type change can therefore fetch the level list or switch whether a field is required.
 * ConsumeSubjectList holds ConsumeSubject rows that keep a back-reference to the list so they can
 * remove themselves, and numeric fields keep text in Content and write only values that parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Customer.Potential;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.AddCustomer;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    /// <summary>
    /// A pick-from-list field whose level list is loaded lazily from the base data service and kept
    /// for the life of the instance.
    /// </summary>
    public class CustomerLevel : AddCustomerSelectItem
    {
        /// <summary>
        /// Resolved once from DependencyService in the constructor.
        /// </summary>
        IBaseDataService _baseDataService;
        /// <summary>
        /// Stays null until a query returns items; the null check in GetCustomerLevelsAsync uses it
        /// as the "not yet loaded" marker.
        /// </summary>
        List<LovTypeDto> _customerLevels;

        public override string Tip => "客户等级";

        public CustomerLevel(AddCustomerImpletation impletation)
        {
            _baseDataService = DependencyService.Get<IBaseDataService>();
            MustInput = false;
            // Subscribing here starts loading the level list as soon as a qualifying type is
            // picked, before the user opens the picker.
            impletation.CustomerTypeChanged += OnCustomerTypeChanged;
        }

        private void OnCustomerTypeChanged(CustomerTypeLookUpDto customerType)
        {
            // Other customer types do nothing, so a list that is already loaded is kept.
            if (customerType != null && customerType.IsCKAOrRestCustomer())
            {
                GetCustomerLevelsAsync(customerType);
            }
        }

        /// <summary>
        /// Callers do not await this loader, so OnSelect can run before the list arrives and then
        /// passes null to the picker.
        /// </summary>
        async void GetCustomerLevelsAsync(CustomerTypeLookUpDto customerType)
        {
            // Once a query has filled _customerLevels, later type changes and detail loads reuse
            // the cached list.
            if (customerType != null && customerType.IsCKAOrRestCustomer() && _customerLevels == null)
            {
                // Any exception is swallowed and leaves _customerLevels null, so the load is tried
                // again on the next type change or detail load.
                try
                {
                    // Asks for the single list-of-values type "CKACustomerLevel".
                    var custTypeResult = await _baseDataService.QueryLovValuesAsync(new LovValuesQueryCondition
                    {
                        LovTypeCodes = new List<string>
                        {
                            "CKACustomerLevel"
                        }
                    });

                    // A null result also leaves the field null, so the next trigger queries again.
                    _customerLevels = custTypeResult?.Items;
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Code of the chosen level; it is sent together with Content, which holds the level name.
        /// </summary>
        string _selectLevelCode;
        string _content;

        public override string Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            if (customerDetail != null && customerDetail.IsCKAOrRestCustomer())
            {
                GetCustomerLevelsAsync(customerDetail.CustomerTypeInfo);
            }
            // The code and name are copied from the detail whether or not the level list has
            // loaded, so an existing level shows at once.
            _selectLevelCode = customerDetail.CustomerLevelCode();
            Content = customerDetail.CustomerLevelName();
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            customerFormParam.SetCustomerLevel(_selectLevelCode, Content);
        }

        public override async void OnSelect()
        {
            // Passes the current code so the picker knows the existing choice; the callback sets
            // code and name together so they stay paired.
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new CustomerLevelSelectViewModel(_customerLevels, _selectLevelCode)
            {
                SelectCallback = custLevel =>
            {
                _selectLevelCode = custLevel.Code;
                Content = custLevel.Name;
            },
                SelectTitle = Resource.SelectCustomerLevel
            }, false), true, null, false);
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }
    }

    /// <summary>
    /// Header row with an add button that also acts as an IList of ConsumeSubject, forwarding the
    /// list members to Children.
    /// </summary>
    public class ConsumeSubjectList : HeaderAddButtonItem, IList<ConsumeSubject>
    {
        /// <summary>
        /// Two rows are equal when they are the same object or share Subject.Code. GetHashCode uses
        /// the same code, so Intersect and Union match rows by code.
        /// </summary>
        class SubjectCompare : IEqualityComparer<ConsumeSubject>
        {
            public bool Equals(ConsumeSubject x, ConsumeSubject y)
            {
                return x == y || string.Equals(x.Subject.Code, y.Subject.Code);
            }

            public int GetHashCode(ConsumeSubject obj)
            {
                return obj.Subject.Code.GetHashCode();
            }
        }

        /// <summary>
        /// Observable, so the bound view updates as rows are added or removed.
        /// </summary>
        public ObservableRangeCollection<ConsumeSubject> Children { get; set; } = new ObservableRangeCollection<ConsumeSubject>();

        public ConsumeSubject this[int index]
        {
            get => Children[index];
            set => Children[index] = value;
        }

        public override string Title
        {
            get
            {
                return "消费主体";
            }
        }

        public override ICommand AddButtonCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // The page gets the current codes so it can show them as chosen, and calls
                    // back with the whole new selection.
                    await NavigationHelper.PushPageAsync(new SelectConsumptionSubjectListPage(items =>
                    {
                        var current = items?.Select(s => new ConsumeSubject(this, s)) ?? new List<ConsumeSubject>();
                        // Rows whose code is still selected are kept as the same objects,
                        // preserving typed spending and server data, and newly chosen codes are
                        // appended. Example: Children A,B with selection B,C gives the existing B
                        // followed by a new C, and A is dropped.
                        var combind = Children.Intersect(current, new SubjectCompare()).Union(current, new SubjectCompare()).ToList();
                        // Clearing and refilling the same collection keeps bindings to Children
                        // pointing at the live list.
                        Children.Clear();
                        Children.AddRange(combind);
                    }, Children.Select(child => child.Subject.Code)));
                });
            }
        }

        bool CheckAlreadyExists(LovTypeDto subject)
        {
            // True when any row holds the same subject object or the same code.
            return Children.Count(child => child.Subject == subject || child.Subject.Code.Equals(subject.Code)) > 0;
        }

        public int Count => Children.Count;

        public bool IsReadOnly => false;

        public void Add(ConsumeSubject item)
        {
            Children.Add(item);
        }
        public void Clear()
        {
            Children.Clear();
        }

        public bool Contains(ConsumeSubject item)
        {
            return Children.Contains(item);
        }

        public void CopyTo(ConsumeSubject[] array, int arrayIndex)
        {
            Children.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Appends one row per consuming record in the detail; a null list leaves Children as it
        /// is.
        /// </summary>
        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            if (customerDetail.CustomerConsumings != null)
            {
                Children.AddRange(customerDetail.CustomerConsumings.Select(item => new ConsumeSubject(this, item)));
            }
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // Each row builds its own CustomerConsuming; no rows yields an empty list rather than
            // null.
            customerFormParam.CustomerConsumings = Children.Select(child => child.GenerateCustomerConsuming()).ToList();
        }

        public System.Collections.Generic.IEnumerator<ConsumeSubject> GetEnumerator()
        {
            return Children.GetEnumerator();
        }

        public int IndexOf(ConsumeSubject item)
        {
            return Children.IndexOf(item);
        }

        public void Insert(int index, ConsumeSubject item)
        {
            Children.Insert(index, item);
        }

        public bool Remove(ConsumeSubject item)
        {
            return Children.Remove(item);
        }

        public void RemoveAt(int index)
        {
            Children.RemoveAt(index);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override bool CheckInput()
        {
            return true;
        }
    }

    /// <summary>
    /// One consuming-subject row: the chosen subject, the typed average spending and, for rows
    /// loaded from the server, the original record.
    /// </summary>
    public class ConsumeSubject
    {
        ConsumeSubjectList _parent;

        /// <summary>
        /// Wraps the record's code and name in a LovTypeDto, so loaded rows compare by code just
        /// like picked rows.
        /// </summary>
        public ConsumeSubject(ConsumeSubjectList parent, CustomerConsuming remoteConsuming) : this(parent, new LovTypeDto() { Code = remoteConsuming.ConsumingSubject, Name = remoteConsuming.ConsumingSubjectName })
        {
            RemoteExtra = remoteConsuming;
            // A zero or negative expense shows as an empty box rather than "0".
            AvrangeConsumption = remoteConsuming.AverageExpense > 0 ? remoteConsuming.AverageExpense.ToString() : null;
        }

        public ConsumeSubject(ConsumeSubjectList parent, LovTypeDto subject)
        {
            Subject = subject;
            _parent = parent;
        }

        public LovTypeDto Subject { get; }

        public string AvrangeConsumption { get; set; }

        /// <summary>
        /// Null for rows created from a new selection.
        /// </summary>
        CustomerConsuming RemoteExtra { get; }

        public CustomerConsuming GenerateCustomerConsuming()
        {
            // Empty or unparseable text leaves avrange at 0; for example "abc" sends 0.
            double.TryParse(AvrangeConsumption, out var avrange);
            if (RemoteExtra != null)
            {
                // The server record is updated in place and returned, so its other fields go back
                // unchanged.
                RemoteExtra.AverageExpense = avrange;
                return RemoteExtra;
            }
            else
            {
                return new CustomerConsuming()
                {
                    ConsumingSubject = Subject.Code,
                    ConsumingSubjectName = Subject.Name,
                    AverageExpense = avrange,
                };
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Goes through the parent's Remove, which takes the row out of Children.
                    _parent.Remove(this);
                });
            }
        }
    }

    /// <summary>
    /// Seat-count field that is required only for CKA customers whose child type id is not 121.
    /// </summary>
    public class RestSeatAmount : AddCustomerInputItem
    {
        /// <summary>
        /// Remembers the last CKA check so the child-type handler can combine it with the child id.
        /// </summary>
        bool _isCka;

        public override string Tip => "餐位数";

        public override Keyboard Keyboard => Keyboard.Numeric;

        public override string ErrorInputMessage => "请填写餐位数";

        public override KeyboardExtesion KeyboardExtesion => KeyboardExtesion.NumbericInteger;

        public RestSeatAmount(AddCustomerImpletation addCustomerImpletation)
        {
            addCustomerImpletation.CustomerTypeChanged += customerType =>
            {
                // Picking a type resets MustInput to the CKA result before any child type is
                // considered.
                MustInput = _isCka = customerType != null && customerType.IsCkaCustomer();
            };
            addCustomerImpletation.CustomerChildTypeChanged += childType =>
               {
                   // A null child type counts as not 121, so a CKA customer with no child type
                   // must still fill this in. A non-CKA customer never has to.
                   MustInput = _isCka && childType?.Id != 121L;
               };
            MustInput = false;
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail.RestCount()?.ToString();
            _isCka = customerDetail.IsCkaCustomer();
            // Applies the same rule as the event handlers, using the loaded detail.
            MustInput = _isCka && customerDetail.CustSmallTypeId != 121L;
            RaiseMustInputChanged();
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // Only whole numbers are written; "12.5" or empty text leaves the seat count on the
            // DTO untouched.
            if (int.TryParse(Content, out var restCount))
            {
                customerFormParam.SetRestCount(restCount);
            }
        }
    }

    public class TurnoverRate : AddCustomerInputItem
    {
        public TurnoverRate()
        {
            MustInput = false;
        }

        public override Keyboard Keyboard => Keyboard.Numeric;

        public override string Tip => "翻台率";

        public override string UnitText => "%" ;

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail.TurntableRate()?.ToString();
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // Text that fails decimal parsing is not written, so the DTO keeps its existing value.
            if (decimal.TryParse(Content, out var turnoverRate))
            {
                customerFormParam.SetTurntableRate(turnoverRate);
            }
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }
    }


    /// <summary>
    /// Average-spend field with the same rule for required input as RestSeatAmount: a CKA customer
    /// whose child type id is not 121.
    /// </summary>
    public class AverageCosumption : AddCustomerInputItem
    {
        bool _isCka;

        public override Keyboard Keyboard => Keyboard.Numeric;

        public override string Tip => "人均消费";

        public override string UnitText => "元";

        public override string ErrorInputMessage => "请填写人均消费";

        public AverageCosumption(AddCustomerImpletation addCustomerImpletation)
        {
            addCustomerImpletation.CustomerTypeChanged += customerType =>
            {
                MustInput = _isCka = customerType != null && customerType.IsCkaCustomer();
            };
            addCustomerImpletation.CustomerChildTypeChanged += childType =>
            {
                MustInput = _isCka && childType?.Id != 121L;
            };
            MustInput = false;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail.AverageExpense()?.ToString();
            _isCka = customerDetail.IsCkaCustomer();
            MustInput = _isCka && customerDetail.CustSmallTypeId != 121L;
            RaiseMustInputChanged();
            // Unlike RestSeatAmount, this also calls RaiseContentChanged after loading.
            RaiseContentChanged();
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // Decimal parsing accepts fractions such as "35.5"; invalid text leaves the DTO value
            // unchanged.
            if (decimal.TryParse(Content, out var averageCosumption))
            {
                customerFormParam.SetAverageExpense(averageCosumption);
            }
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }
    }

    public class AnnualTurnOver : AddCustomerInputItem
    {
        public AnnualTurnOver()
        {
            MustInput = false;
        }

        public override Keyboard Keyboard => Keyboard.Numeric;

        public override string Tip => "年营业额";

        public override string UnitText => "万元";

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail.AnnualTurnover()?.ToString();
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // As in TurnoverRate, only parseable text is written, with no unit conversion.
            if (decimal.TryParse(Content, out var annualTurnover))
            {
               customerFormParam.SetAnnualTurnover(annualTurnover);
            }
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }
    }
}
