/*
 * Binds fields of a CustomerKvDto to rows of the add-customer form. BackFillContentWithCustomerKv
 * loads DTO values into each item's displayed state, commands change that state, and
 * CreateOrUpdateKvItem writes it back. The select items get their option lists through
 * UpdateLoveItems, which filters by LovTypeCode. Choosing a cooperation way reports a flag to
 * IAddCustomerAssist. The restaurant and consumer goods items keep the rice, noodles and oil picks
 * as GoodsTypes flags in an int and turn them into KACustomerConsProds entries. SalesmanItems is a
 * collection whose first entry is an add row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Models.AddCustomer;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Core.Views.AddCustomer;

namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    /// <summary>
    /// Required single-select row for the customer's affiliation. The chosen code and its displayed
    /// name (Content) are kept separately and written back as a pair.
    /// </summary>
    public class KvCustomerSituationBelong : AddKvSelectItem, ILovSpread
    {
        public KvCustomerSituationBelong() : base(Localizations.Resource.CustomerSitautionBelong)
        {
            MustInput = true;
        }

        /// <summary>
        /// Options of type "Affiliation", filled by UpdateLoveItems; stays null until that runs and
        /// is handed as-is to the selection popup.
        /// </summary>
        List<LovTypeDto> Affiliations;

        /// <summary>
        /// Code of the chosen affiliation; kept so UpdateLoveItems can refresh Content from a newer
        /// list.
        /// </summary>
        string _currentAffiliationCode;

        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            _currentAffiliationCode = customerKv?.Affiliation;
            Content = customerKv.AffiliationName;
        }

        /// <summary>
        /// A new Command is built on every read of the property. The popup gets the current list
        /// and code so it can mark the current choice, and its callback updates both code and name.
        /// </summary>
        public override ICommand SelectItemCommand => new Command(async () =>
        {
            var baseSingleSelectPage = new BaseSingleSelectPage(new SelectLovTypeViewModel(Affiliations, _currentAffiliationCode)
            {
                SelectCallback = lovType =>
                {
                    _currentAffiliationCode = lovType.Code;
                    Content = lovType.Name;
                },
                SelectTitle = Localizations.Resource.CustomerSitautionBelong
            }, false)
            {
                Title = Localizations.Resource.CustomerSitautionBelong
            };
            await NavigationHelper.PushPopupAsync(baseSingleSelectPage);
        });

        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            customerKv.Affiliation = _currentAffiliationCode;
            customerKv.AffiliationName = Content;
        }

        /// <summary>
        /// Keeps only entries whose LovTypeCode is "Affiliation". While filtering, a match on the
        /// current code also resets Content to that entry's Name; for example, current code "A1"
        /// and an Affiliation entry A1 named X makes Content X. A null list leaves Affiliations
        /// null.
        /// </summary>
        public void UpdateLoveItems(List<LovTypeDto> lovTypes)
        {
            Affiliations = lovTypes?.Where(lovType =>
            {
                var isAffiliation = String.Equals("Affiliation", lovType.LovTypeCode);
                if (isAffiliation && String.Equals(_currentAffiliationCode, lovType.Code))
                {
                    Content = lovType.Name;
                }
                return isAffiliation;
            })?.ToList();
        }
    }

    /// <summary>
    /// Required single-select row for the cooperation type. Besides storing code and name, it tells
    /// IAddCustomerAssist whether the customer counts as cooperating.
    /// </summary>
    public class KvCoorperationWay : AddKvSelectItem, ILovSpread
    {
        /// <summary>
        /// A selection with this code reports false to OnChangeCooperationSituation; any other code
        /// reports true.
        /// </summary>
        private const string NO_COOPERATION_CODE = "5";
        public KvCoorperationWay(IAddCustomerAssist customerAssist) : base(Localizations.Resource.CoorperationWay)
        {
            MustInput = true;
            _customerAssist = customerAssist;
        }

        List<LovTypeDto> CooperationTypes;
        string _currentCooperationTypeCode;
        IAddCustomerAssist _customerAssist;

        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            _currentCooperationTypeCode = customerKv?.CooperationType;
            Content = customerKv.CooperationTypeName;
            // Only a false IsConsociation is forwarded (as false); a true value sends no
            // notification on back-fill.
            if (!customerKv.IsConsociation)
            {
                _customerAssist?.OnChangeCooperationSituation(customerKv.IsConsociation);
            }
        }

        public override ICommand SelectItemCommand => new Command(async () =>
        {
            var baseSingleSelectPage = new BaseSingleSelectPage(new SelectLovTypeViewModel(CooperationTypes, _currentCooperationTypeCode)
            {
                SelectCallback = lovType =>
                {
                    _currentCooperationTypeCode = lovType.Code;
                    Content = lovType.Name;
                    // Example: picking code "5" passes false, picking "3" passes true.
                    _customerAssist?.OnChangeCooperationSituation(!string.Equals(lovType.Code, NO_COOPERATION_CODE));
                },
                SelectTitle = Localizations.Resource.CoorperationWay
            }, false)
            {
                Title = Localizations.Resource.CoorperationWay
            };
            await NavigationHelper.PushPopupAsync(baseSingleSelectPage);
        });

        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            customerKv.CooperationType = _currentCooperationTypeCode;
            customerKv.CooperationTypeName = Content;
        }

        public void UpdateLoveItems(List<LovTypeDto> lovTypes)
        {
            CooperationTypes = lovTypes?.Where(lovType =>
            {
                // Unlike the affiliation filter, entries must also be IsValid to be offered or to
                // reset Content.
                var isCooperationType = lovType.IsValid && string.Equals("CooperationType", lovType.LovTypeCode);
                if (isCooperationType && String.Equals(_currentCooperationTypeCode, lovType.Code))
                {
                    Content = lovType.Name;
                }
                return isCooperationType;
            })?.ToList();
        }
    }

    /// <summary>
    /// Required multi-line text row stored in RrecommendProd, limited through MaxEms = 40.
    /// </summary>
    public class KvImportantAnUpdate : AddKvInputVerticalEditorItem
    {
        public KvImportantAnUpdate() : base(Localizations.Resource.KeyPonitAndUpdate)
        {
            MustInput = true;
            MaxEms = 40;
        }

        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            Content = customerKv?.RrecommendProd;
        }

        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            customerKv.RrecommendProd = Content;
        }
    }

    /// <summary>
    /// Two-option row showing cooperated or not. Both check commands are null, so the row has no
    /// command of its own to change the state. The flag starts true and changes only through
    /// UpdateCooprationSituation.
    /// </summary>
    public class KvCoorperationSitaution : AddKvDoubleOptionItem
    {
        private bool isCoorperated = true;
        public KvCoorperationSitaution() : base(Localizations.Resource.CoorperationSituation)
        {
            MustInput = false;
            FirstCheckCommandParameter = true;
            SecondCheckCommandParameter = false;
            FirstText = Localizations.Resource.Coorperated;
            SecondText = Localizations.Resource.UnCoorperated;
       }

        public override ICommand FirstCheckCommand => null;
        public override ICommand SecondCheckCommand => null;

        public override bool FirstChecked => isCoorperated;

        public override bool SecondChecked => !isCoorperated;

        /// <summary>
        /// Nothing is read from the DTO here; the displayed state comes only from
        /// UpdateCooprationSituation.
        /// </summary>
        public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
        }

        /// <summary>
        /// Both Checked properties derive from the one flag, so both are raised.
        /// </summary>
        public void UpdateCooprationSituation(bool isCooperated)
        {
            isCoorperated = isCooperated;
            RaisePropertyChanged(nameof(FirstChecked));
            RaisePropertyChanged(nameof(SecondChecked));
        }

        public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            customerKv.IsConsociation = isCoorperated;
        }
    }

	/// <summary>
	/// Three-option restaurant row for rice, noodles and oil. The options toggle independently and
	/// are kept as GoodsTypes flags in types.
	/// </summary>
	public class KvRestruantType : AddKvTribleOptionItem
	{
		/// <summary>
		/// Flag set of the selected goods; 0 means none.
		/// </summary>
		int types = 0;
		public KvRestruantType() : base(Localizations.Resource.RestruantType)
		{
			MustInput = false;
			FirstText = Localizations.Resource.Rice;
			SecondText = Localizations.Resource.Noodles;
			ThridText = Localizations.Resource.Oil;
            // Toggles rice once from the empty set, so a new item starts with rice selected.
            UpdateRiceCheck();
        }

		public override ICommand FirstCheckCommand => new Command(() =>
		{
            UpdateRiceCheck();
		});

		/// <summary>
		/// Flips rice: removes it if it is currently contained, otherwise adds it, then refreshes
		/// the binding. The noodle and oil methods below follow the same pattern.
		/// </summary>
		void UpdateRiceCheck()
		{
			if (FirstChecked)
			{
				GoodsTypes.Rice.RemoveSelfTo(ref types);
			}
			else
			{
				GoodsTypes.Rice.AddSelfTo(ref types);
			}
			RaisePropertyChanged(nameof(FirstChecked));
		}

		public override ICommand SecondCheckCommand => new Command(() =>
		{
            UpdateNoodlesCheck();
		});

		void UpdateNoodlesCheck()
		{
			if (SecondChecked)
			{
				GoodsTypes.Noodles.RemoveSelfTo(ref types);
			}
			else
			{
				GoodsTypes.Noodles.AddSelfTo(ref types);
			}
			RaisePropertyChanged(nameof(SecondChecked));
		}

		public override ICommand ThridCheckCommand => new Command(() =>
		{
            UpdateOilCheck();
		});

		void UpdateOilCheck()
		{
			if (ThridChecked)
			{
				GoodsTypes.Oil.RemoveSelfTo(ref types);
			}
			else
			{
				GoodsTypes.Oil.AddSelfTo(ref types);
			}
			RaisePropertyChanged(nameof(ThridChecked));
		}

		public override bool FirstChecked => GoodsTypes.Rice.ContainsSelf(types);

		public override bool SecondChecked => GoodsTypes.Noodles.ContainsSelf(types);

		public override bool ThridChecked => GoodsTypes.Oil.ContainsSelf(types);

		/// <summary>
		/// Builds the flags in a local and assigns them once, so the selection read from the DTO
		/// replaces the current one, including the rice set by the constructor. Entries with an
		/// empty Value are skipped. Codes are matched against the RestRice, RestNoodles and RestOil
		/// models.
		/// </summary>
		public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
		{
			int backType = 0;
			customerKv.KACustomerConsProds?.ForEach(conProd =>
			{
				if (!string.IsNullOrEmpty(conProd.Value))
				{
					if (string.Equals(conProd.ConsProdCode, KAcustomerconsprodModels.RestRice.ConsProdCode))
					{
						GoodsTypes.Rice.AddSelfTo(ref backType);
					}
					else if (String.Equals(conProd.ConsProdCode, KAcustomerconsprodModels.RestNoodles.ConsProdCode))
					{
						GoodsTypes.Noodles.AddSelfTo(ref backType);
					}
					else if (string.Equals(conProd.ConsProdCode, KAcustomerconsprodModels.RestOil.ConsProdCode))
					{
						GoodsTypes.Oil.AddSelfTo(ref backType);
					}
				}
			});
			types = backType;
			RaisePropertyChanged(nameof(FirstChecked));
			RaisePropertyChanged(nameof(SecondChecked));
			RaisePropertyChanged(nameof(ThridChecked));
		}

		/// <summary>
		/// Creates the list if it is null, then appends one model entry for each selected flag.
		/// Existing entries are left in place and the new ones are added after them.
		/// </summary>
		public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
		{
			if (customerKv.KACustomerConsProds == null)
			{
				customerKv.KACustomerConsProds = new List<Kacustomerconsprod>();
			}
			if (GoodsTypes.Rice.ContainsSelf(types))
			{
				customerKv.KACustomerConsProds.Add(KAcustomerconsprodModels.RestRice);
			}
			if (GoodsTypes.Noodles.ContainsSelf(types))
			{
				customerKv.KACustomerConsProds.Add(KAcustomerconsprodModels.RestNoodles);
			}
			if (GoodsTypes.Oil.ContainsSelf(types))
			{
				customerKv.KACustomerConsProds.Add(KAcustomerconsprodModels.RestOil);
			}
		}
	}

	/// <summary>
	/// Free-text row for other restaurant goods, stored as a "CaterOther" entry in
	/// KACustomerConsProds.
	/// </summary>
	public class KvRestruantOther : AddKvInputEditorItem
	{
		public KvRestruantOther() : base(Localizations.Resource.RestruantOther)
		{
			MustInput = false;
			MaxEms = 40;
		}

		public override string PlaceHolder => Localizations.Resource.PlaceHolderOtherProduct;

		public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
		{
			// Every matching entry assigns Content, so the last "CaterOther" entry wins.
			customerKv.KACustomerConsProds?.ForEach(consProd =>
			{
				if (String.Equals(consProd.ConsProdCode, "CaterOther"))
				{
					Content = consProd.Value;
				}
			});
		}

		/// <summary>
		/// Adds an entry only for non-empty text. There is no null check, so KACustomerConsProds
		/// must already exist, for example created by KvRestruantType's CreateOrUpdateKvItem.
		/// </summary>
		public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
		{
			if (!string.IsNullOrEmpty(Content))
			{
				customerKv.KACustomerConsProds.Add(KAcustomerconsprodModels.RestOther(Content));
			}
		}
	}

	/// <summary>
	/// Same three-flag logic as KvRestruantType, but mapped to the ConsumeRice, ConsumeNoodles and
	/// ConsumeOil models for the customer's consumed goods.
	/// </summary>
	public class KvCustomGoodsType : AddKvTribleOptionItem
	{
		int types = 0;
		public KvCustomGoodsType() : base(Localizations.Resource.CustomerGoodsType)
		{
			MustInput = false;
			FirstText = Localizations.Resource.Rice;
			SecondText = Localizations.Resource.Noodles;
			ThridText = Localizations.Resource.Oil;
            // Starts with rice selected, as in KvRestruantType.
            UpdateRiceCheck();
		}

		public override ICommand FirstCheckCommand => new Command(() =>
		{
            UpdateRiceCheck();
		});

		void UpdateRiceCheck()
		{
			if (FirstChecked)
			{
				GoodsTypes.Rice.RemoveSelfTo(ref types);
			}
			else
			{
				GoodsTypes.Rice.AddSelfTo(ref types);
			}
			RaisePropertyChanged(nameof(FirstChecked));
		}

		public override ICommand SecondCheckCommand => new Command(() =>
		{
            UpdateNoodlesCheck();
		});

		void UpdateNoodlesCheck()
		{
			if (SecondChecked)
			{
				GoodsTypes.Noodles.RemoveSelfTo(ref types);
			}
			else
			{
				GoodsTypes.Noodles.AddSelfTo(ref types);
			}
			RaisePropertyChanged(nameof(SecondChecked));
		}

		public override ICommand ThridCheckCommand => new Command(() =>
		{
            UpdateOilCheck();
		});

		void UpdateOilCheck()
		{
			if (ThridChecked)
			{
				GoodsTypes.Oil.RemoveSelfTo(ref types);
			}
			else
			{
				GoodsTypes.Oil.AddSelfTo(ref types);
			}
			RaisePropertyChanged(nameof(ThridChecked));
		}

		public override bool FirstChecked => GoodsTypes.Rice.ContainsSelf(types);

		public override bool SecondChecked => GoodsTypes.Noodles.ContainsSelf(types);

		public override bool ThridChecked => GoodsTypes.Oil.ContainsSelf(types);

		/// <summary>
		/// Replaces the selection with the flags found among the Consume* codes that have a
		/// non-empty Value.
		/// </summary>
		public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
		{
			int backType = 0;
			customerKv.KACustomerConsProds?.ForEach(conProd =>
			{
				if (!string.IsNullOrEmpty(conProd.Value))
				{
					if (string.Equals(conProd.ConsProdCode, KAcustomerconsprodModels.ConsumeRice.ConsProdCode))
					{
						GoodsTypes.Rice.AddSelfTo(ref backType);
					}
					else if (String.Equals(conProd.ConsProdCode, KAcustomerconsprodModels.ConsumeNoodles.ConsProdCode))
					{
						GoodsTypes.Noodles.AddSelfTo(ref backType);
					}
					else if (string.Equals(conProd.ConsProdCode, KAcustomerconsprodModels.ConsumeOil.ConsProdCode))
					{
						GoodsTypes.Oil.AddSelfTo(ref backType);
					}
				}
			});
			types = backType;
			RaisePropertyChanged(nameof(FirstChecked));
			RaisePropertyChanged(nameof(SecondChecked));
			RaisePropertyChanged(nameof(ThridChecked));
		}

		/// <summary>
		/// Appends a Consume* entry for each selected flag after any entries already in the list.
		/// </summary>
		public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
		{
			if (customerKv.KACustomerConsProds == null)
			{
				customerKv.KACustomerConsProds = new List<Kacustomerconsprod>();
			}
			if (GoodsTypes.Rice.ContainsSelf(types))
			{
				customerKv.KACustomerConsProds.Add(KAcustomerconsprodModels.ConsumeRice);
			}
			if (GoodsTypes.Noodles.ContainsSelf(types))
			{
				customerKv.KACustomerConsProds.Add(KAcustomerconsprodModels.ConsumeNoodles);
			}
			if (GoodsTypes.Oil.ContainsSelf(types))
			{
				customerKv.KACustomerConsProds.Add(KAcustomerconsprodModels.ConsumeOil);
			}
		}
	}

	/// <summary>
	/// Free-text row for other consumed goods, stored as a "ConsumeOther" entry; the last match
	/// wins on back-fill.
	/// </summary>
	public class KvCustomGoodsOther : AddKvInputEditorItem
	{
		public KvCustomGoodsOther() : base(Localizations.Resource.CustomerGoodsOther)
		{
			MustInput = false;
			MaxEms = 40;
		}

		public override string PlaceHolder => Localizations.Resource.PlaceHolderOtherProduct;

		public override void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
		{
			customerKv.KACustomerConsProds?.ForEach(consProd =>
			{
				if (String.Equals(consProd.ConsProdCode, "ConsumeOther"))
				{
					Content = consProd.Value;
				}
			});
		}

		public override void CreateOrUpdateKvItem(CustomerKvDto customerKv)
		{
			// Like KvRestruantOther, this needs KACustomerConsProds to be non-null already.
			if (!string.IsNullOrEmpty(Content))
			{
				customerKv.KACustomerConsProds.Add(KAcustomerconsprodModels.ConsumeOther(Content));
			}
		}
	}

    /// <summary>
    /// Salesman items.
    /// </summary>
    public class SalesmanItems : ObservableRangeCollection<IAddItem<SalesmanListItemType>>, IKvGenerateItem<CustomerKvDto>
    {
        /// <summary>
        /// Starts with the add row as its only entry, so salesmen added later come after it.
        /// </summary>
        public SalesmanItems()
        {
            this.Add(new AddSalesmanItem(this));
        }
        public string CheckErrorMessage => Localizations.Resource.AtLeastOneEmploy;

        public void AddSalesmanItem(SalesmanItem salesmanItem)
        {
            this.Add(salesmanItem);
        }
        /// <summary>
        /// Appends one SalesmanItem per employee relation without clearing, so existing rows stay.
        /// </summary>
        public void BackFillContentWithCustomerKv(CustomerKvDto customerKv)
        {
            customerKv?.KACustomerEmployeeRlsDto?.ForEach(emp =>
            {
                this.AddSalesmanItem(new SalesmanItem(this, emp));
            });
        }

        /// <summary>
        /// Subtracting one discounts the add row. Example: the add row plus one salesman gives 2 -
        /// 1 = 1 &gt; 0, which is true; the add row alone gives 0, which is false.
        /// </summary>
        public bool CheckInput()
        {
            return this.Count - 1 > 0;
        }

        /// <summary>
        /// Replaces the DTO's employee list with the Employ of every Salesman-type item, so the add
        /// row is left out.
        /// </summary>
        public void CreateOrUpdateKvItem(CustomerKvDto customerKv)
        {
            customerKv.KACustomerEmployeeRlsDto = this.Where(item => item.ItemType == SalesmanListItemType.Salesman)
                                                        .Select(item => (item as SalesmanItem).Employ).ToList();
        }
    }

}
