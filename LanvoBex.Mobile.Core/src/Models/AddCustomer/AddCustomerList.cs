/*
 * Runs a chain of dependent picker rows on the add-customer form: business line, channel type,
 * customer type, small type and tiny type, with the branch feeding the first row. Each row
 * subscribes in its constructor to events on the shared AddCustomerImpletation. When a row's
 * choice changes, the row raises the next event down, and each row below clears itself, so a new
 * business line blanks every row after it. The list-update events bring a fresh option list and
 * only fill in the shown name for an id preloaded by CustomerDetailBack, without raising anything
 * downstream. GenerateCustomer copies each row's SelectId back into the CustomerDetailDto, where
 * -1 stands for no choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    /// <summary>
    /// Top row of the chain: its options come from the branch in the account header, and its choice
    /// feeds CustomerChannelTypeItem through CutomerBusinesLineChanged.
    /// </summary>
    public class CustomerBusinessLineItem : AddCustomerSelectItem
    {
        public override string Tip => Resource.Customer_Bussiness_Line;
        public override bool MustInput { get; set; }
        private AddCustomerImpletation CustomerImpletation { get; set; }
        /// <summary>
        /// Holds the branch whose business lines are in BusinessLines, so a repeated header event
        /// for the same branch does not reset the row.
        /// </summary>
        private long? lastBranchId;
        private List<BusinessLineLookUpDto> BusinessLines { get; set; }

        public CustomerBusinessLineItem(AddCustomerImpletation impletation) : base()
        {
            MustInput = true;
            CustomerImpletation = impletation;
            impletation.CustomerAccountHeaderChanged += (branch) =>
            {
                // lastBranchId is set in CustomerDetailBack and on every branch change. When the
                // header reports the branch last recorded, the business line list and the saved
                // selection are both kept. Only a different branch, or a move between null and a
                // branch, replaces the list and clears the choice.
                var newBranchId = branch?.Id;
                if (lastBranchId == newBranchId)
                {
                    return;
                }
                lastBranchId = newBranchId;
                BusinessLines = branch?.BusinessLineInfos;
                NotifyBusinessLineChanged(null, "");
            };
            // Swaps in a new option list and shows the name of an id that is already selected,
            // such as one loaded by CustomerDetailBack. It does not call
            // NotifyBusinessLineChanged, so the rows below keep their own preloaded ids instead of
            // being cleared.
            impletation.CustomerBusinessLineListUpdate += (List<BusinessLineLookUpDto> businessLines) =>
            {
                BusinessLines = businessLines;
                // Example: SelectId is 5 from a loaded customer and Content is empty. A list
                // containing id 5 sets Content to that line's name. If no entry matches, nothing
                // changes. If Content is already filled, the list is stored but the text is left
                // alone.
                if (SelectId >= 0 && string.IsNullOrEmpty(Content) && BusinessLines != null)
                {
                    foreach (BusinessLineLookUpDto businessLine in BusinessLines)
                    {
                        if (businessLine.Id == SelectId)
                        {
                            Content = businessLine.Name;
                            RaiseContentChanged();
                            return;
                        }
                    }
                }
            };

        }
        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
            MustInput = isWMCustomer;
            RaiseMustInputChanged();
        }

        /// <summary>
        /// Only stores the ids. The visible name appears later, when CustomerBusinessLineListUpdate
        /// brings a list containing SelectId.
        /// </summary>
        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            lastBranchId = customerDetail.CompBranchId;
            SelectId = customerDetail.BussLineId;
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            customerFormParam.BussLineId = SelectId;
        }
        /// <summary>
        /// Central setter for this row. The name argument becomes Content as given, and passing
        /// notify false would update the row without cascading to channel type.
        /// </summary>
        void NotifyBusinessLineChanged(BusinessLineLookUpDto businessLine, string name, bool notify = true)
        {
            var originId = SelectId;
            // Picking the item that is already selected does nothing, so the rows below keep their
            // choices. A different item, or null, replaces the id, text and downstream options.
            if (originId != businessLine?.Id)
            {
                // A null business line maps to -1, which later goes out through GenerateCustomer
                // as BussLineId.
                SelectId = businessLine?.Id ?? -1;
                Content = name;
                RaiseContentChanged();
                if (notify)
                {
                    CustomerImpletation.CutomerBusinesLineChanged(businessLine);
                }
            }
        }

        /// <summary>
        /// Opens the same single-select popup as OnSelect, with background clicks disabled, showing
        /// the current BusinessLines and marking SelectId. The picked item is routed through
        /// NotifyBusinessLineChanged.
        /// </summary>
        public override async void OnRightSelect()
        {
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new ViewModels.SelectBusinessLineViewModel(BusinessLines, SelectId)
            {
                SelectCallback = (result) =>
                {
                    NotifyBusinessLineChanged(result, result.Name);
                },
            }, false), enableBackgroudClick: false);
        }

        public override async void OnSelect()
        {
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new ViewModels.SelectBusinessLineViewModel(BusinessLines, SelectId)
            {
                SelectCallback = (result) =>
                {
                    NotifyBusinessLineChanged(result, result.Name);
                },

            }, false), enableBackgroudClick: false);
        }
    }


    /// <summary>
    /// Second row: its options come from the chosen business line, and its choice feeds
    /// CustomerTypeItem through CustomerChannelTypeChanged.
    /// </summary>
    public class CustomerChannelTypeItem : AddCustomerSelectItem
    {
        public override string Tip => Resource.Customer_Channnel_Type;
        private AddCustomerImpletation CustomerImpletation { get; set; }
        private List<CustomerChannelTypeLookUpDto> ChannelTypes { get; set; }

        public CustomerChannelTypeItem(AddCustomerImpletation impletation) : base()
        {
            MustInput = true;
            CustomerImpletation = impletation;
            // Any business line change, including a reset to null, rebuilds the options and clears
            // this row, which in turn clears the customer type row.
            impletation.CutomerBusinesLineChanged += (businessLine) =>
            {

                // Channel types whose Code starts with "SCB" are dropped from the options. Entries
                // with a null Code are kept. A null business line or a null info list leaves
                // ChannelTypes null.
                ChannelTypes = businessLine?.ChannelTypeInfos?.Where(item => item.Code == null || !item.Code.StartsWith("SCB"))?.ToList();
                NotifyChannelTypeChange(null, "");
            };
            impletation.CustomerChannelTypeListUpdated += (channelTypes) =>
            {

                ChannelTypes = channelTypes?.Where(item => item.Code == null || !item.Code.StartsWith("SCB"))?.ToList();
                // The name is restored only for a positive SelectId, an empty Content and a
                // non-empty filtered list.
                if (ChannelTypes != null && ChannelTypes.Count > 0 && SelectId > 0 && string.IsNullOrEmpty(Content))
                {
                    // If the preloaded id is not in the filtered list, Content becomes null, but
                    // RaiseContentChanged still fires.
                    Content = ChannelTypes.Where(ct => ct.Id == SelectId).FirstOrDefault()?.Name;
                    RaiseContentChanged();
                }
            };
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
            MustInput = isWMCustomer;
            RaiseMustInputChanged();
        }

        /// <summary>
        /// Sets only the id. The name is filled by CustomerChannelTypeListUpdated.
        /// </summary>
        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            SelectId = customerDetail.CustChannelTypeId;
        }

        /// <summary>
        /// Same pattern as NotifyBusinessLineChanged: it acts only when the id differs, maps null
        /// to -1, and passes the new value on to the customer type row.
        /// </summary>
        void NotifyChannelTypeChange(CustomerChannelTypeLookUpDto customerChannelType, string content, bool notify = true)
        {
            var originId = SelectId;
            if (originId != customerChannelType?.Id)
            {
                SelectId = customerChannelType?.Id ?? -1;
                Content = content;
                RaiseContentChanged();
                if (notify)
                {
                    CustomerImpletation.CustomerChannelTypeChanged(customerChannelType);
                }
            }
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            customerFormParam.CustChannelTypeId = SelectId;
        }

        public override async void OnRightSelect()
        {
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new ViewModels.SelectChannelTypeViewModel(ChannelTypes, SelectId)
            {
                SelectCallback = (result) =>
                {
                    NotifyChannelTypeChange(result, result.Name);
                },
            }, false), enableBackgroudClick: false);
        }

        public override async void OnSelect()
        {
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new ViewModels.SelectChannelTypeViewModel(ChannelTypes, SelectId)
            {
                SelectCallback = (result) =>
                {
                    NotifyChannelTypeChange(result, result.Name);
                },
            }, false), enableBackgroudClick: false);
        }
    }

    /// <summary>
    /// Third row: its options come from the chosen channel type, and its choice feeds the small and
    /// tiny type rows through CustomerTypeChanged.
    /// </summary>
    public class CustomerTypeItem : AddCustomerSelectItem
    {
        public override string Tip => Resource.Customer_Type;
        private AddCustomerImpletation CustomerImpletation { get; set; }
        private List<CustomerTypeLookUpDto> CustomerType { get; set; }

        public CustomerTypeItem(AddCustomerImpletation impletation) : base()
        {
            MustInput = true;
            CustomerImpletation = impletation;
            // A new or null channel type replaces the list and clears this row. That clearing
            // raises CustomerTypeChanged with null, which empties the small type row.
            impletation.CustomerChannelTypeChanged += (channelType) =>
            {
                CustomerType = channelType?.CustomerTypeInfos;
                NotifyCustomerTypeChange(null, "");
            };
            impletation.CustomerTypeListUpdated += (customerTypes) =>
            {
                CustomerType = customerTypes;
                // As in the channel type row, only a positive preloaded id with an empty Content
                // gets its name filled from the list.
                if (CustomerType != null && CustomerType.Count > 0 && SelectId > 0 && string.IsNullOrEmpty(Content))
                {
                    Content = CustomerType.Where(ct => ct.Id == SelectId).FirstOrDefault()?.Name;
                    RaiseContentChanged();
                }
            };
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
            MustInput = isWMCustomer;
            RaiseMustInputChanged();
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            SelectId = customerDetail.CustTypeId;
        }
        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            customerFormParam.CustTypeId = SelectId;
            // Besides the id, the full matching entry is copied out. It is null when the list is
            // null or holds no entry with SelectId, including the -1 case.
            customerFormParam.CustomerTypeInfo = CustomerType?.Find(cstType => cstType.Id == SelectId);
        }
        /// <summary>
        /// Acts only when the id changes. The null-conditional invoke means no handler is required
        /// on CustomerTypeChanged.
        /// </summary>
        void NotifyCustomerTypeChange(CustomerTypeLookUpDto customerType, string content, bool notify = true)
        {
            var originId = SelectId;
            if (originId != customerType?.Id)
            {
                SelectId = customerType?.Id ?? -1;
                Content = content;
                RaiseContentChanged();
                if (notify)
                {
                    CustomerImpletation.CustomerTypeChanged?.Invoke(customerType);
                }
            }

        }
        public override async void OnRightSelect()
        {
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new ViewModels.SelectCustomerTypeViewModel(CustomerType, SelectId)
            {
                SelectCallback = (result) =>
                {
                    NotifyCustomerTypeChange(result, result.Name);
                },
            }, false), enableBackgroudClick: false);
        }

        public override async void OnSelect()
        {
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new ViewModels.SelectCustomerTypeViewModel(CustomerType, SelectId)
            {
                SelectCallback = (result) =>
                {
                    NotifyCustomerTypeChange(result, result.Name);
                },
            }, false), enableBackgroudClick: false);
        }
    }

    /// <summary>
    /// Small type row, fed by CustomerTypeChanged. Unlike the rows above, it has no id guard: every
    /// customer type event clears it and passes the change on to the tiny type row.
    /// </summary>
    public class CustomerChildTypeItem : AddCustomerSelectItem
    {
        private AddCustomerImpletation _customerImpletation;
        private List<CustomerChildTypeDto> _customerChildTypes;
        private CustomerTypeLookUpDto _customerType;
        public override string Tip => Resource.Customer_Small_Type;

        public CustomerChildTypeItem(AddCustomerImpletation customerImpletation) : base()
        {
            // Starts optional and becomes required once a customer type event arrives or a
            // customer is loaded.
            MustInput = false;
            _customerImpletation = customerImpletation;
            // _customerType is stored here but is not read anywhere in this class.
            _customerImpletation.CustomerTypeChanged += (customerType) =>
            {
                _customerChildTypes = customerType?.CustomerSmallTypeInfos;
                _customerType = customerType;
                // Marks the row required first and then clears it, so CheckInput fails until the
                // user picks again. Clearing also resets the tiny type row.
                UpdateVisible();
                UpdateSelect(null);
            };

            _customerImpletation.CustomerChildTypeListUpdated += (list) =>
           {
               _customerChildTypes = list;

               // Sets only the shown name for a preloaded id. If the id is missing, Content
               // becomes null while SelectId keeps its value, and no event reaches the tiny type
               // row.
               if (SelectId > 0 && _customerChildTypes != null)
               {
                   var currentSelect = _customerChildTypes.Find(ct => ct.Id == SelectId);
                   Content = currentSelect?.Name;
                   RaiseContentChanged();
               }
           };
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // A customer with no small type maps to -1. The row is marked required whether or not
            // a value was loaded.
            SelectId = customerDetail.CustSmallTypeId ?? -1;
            MustInput = true;
            RaiseMustInputChanged();
        }
        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // Any negative id, normally the -1 placeholder, is sent as the default of the nullable
            // field, which is null, rather than as a number.
            if (SelectId < 0)
            {
                customerFormParam.CustSmallTypeId = default;
            }
            else
            {
                customerFormParam.CustSmallTypeId = SelectId;
            }
        }

        /// <summary>
        /// Raises CustomerChildTypeChanged before RaiseContentChanged, so the tiny type row has
        /// already reset by the time this row reports its new text.
        /// </summary>
        void UpdateSelect(CustomerChildTypeDto child)
        {
            SelectId = child?.Id ?? -1;
            Content = child?.Name;
            _customerImpletation.CustomerChildTypeChanged?.Invoke(child);
            RaiseContentChanged();
        }

        private void UpdateVisible()
        {
            MustInput = true;
            RaiseMustInputChanged();
        }

        /// <summary>
        /// Left empty, so the customer flag never changes this row's requirement, unlike the three
        /// rows above.
        /// </summary>
        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {

        }

        /// <summary>
        /// The row is checked only when it is both required and visible. Then a null or empty
        /// Content fails. Otherwise the row always passes.
        /// </summary>
        public override bool CheckInput()
        {
            if (MustInput && IsVisible)
            {
                return !string.IsNullOrEmpty(Content);
            }

            return true;
        }


        public override async void OnRightSelect()
        {
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new ViewModels.Customer.SelectCustomerSmallTypeViewModel(_customerChildTypes, SelectId)
            {
                SelectCallback = (result) =>
                {
                    UpdateSelect(result);
                },
                SelectTitle = Resource.Select_Customer_SmallType
            }, false), enableBackgroudClick: false);
        }

        /// <summary>
        /// Both tap targets share one popup. The async call is not awaited here.
        /// </summary>
        public override void OnSelect()
        {
            OnRightSelect();
        }
    }

    /// <summary>
    /// Last row: its options come from the small type chosen in CustomerChildTypeItem, and it
    /// raises no event of its own.
    /// </summary>
    public class CustomerTinyTypeItem : AddCustomerSelectItem
    {
        private AddCustomerImpletation _customerImpletation;
        private List<CustomerChildTypeDto> _customerTinyTypes;
        private CustomerTypeLookUpDto _customerType;
        public override string Tip => Resource.Customer_Tiny_Type;

        public CustomerTinyTypeItem(AddCustomerImpletation customerImpletation) : base()
        {
            MustInput = false;
            _customerImpletation = customerImpletation;
            // Only stores the customer type; the tiny type list comes from the small type event
            // below.
            _customerImpletation.CustomerTypeChanged += (customerType) =>
            {
                _customerType = customerType;
            };
            _customerImpletation.CustomerChildTypeChanged += (customerType) =>
            {
                // A null small type, sent whenever the small type row clears, leaves no options.
                // The row is marked required and emptied.
                _customerTinyTypes = customerType?.CustomerTinyTypeInfo;
                UpdateVisible();
                UpdateSelect(null);
            };

            _customerImpletation.CustomerTinyTypeListUpdated += (list) =>
            {
                _customerTinyTypes = list;
                // Unlike the small type row, this goes through UpdateSelect. Example: preloaded id
                // 7 missing from the list sets SelectId to -1 and Content to null, so the loaded
                // tiny type is dropped.
                if (SelectId > 0 && _customerTinyTypes != null)
                {
                    var currentSelect = _customerTinyTypes.Find(ct => ct.Id == SelectId);
                    UpdateSelect(currentSelect);
                }
            };
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // Mirrors the small type row: null maps to -1, and a loaded customer makes the row
            // required.
            SelectId = customerDetail.CustTinyTypeId ?? -1;
            MustInput = true;
            RaiseMustInputChanged();
        }
        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            if (SelectId < 0)
            {
                customerFormParam.CustTinyTypeId = default;
            }
            else
            {
                customerFormParam.CustTinyTypeId = SelectId;
            }
        }

        /// <summary>
        /// Ends the chain: it updates only this row and raises no downstream event.
        /// </summary>
        void UpdateSelect(CustomerChildTypeDto child)
        {
            SelectId = child?.Id ?? -1;
            Content = child?.Name;
            RaiseContentChanged();
        }

        private void UpdateVisible()
        {
            MustInput = true;
            RaiseMustInputChanged();
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {

        }

        public override bool CheckInput()
        {
            if (MustInput && IsVisible)
            {
                return !string.IsNullOrEmpty(Content);
            }

            return true;
        }

        /// <summary>
        /// Reuses the small type view model with the tiny type list and its own title.
        /// </summary>
        public override async void OnRightSelect()
        {
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new ViewModels.Customer.SelectCustomerSmallTypeViewModel(_customerTinyTypes, SelectId)
            {
                SelectCallback = (result) =>
                {
                    UpdateSelect(result);
                },
                SelectTitle = Resource.Select_Customer_Tiny_Type
            }, false), enableBackgroudClick: false);
        }

        public override void OnSelect()
        {
            OnRightSelect();
        }
    }
}
