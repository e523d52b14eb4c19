/*
 * Defines form items that edit a key-account condiment record (KaCondimentDto): cooperation way
 * and situation, a key-points text, up to two primary contacts, monthly visit count and the
 * assigned salesmen. Each item loads its state from the record in BackFillContentWithCustomerKv
 * and writes it back in CreateOrUpdateKvItem. Items that implement ILovSpread receive lookup lists
 * through UpdateLoveItems, which can also refresh the displayed name of an already chosen code.
 * The two cooperation items report changes through an IAddCustomerAssist. The salesman and contact
 * collections open pages or popups whose callbacks add entries back into the owning collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Models.AddCustomer;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.AddCustomer;
using LanvoBex.Mobile.Core.Views.Kv;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Kv;
using Xamarin.Forms;
using KaCondimentDto = LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment.KaCondimentDto;


namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment
{
	/// <summary>
	/// Single-select item whose value is a lookup code plus its display name, held separately in
	/// _currentCooperationTypeCode and Content.
	/// </summary>
	public class KvCoorperationWay : KaCondimentSelectItem, ILovSpread
    {
        /// <summary>
        /// Lookup code of the entry that means no cooperation, compared in the select callback and
        /// in UpdateLoveItems.
        /// </summary>
        private const string NO_COOPERATION_CODE = "5";
		private IAddCustomerAssist _customerAssist;
        private readonly string _lovTypeCode;
		/// <summary>
		/// Stays null until UpdateLoveItems runs; the select popup gets whatever list is held at
		/// the moment the command fires.
		/// </summary>
		private List<LovTypeDto> CooperationTypes;

        /// <summary>
        /// Captured in UpdateLoveItems from any entry carrying the no-cooperation code, whether or
        /// not that entry passes the filter; ChangeCooperationForce does nothing while it is null.
        /// </summary>
        private LovTypeDto _noCooperated;

        private string _currentCooperationTypeCode;
        public KvCoorperationWay(string lovTypeCode , IAddCustomerAssist customerAssist): base(Resource.CoorperationWay)
        {
            _lovTypeCode = lovTypeCode;
            MustInput = true;
            _customerAssist = customerAssist;
        }
        
        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            _currentCooperationTypeCode = customerKv?.CooperationType;
            Content = customerKv.CooperationTypeName;
        }
        /// <summary>
        /// Builds a new command on every read. The popup is seeded with the current code, and the
        /// callback stores the picked code and name before telling the assist whether the pick
        /// counts as cooperating, meaning its code differs from NO_COOPERATION_CODE.
        /// </summary>
        public override ICommand SelectItemCommand => new Command(async () => {
           var selectPage = new BaseSingleSelectPage(new SelectLovTypeViewModel(CooperationTypes,_currentCooperationTypeCode)
           {
               SelectCallback = lovType =>
               {
                   _currentCooperationTypeCode = lovType.Code;
                   Content = lovType.Name;
				   _customerAssist?.ChangeCooperationSituation(!String.Equals(lovType.Code, NO_COOPERATION_CODE));
               },
               SelectTitle = global::LanvoBex.Mobile.Core.Localizations.Resource.CoorperationWay,
           })
           {
               Title = global::LanvoBex.Mobile.Core.Localizations.Resource.CoorperationWay
           };
           await NavigationHelper.PushPopupAsync<BaseSingleSelectPage>(selectPage);
        });

        /// <summary>
        /// Brings the selection in line with a cooperation flag. With false, the no-cooperation
        /// entry is chosen. With true, a selection that is still the no-cooperation code (the same
        /// value as NO_COOPERATION_CODE) is cleared to no code and empty text. Any other selection
        /// is kept.
        /// </summary>
        public void ChangeCooperationForce(bool isCooperation)
        {
            if (_noCooperated != null)//修改不合作状态
            {
                if (!isCooperation)
                {
                    _currentCooperationTypeCode = _noCooperated.Code;
                    Content = _noCooperated.Name;
                }else if (String.Equals(_currentCooperationTypeCode, "5"))//合作状态
                {
                    _currentCooperationTypeCode =null;
                    Content = "";
                }
               
            }
        }

        public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            customerKv.CooperationType = _currentCooperationTypeCode;
            customerKv.CooperationTypeName = Content;
        }

		/// <summary>
		/// Keeps only valid entries whose LovTypeCode equals the code given to the constructor.
		/// While filtering, it refreshes Content if an entry's code matches the stored one, so a
		/// record filled in before the list arrived still shows the right name. A null list leaves
		/// CooperationTypes null.
		/// </summary>
		public void UpdateLoveItems(List<LovTypeDto> lovTypes)
		{
			CooperationTypes = lovTypes?.Where(lovType =>
			{
				var result = lovType.IsValid && string.Equals(_lovTypeCode, lovType.LovTypeCode);
				if (result && String.Equals(_currentCooperationTypeCode,lovType.Code))
				{
                    Content = lovType.Name;
				}

                if (String.Equals(lovType.Code, NO_COOPERATION_CODE))
                {
                    _noCooperated = lovType;
                }
                return result ;
			}).ToList();
		}
    }

	public class KvImportantAnUpdate : KaCondimentVerticalEditorItem
    {
        /// <summary>
        /// Required free-text item; MaxEms of 40 is applied through the base editor item.
        /// </summary>
        public KvImportantAnUpdate():base(Resource.KeyPonitAndUpdate)
        {
            MustInput = true;
            MaxEms = 40;
        }
        
        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            // Reads RrecommendProd and writes the same field back in CreateOrUpdateKvItem.
            Content = customerKv?.RrecommendProd;
        }

        public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            customerKv.RrecommendProd = Content;
        }
    }

	/// <summary>
	/// Two-option toggle between cooperated and not cooperated, backed by one flag; the first
	/// option passes true and the second passes false as the command parameter.
	/// </summary>
	public class KvCooperationSituation : KaCondimentDoubleOptionItem
	{
		private IAddCustomerAssist _addCustomerAssist;
		public KvCooperationSituation(IAddCustomerAssist addCustomerAssist) : base(Resource.CoorperationSituation)
		{
			_addCustomerAssist = addCustomerAssist;
			MustInput = false;
			FirstCheckCommandParameter = true;
			SecondCheckCommandParameter = false;
			FirstText = Resource.Coorperated;
			SecondText = Resource.UnCoorperated;
		}

		/// <summary>
		/// Shared handler for both options. It ignores non-bool parameters and re-taps of the
		/// option that is already selected, so the assist is told only about real changes.
		/// </summary>
		ICommand CheckCommand
		{
			get
			{
				return new Command((paramer) =>
				{
					if (paramer is bool tempValue)
					{
						if (tempValue != isCoorperated)
						{
							UpdateCorporationSituation(tempValue);
						}
					}
				});
			}
		}
		public override ICommand FirstCheckCommand
		{
			get
			{
				return new Command((param) =>
				{
					CheckCommand.Execute(param);
				});
			}
		}
		public override ICommand SecondCheckCommand
		{
			get
			{
				return new Command((param) =>
				{
					CheckCommand.Execute(param);
				});
			}
		}

		/// <summary>
		/// Starts as cooperated until a record is filled in.
		/// </summary>
		bool isCoorperated = true;

		public override bool FirstChecked => isCoorperated;

		public override bool SecondChecked => !isCoorperated;

		public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
		{
            UpdateCorporationSituation(customerKv.IsConsociation);
		}

		/// <summary>
		/// Raises change events for both checked properties, because one flag drives them as
		/// opposites, then notifies the assist. It runs from backfill as well as from taps, so
		/// loading a record also notifies.
		/// </summary>
		public void UpdateCorporationSituation(bool isCooperated)
		{
            isCoorperated = isCooperated;
			RaisePropertyChanged(nameof(FirstChecked));
			RaisePropertyChanged(nameof(SecondChecked));
			_addCustomerAssist?.OnChangeCooperationSituation(isCooperated);
		}
		public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
		{
			customerKv.IsConsociation = isCoorperated;
		}
	}

    /// <summary>
    /// Holds at most two contacts. They map onto the numbered ContactName1/ContactName2 field sets
    /// of the record.
    /// </summary>
    public class PrimaryContactor : NotificationObject, IAddKvItem, IKvGenerateItem<KaCondimentDto>, ILovSpread
    {
        public ObservableRangeCollection<PrimaryContactorItem> Contactors { get; } = new ObservableRangeCollection<PrimaryContactorItem>();

        List<LovTypeDto> contactorJobs;

        public AddKvItemType ItemType => AddKvItemType.AddPrimaryContactor;

        public string CheckErrorMessage => Resource.PleaseAddPrimaryContactor;

        /// <summary>
        /// Shows the add button only while fewer than two contacts exist. Code that changes
        /// Contactors calls CheckAddButtonVisible afterwards, because the count change does not
        /// raise this property by itself.
        /// </summary>
        public bool IsAddButtonVisible => Contactors.Count < 2;

        /// <summary>
        /// A contact slot is loaded only when its name is non-empty, so a record with just a second
        /// name still gives one entry, placed first.
        /// </summary>
        public void BackFillContentWithCustomerKv(KaCondimentDto customer)
        {
            if (!string.IsNullOrEmpty(customer.ContactName1))
            {
                var p1 = new PrimaryContactorItem(this, new KaPrimaryConcator
                {
                    Name = customer.ContactName1,
                    RoleName = customer.ContactRoleName1,
                    RoleCode = customer.ContactRole1,
                    TelNo = customer.ContactTel1,
                });
                Contactors.Add(p1);
            }
            if (!string.IsNullOrEmpty(customer.ContactName2))
            {
                var p2 = new PrimaryContactorItem(this, new KaPrimaryConcator
                {
                    Name = customer.ContactName2,
                    RoleName = customer.ContactRoleName2,
                    RoleCode = customer.ContactRole2,
                    TelNo = customer.ContactTel2,
                });
                Contactors.Add(p2);
            }
            CheckAddButtonVisible();
        }

        public bool CheckInput()
        {
            return Contactors.Count > 0;
        }
        public void CheckAddButtonVisible()
        {
            RaisePropertyChanged(nameof(IsAddButtonVisible));
        }
        /// <summary>
        /// Writes contact 1 from the first entry and contact 2 only when a second exists. With one
        /// entry, the second slot's fields are left as they were on the record. With none, nothing
        /// is written, and CheckInput reports false.
        /// </summary>
        public void CreateOrUpdateKvItem(KaCondimentDto customer)
        {
            if (CheckInput())
            {
                customer.ContactName1 = Contactors[0].Contactor.Name;
                customer.ContactRole1 = Contactors[0].Contactor.RoleCode;
                customer.ContactRoleName1 = Contactors[0].Contactor.RoleName;
                customer.ContactTel1 = Contactors[0].Contactor.TelNo;
                if (Contactors.Count > 1)
                {
                    customer.ContactName2 = Contactors[1].Contactor.Name;
                    customer.ContactRole2 = Contactors[1].Contactor.RoleCode;
                    customer.ContactRoleName2 = Contactors[1].Contactor.RoleName;
                    customer.ContactTel2 = Contactors[1].Contactor.TelNo;
                }
            }


        }

        #region Add And Edit

        public ICommand AddButtonCommand => new Command(() =>
        {
            OnAddPripmaryContactor();
        });

        /// <summary>
        /// The updateContactor parameter is passed to the input page, but the add button calls this
        /// with no argument. The page callback always appends a new item rather than replacing one.
        /// </summary>
        private async void OnAddPripmaryContactor(KaPrimaryConcator updateContactor = null)
        {
            if (IsAddButtonVisible)
            {
                await NavigationHelper.PushPageAsync(new InputPrimaryContactorPage(this.contactorJobs, updateContactor, (conactor) =>
                {
                    this.Contactors.Add(new PrimaryContactorItem(this, conactor));
                    CheckAddButtonVisible();
                }));
            }

        }
        #endregion

        public void UpdateLoveItems(List<LovTypeDto> lovTypes)
        {
            // Keeps only entries whose LovTypeCode is "ContactRole"; these become the role choices
            // on the input page.
            contactorJobs = lovTypes.Where(lovType => String.Equals(lovType.LovTypeCode, "ContactRole")).ToList();
        }
    }

    public class PrimaryContactorItem
    {
        PrimaryContactor _parent;
        public PrimaryContactorItem(PrimaryContactor parent, KaPrimaryConcator contactor)
        {
            Contactor = contactor;
            _parent = parent;
        }
        public KaPrimaryConcator Contactor { get; }

        /// <summary>
        /// Removes this entry from the parent list, then refreshes the add-button visibility, since
        /// the count may have dropped below two.
        /// </summary>
        public ICommand DeleteButtonCommand => new Command(() =>
        {
            _parent.Contactors.Remove(this);
            _parent.CheckAddButtonVisible();
        });
    }

    public class VisitTimesMonthly : KaCondimentInputEntryItem
    {
        public VisitTimesMonthly() : base(Resource.VisitTimesMonthly)
        {
            UnitText = Resource.TimesUnitText;
            Keyboard = Keyboard.Numeric;
        }
        public override KeyboardExtesion KeyboardExtesion => KeyboardExtesion.NumbericInteger;

        /// <summary>
        /// Zero or negative counts leave Content untouched, so the field shows empty rather than
        /// "0".
        /// </summary>
        public override void BackFillContentWithCustomerKv(KaCondimentDto customer)
        {
            if (customer.MonthVisits > 0)
            {
                Content = customer.MonthVisits.ToString();
            }
        }

        /// <summary>
        /// Text that does not parse as an integer (for example "" or "3.5") leaves MonthVisits as
        /// it was; "12" stores 12.
        /// </summary>
        public override void CreateOrUpdateKvItem(KaCondimentDto customer)
        {
            if (int.TryParse(this.Content, out int value))
            {
                customer.MonthVisits = value;
            }
        }
    }

    /// <summary>
    /// The first element is always the AddSalesmanItem placeholder added in the constructor, and
    /// real salesmen follow it. Counts and exports must skip that placeholder.
    /// </summary>
    public class SalesmanItems : ObservableRangeCollection<IAddItem<SalesmanListItemType>>, IKvGenerateItem<KaCondimentDto>
    {
        public SalesmanItems(KaCustomerType kaCustomerType)
        {
            Add(new AddSalesmanItem(this));
            this.KaCustomerType = kaCustomerType;
        }
        public KaCustomerType KaCustomerType { get; }

        public string CheckErrorMessage => Resource.AtLeastOneEmploy;

        /// <summary>
        /// Skips an employee whose EmpId is already present, so backfill and repeated picks cannot
        /// duplicate a salesman.
        /// </summary>
        public void AddSalesmanItem(SalesmanItem salesmanItem)
        {
            if (this.Where(item => item is SalesmanItem salesman && salesman.Employ.EmpId == salesmanItem.Employ.EmpId).Count() <= 0)
            {
                Add(salesmanItem);
            }
        }
        public void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            customerKv?.KACustomerEmployeeRlsDto?.ForEach(emp =>
            {
                this.AddSalesmanItem(new SalesmanItem(this, emp));
            });
        }

        /// <summary>
        /// Subtracts the placeholder. A list holding only the add entry has Count 1, giving 0, so
        /// the check fails and CheckErrorMessage applies.
        /// </summary>
        public bool CheckInput()
        {
            return this.Count - 1 > 0;
        }

        public void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            // Exports only Salesman-type entries, which drops the placeholder, and replaces the
            // record's employee list entirely.
            customerKv.KACustomerEmployeeRlsDto = this.Where(item => item.ItemType == SalesmanListItemType.Salesman).Select(item => ((SalesmanItem)item).Employ).ToList();

        }
    }

    public class SalesmanItem : ViewModelBase, IAddItem<SalesmanListItemType>
    {
        private SalesmanItems _parent;
        public KAEmployeeDto Employ { get; set; }

        public string EmloyeeTip { get; set; }

        public SalesmanItem(SalesmanItems parent, KAEmployeeDto employ)
        {
            this._parent = parent;
            Employ = employ;
            this.Name = employ.EmpName;
            this.SalesCode = employ.EmpCode;
            this.IsEnable = employ.IsValid;
            this.Remark = employ.Remark;
            this.OrgName = employ.OrgName;
            // Builds the tip from OrgName, then " | Remark" when a remark exists, then " | " plus
            // a fixed label for default employees. OrgName "North" with remark "A" and the default
            // flag gives "North | A | " followed by that label.
            var stringBuilder = new System.Text.StringBuilder(employ.OrgName);
            if (!String.IsNullOrEmpty(employ.Remark))
            {
                stringBuilder.Append(" | ").Append(employ.Remark);
            }

            if(employ.IsDefault)
                stringBuilder.Append(" | ").Append("默认");

            this.EmloyeeTip = stringBuilder.ToString();
        }
        public string Name { get; set; }

        public string Id { get; set; }

        public string SalesCode { get; set; }

        public string OrgName { get; set; }

        public bool IsEnable { get; set; }

        public string Remark { get; set; }

        #region Implement IAddItem

        public SalesmanListItemType ItemType => SalesmanListItemType.Salesman;

        #endregion

        /// <summary>
        /// Removes only from the parent collection; nothing else is recalculated.
        /// </summary>
        public ICommand DeleteCommand => new Command(() =>
        {
            this._parent.Remove(this);
        });
    }

    public class AddSalesmanItem : IAddItem<SalesmanListItemType>
    {
        private SalesmanItems _parent;
        public AddSalesmanItem(SalesmanItems parent)
        {
            _parent = parent;
        }
        #region Implement IAddItem

        public SalesmanListItemType ItemType => SalesmanListItemType.AddSalesman;

        #endregion


        /// <summary>
        /// Computes canAddDefault as true when any current salesman is a default employee, and
        /// passes it to the picker page as is. The employee-type filter is Wholesaler for dealers
        /// and Terminal for retail; any other customer type sends an empty list.
        /// </summary>
        public ICommand AddSalesmanCommand => new Command(async () =>
        {
            var canAddDefault = _parent.Where(item =>
            item is SalesmanItem
            && ((SalesmanItem)item).Employ.IsDefault).Count() > 0;

            var empType = new List<EmployeeCustomerType>();
            if(_parent.KaCustomerType == KaCustomerType.Dealer)
            {
                empType.Add(EmployeeCustomerType.Wholesaler);
            }else if(_parent.KaCustomerType == KaCustomerType.Retail)
            {
                empType.Add(EmployeeCustomerType.Terminal);
            }
            await NavigationHelper.PushPageAsync(new AddKaEmployeePage(employ =>
            {
                // Returns early on a duplicate EmpId. AddSalesmanItem repeats the same check, so
                // either one alone keeps the list unique.
                if (_parent.Where(salesmanIte => salesmanIte is SalesmanItem salesmanItem
                    && salesmanItem.Employ.EmpId == employ.EmpId
                    ).FirstOrDefault() != null)
                {
                    return;
                }
                else
                {
                    _parent.AddSalesmanItem(new SalesmanItem(_parent, employ));
                }
            },empType,canAddDefault)).ConfigureAwait(true);

        });
    }
}
