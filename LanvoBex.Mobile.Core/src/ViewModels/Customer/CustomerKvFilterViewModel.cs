/*
 * Drives a customer filter popup. Load asks IKaService for lookup values matching the employee's
 * customer kinds and turns them into customer-type and cooperation-type chips, keeping the first
 * six of each visible and parking the rest in hidden lists that the expand commands append or
 * remove. FilterButtonClickCommand toggles a tapped chip and tells its siblings, and
 * SubmitFilterCommand collects every selected chip into a CustomerKvFilterResult for
 * SubmitFilterCallback before closing the popup. Set AlreadySelect only after Load has filled the
 * lists, for example from its loaded callback, because it marks only chips already present.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.Customer {
  public class CustomerKvFilterViewModel : ViewModelBase {
    /// <summary>
    /// Fetched once in the constructor and used only by Load to query lookup values.
    /// </summary>
    readonly IKaService _service;

    /// <summary>
    /// Backing field for AlreadySelect; assigning it directly stores the result without marking any
    /// chips.
    /// </summary>
    public CustomerKvFilterResult _alreadySelect;

    /// <summary>
    /// The two fixed cooperation-state chips; SubmitFilterCommand reports the first selected one as
    /// CooperationState.
    /// </summary>
    public List<BaseCooperationItem> CoorperationStatus { get; set; } = new List<BaseCooperationItem> {
      new CoorperationCoorperated(),
      new CoorperationUnCoorperate()
    };

    /// <summary>
    /// Bound chips: Load adds the first six customer types here, and ExpandCustomerTypesCommand
    /// appends or removes the hidden ones.
    /// </summary>
    public ObservableRangeCollection<CustomerTypeFilterItem> CustomerTypes { get; set; } = new ObservableRangeCollection<CustomerTypeFilterItem>();

    public ObservableRangeCollection<CooperationTypeFilterItem> CooperationTypes { get; set; } = new ObservableRangeCollection<CooperationTypeFilterItem>();

    /// <summary>
    /// Customer-type chips from the seventh onward, kept out of CustomerTypes while the section is
    /// collapsed.
    /// </summary>
    List<CustomerTypeFilterItem> ExpandCustmerTypes { get; set; } = new List<CustomerTypeFilterItem>();

    List<CooperationTypeFilterItem> ExpandCooperationTypes { get; set; } = new List<CooperationTypeFilterItem>();

    /// <summary>
    /// Three fixed next-visit chips with values 1, 2 and 3 in columns 0, 1 and 2; row defaults to
    /// 0.
    /// </summary>
    public List<NextVisitTypeItem> NextVisitTypes { get; set; } = new List<NextVisitTypeItem> {
      new NextVisitTypeItem("今天", 1, 0),
      new NextVisitTypeItem("明天", 2, 1),
      new NextVisitTypeItem("后天", 3, 2)
    };

    public CustomerKvFilterViewModel() {
      this._service = GetService<IKaService>();
    }

    /// <summary>
    /// Marks IsSelect true on each chip whose Value equals a chip in the given result; it never
    /// sets false, so earlier marks stay. Only CustomerTypes and CooperationTypes are scanned, so
    /// chips in the hidden expand lists are not marked. A null result, or a null list inside it,
    /// skips that group.
    /// </summary>
    public CustomerKvFilterResult AlreadySelect {
      get => _alreadySelect;
      set {
        _alreadySelect = value;

        if (value != null) {
          if (value.CooperationState != null) {
            this.CoorperationStatus.ForEach(cooperation => {
              if (cooperation.Value == value.CooperationState.Value) {
                cooperation.IsSelect = true;
              }
            });
          }

          // Each visible chip is compared with every selected chip, so a chip is marked once
          // however many times its Value repeats.
          if (value.CustomerTypes != null) {
            this.CustomerTypes.ForEach(customerType => {
              value.CustomerTypes.ForEach(selected => {
                if (customerType.Value == selected.Value) {
                  customerType.IsSelect = true;
                }
              });
            });
          }

          if (value.CooperationWays != null) {
            this.CooperationTypes.ForEach(coopWay => {
              value.CooperationWays.ForEach(selected => {
                if (coopWay.Value == selected.Value) {
                  coopWay.IsSelect = true;
                }
              });
            });
          }

          if (value.NextVisitTypes != null) {
            this.NextVisitTypes.ForEach(item => {
              value.NextVisitTypes.ForEach(selected => {
                if (item.Value == selected.Value) {
                  item.IsSelect = true;
                }
              });
            });
          }
        }
      }
    }
    /// <summary>
    /// 客户类型是否展开
    /// </summary>
    bool _isCustomerTypeExpand;

    /// <summary>
    /// 合作方式是否展开
    /// </summary>
    bool _isCooperationTypeExpand;
    /// <summary>
    /// 客户类型是否显示展开折叠按钮
    /// </summary>
    bool _isCustomerTypeButtonVisible;
    /// <summary>
    /// 合作方式是否显示展开折叠按钮
    /// </summary>
    bool _isCooperationTypeButtonVisible;

    public bool IsCustomerTypeExpand {
      get => _isCustomerTypeExpand;
      set => SetProperty(ref _isCustomerTypeExpand, value);
    }

    public bool IsCooperationTypeExpand {
      get => _isCooperationTypeExpand;
      set => SetProperty(ref _isCooperationTypeExpand, value);
    }

    /// <summary>
    /// 客户类型是否显示展开折叠按钮
    /// </summary>
    public bool IsCustomerTypeButtonVisible {
      get => _isCustomerTypeButtonVisible;
      set => SetProperty(ref _isCustomerTypeButtonVisible, value);
    }

    /// <summary>
    /// 合作方式是否显示展开折叠按钮
    /// </summary>
    public bool IsCooperationTypeButtonVisible {
      get => _isCooperationTypeButtonVisible;
      set => SetProperty(ref _isCooperationTypeButtonVisible, value);
    }

    /// <summary>
    /// 确认
    /// </summary>
    public Action<CustomerKvFilterResult> SubmitFilterCallback { get; set; }

    public Action CancelCallback { get; set; }

    /// <summary>
    /// The property returns a new Command on each read. Toggling first flips the flag, then appends
    /// the same hidden instances or removes them, so their selection survives collapsing.
    /// </summary>
    public ICommand ExpandCooperationCommand => new Command(() => {
      IsCooperationTypeExpand = !IsCooperationTypeExpand;

      if (IsCooperationTypeExpand) {
        CooperationTypes.AddRange(ExpandCooperationTypes, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
      } else {
        CooperationTypes.RemoveRange(ExpandCooperationTypes, System.Collections.Specialized.NotifyCollectionChangedAction.Reset);
      }
    });

    public ICommand ExpandCustomerTypesCommand => new Command(() => {
      IsCustomerTypeExpand = !IsCustomerTypeExpand;

      if (IsCustomerTypeExpand) {
        CustomerTypes.AddRange(ExpandCustmerTypes, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
      } else {
        CustomerTypes.RemoveRange(ExpandCustmerTypes, System.Collections.Specialized.NotifyCollectionChangedAction.Reset);
      }
    });

    /// <summary>
    /// Dispatches on the runtime type of the tapped chip; any other parameter is ignored. The
    /// chip's IsSelect flips, and only when it turns on is every other chip in the same group sent
    /// OtherItemClick with the new Value. For customer and cooperation types only the visible
    /// collection is walked, so hidden chips are not told while collapsed.
    /// </summary>
    public ICommand FilterButtonClickCommand => new Command(item => {
      if (item is BaseCooperationItem mItem) {
        mItem.IsSelect = !mItem.IsSelect;

        if (mItem.IsSelect) {
          foreach (var coorperationItem in this.CoorperationStatus) {
            if (coorperationItem != mItem) {
              coorperationItem.OtherItemClick(mItem.Value);
            }
          }
        }
      } else if (item is CustomerTypeFilterItem customerTypeFilterItem) {
        customerTypeFilterItem.IsSelect = !customerTypeFilterItem.IsSelect;

        if (customerTypeFilterItem.IsSelect) {
          foreach (var customerType in this.CustomerTypes) {
            if (customerType != customerTypeFilterItem) {
              customerType.OtherItemClick(customerTypeFilterItem.Value);
            }
          }
        }
      } else if (item is CooperationTypeFilterItem coopWay) {
        coopWay.IsSelect = !coopWay.IsSelect;

        if (coopWay.IsSelect) {
          foreach (var way in this.CooperationTypes) {
            if (way != coopWay) {
              way.OtherItemClick(coopWay.Value);
            }
          }
        }
      } else if (item is NextVisitTypeItem nextVisitTypeItem) {
        nextVisitTypeItem.IsSelect = !nextVisitTypeItem.IsSelect;

        if (nextVisitTypeItem.IsSelect) {
          foreach (var nextVisit in this.NextVisitTypes) {
            if (nextVisit != nextVisitTypeItem) {
              nextVisit.OtherItemClick(nextVisitTypeItem.Value);
            }
          }
        }
      }
    });

    public ICommand SubmitFilterCommand => new Command(async () => {
      // Find gives the first selected state chip, or null when none is selected.
      var selectedCooperationState = this.CoorperationStatus.Find(item => item.IsSelect);
      // Visible chips are read, plus the hidden expand list while it is collapsed.
      var selectedCustomerTypes = this.CustomerTypes.Concat(IsCustomerTypeExpand ? new List<CustomerTypeFilterItem>() : ExpandCustmerTypes).Where(item => item.IsSelect).ToList();
      var selectedCooperationWays = this.CooperationTypes.Concat(IsCooperationTypeExpand ? new List<CooperationTypeFilterItem>() : ExpandCooperationTypes).Where(item => item.IsSelect).ToList();
      var selectedNextVisitTypes = this.NextVisitTypes.Where(item => item.IsSelect).ToList();

      // The lists are never null but may be empty; the callback runs before the popup is popped.
      this.SubmitFilterCallback?.Invoke(new CustomerKvFilterResult {
        CooperationState = selectedCooperationState,
        CustomerTypes = selectedCustomerTypes,
        CooperationWays = selectedCooperationWays,
        NextVisitTypes = selectedNextVisitTypes
      });

      await NavigationHelper.PopPopupAsync(true);
    });

    /// <summary>
    /// Reset clears the chips, the hidden ones too, but leaves the expand state as it is.
    /// </summary>
    public ICommand RestCommand => new Command(() => {
      this.CoorperationStatus.ForEach(item => {
        item.Rest();
      });

      // When expanded, hidden chips are also in CustomerTypes, so this concatenation reaches them
      // twice; when collapsed, only the hidden list reaches them.
      this.CustomerTypes.Concat(ExpandCustmerTypes).ForEach(item => {
        item.Rest();
      });

      this.CooperationTypes.Concat(ExpandCooperationTypes).ForEach(item => {
        item.Rest();
      });

      this.NextVisitTypes.ForEach(item => {
        item.Rest();
      });
    });

    /// <summary>
    /// Only invokes CancelCallback; unlike submit, it does not pop the popup itself.
    /// </summary>
    public ICommand CancelCommand => new Command(() => {
      this.CancelCallback?.Invoke();
    });

    /// <summary>
    /// Load only appends chips, so a second call adds a second set. The lookup codes are built
    /// outside the try, while the query and chip building are inside it.
    /// </summary>
    public async void Load(Action loaded = null) {
      var currentSelectedCustomerTypes = PreferenceService.EmployeeCustomerTypes;
      var lovTypeCodes = new List<string>();

      // Kdt and Hotel each add a customer-type code and a cooperation-type code; Condiment and
      // OnLine add only a customer-type code. With no matching kind, an empty list is still sent.
      if (currentSelectedCustomerTypes.Contains(EmployeeCustomerType.Kdt)) {
        lovTypeCodes.Add("KACustType");
        lovTypeCodes.Add("CooperationType");
      }

      if (currentSelectedCustomerTypes.Contains(EmployeeCustomerType.Hotel)) {
        lovTypeCodes.Add("KAHotelCustType");
        lovTypeCodes.Add("KAHotelCooperationType");
      }

      if (currentSelectedCustomerTypes.Contains(EmployeeCustomerType.Condiment)) {
        lovTypeCodes.Add("KACondimentCustType");
      }

      if (currentSelectedCustomerTypes.Contains(EmployeeCustomerType.OnLine)) {
        lovTypeCodes.Add("KAOnLineCustType");
      }

      try {
        var lovCustomerTypes = await this._service.QueryLovValuesAsync(new LovValuesQueryCondition { LovTypeCodes = lovTypeCodes });

        // The suffix match, ignoring case, picks the four customer-type codes above, and all of
        // them are merged into one list ordered by Code.
        var customerTypes = lovCustomerTypes.Items.Where(t => t.LovTypeCode.EndsWith("CustType", StringComparison.OrdinalIgnoreCase)).OrderBy(t => t.Code).ToList();

        if (customerTypes.Count > 0) {
          for (var index = 0; index < customerTypes.Count; index++) {
            // Chips fill a three-column grid: index 7 gives column 1, row 2. Indexes 0 to 5 fill
            // rows 0 and 1 and stay visible; 8 items leave 2 hidden and show the expand button.
            var column = index % 3;
            var row = index / 3;
            var item = customerTypes[index];

            // The value joins type code and code, so code 3 of KACustType becomes "KACustType:3";
            // only when both parts are empty does it equal ":" and become an empty string.
            var value = item.LovTypeCode + ":" + item.Code;

            if (value == ":") {
              value = string.Empty;
            }

            var thisItem = new CustomerTypeFilterItem(item.Name, value, column, row);

            if (index < 6) {
              this.CustomerTypes.Add(thisItem);
            } else {
              this.ExpandCustmerTypes.Add(thisItem);
            }
          }
          // Set only when at least one customer type came back; otherwise the button keeps its
          // earlier value.
          IsCustomerTypeButtonVisible = ExpandCustmerTypes.Count > 0;
        }

        // Unlike the suffix match above, cooperation types need an exact type code, one of the two
        // codes added for Kdt and Hotel.
        var cooperationTypes = lovCustomerTypes.Items.Where(t => t.LovTypeCode == "CooperationType" || t.LovTypeCode == "KAHotelCooperationType").OrderBy(t => t.Code).ToList();

        if (cooperationTypes.Count > 0) {
          for (var index = 0; index < cooperationTypes.Count; index++) {
            var column = index % 3;
            var row = index / 3;
            var item = cooperationTypes[index];
            var value = item.LovTypeCode + ":" + item.Code;

            if (value == ":") {
              value = string.Empty;
            }

            // this is used in hotel scene
            if (value == "KAHotelCooperationType:5") {
              item.Name = "未合作(酒店)";
            }

            // Built after the rename above, so the chip shows the replaced name; row and column
            // follow the same six-visible rule as customer types.
            var cItem = new CooperationTypeFilterItem(item.Name, value, column, row);

            if (index < 6) {
              this.CooperationTypes.Add(cItem);
            } else {
              this.ExpandCooperationTypes.Add(cItem);
            }
          }

          IsCooperationTypeButtonVisible = ExpandCooperationTypes.Count > 0;
        }

        // Runs only when the query and chip building succeed; on any exception a toast is shown
        // instead, and chips added before the failure remain.
        loaded?.Invoke();
      } catch (Exception e) {
        DialogService.Toast(GetMessageForHttpException(e), ToastPosition.Bottom);
      }
    }
  }
}
