/*
 * Builds a filter popup for high-seas customers with five option groups: relation, per-capita
 * spending, business status, visit status and chain store. Each group is a FilterList whose items
 * hold a reference back to their own list. ExtraParam writes an earlier selection back into the
 * lists, and ResetCommand clears them. QueryCommand reads each list's selected enum values into a
 * HighSeasFilterParam, hands it to FilterStarted and then closes the popup.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// 公海客户-筛选viewmodel
    /// </summary>
    public class HighSeasCustomerListFilterViewModel : ViewModelBase
    {
        /// <summary>
        /// 公海客户-关联状态Item列表
        /// </summary>
        public FilterList<HginSeasRelationState> RelationStateItems { get; } = new FilterList<HginSeasRelationState>();

        /// <summary>
        /// 公海客户-人均消费section列表
        /// </summary>
        public FilterList<PerConsumptionType> PerConsumptionSectionItems { get; } = new FilterList<PerConsumptionType>();

        /// <summary>
        /// 公海客户-营业状态Item列表
        /// </summary>
        public FilterList<IsDoBussineState> IsDoBussinessItems { get; } = new FilterList<IsDoBussineState>();

        /// <summary>
        /// 公海客户-拜访状态Item列表
        /// </summary>
        public FilterList<VisitState> VisitStateItems { get; } = new FilterList<VisitState>();

        /// <summary>
        /// 公海客户-是否连锁门店Item列表
        /// </summary>
        public FilterList<ChainStoreState> ChainStoreItems { get; } = new FilterList<ChainStoreState>();

        /// <summary>
        /// 构造
        /// </summary>
        public HighSeasCustomerListFilterViewModel()
        {
            // Each item gets its owning list, a display label and the enum value it stands for.
            // The user sees the label, but the query carries only the enum value.
            List<RelationStateItem> RelationStateItem = new List<RelationStateItem>
            {
                new RelationStateItem(RelationStateItems, "已关联", HginSeasRelationState.NoRelationState),
                new RelationStateItem(RelationStateItems, "未关联", HginSeasRelationState.HasRelationState),
            };
            RelationStateItems.AddRange(RelationStateItem, NotifyCollectionChangedAction.Add);


            // Three spending brackets, by label: under 60, 60 to 150, and over 150 yuan. Each
            // bracket maps to its own PerConsumptionType value.
            List<PerConsumptionSectionItem> PerConsumptionSectionItem = new List<PerConsumptionSectionItem>
            {
                new PerConsumptionSectionItem(PerConsumptionSectionItems, "60元以下", PerConsumptionType.PerConsumptionBelow60),
                new PerConsumptionSectionItem(PerConsumptionSectionItems, "60-150元", PerConsumptionType.PerConsumptionBelow150),
                new PerConsumptionSectionItem(PerConsumptionSectionItems, "150元以上", PerConsumptionType.PerConsumptionUpper150),
            };
            PerConsumptionSectionItems.AddRange(PerConsumptionSectionItem, NotifyCollectionChangedAction.Add);


            List<IsDoBussinessItem> IsDoBussinessItem = new List<IsDoBussinessItem>
            {
                new IsDoBussinessItem(IsDoBussinessItems, "营业中", IsDoBussineState.NoBussinessState),
                new IsDoBussinessItem(IsDoBussinessItems, "已关店", IsDoBussineState.IsBussinessState),
            };
            IsDoBussinessItems.AddRange(IsDoBussinessItem, NotifyCollectionChangedAction.Add);


            List<VisitStateItem> VisitStateItem = new List<VisitStateItem>
            {
                new VisitStateItem(VisitStateItems, "已拜访", VisitState.NoVisitState),
                new VisitStateItem(VisitStateItems, "未拜访", VisitState.IsVisitState),
            };
            VisitStateItems.AddRange(VisitStateItem, NotifyCollectionChangedAction.Add);


            List<ChainStoreItem> ChainStoreItem = new List<ChainStoreItem>
            {
                new ChainStoreItem(ChainStoreItems, "连锁", ChainStoreState.ChainStore),
                new ChainStoreItem(ChainStoreItems, "非连锁", ChainStoreState.NoChainStoreState),
            };
            ChainStoreItems.AddRange(ChainStoreItem, NotifyCollectionChangedAction.Add);
        }

        /// <summary>
        /// 回调
        /// </summary>
        public Action<HighSeasFilterParam> FilterStarted { get; set; }

        /// <summary>
        /// 额外参数
        /// </summary>
        public HighSeasFilterParam ExtraParam
        {
            // Write-only: nothing reads the parameter back, so the selection lives only in the
            // five lists. If value is null, the null-conditional access passes null to every
            // SelectItem call instead of failing here.
            set
            {
                RelationStateItems.SelectItem(value?.RelationState);
                PerConsumptionSectionItems.SelectItem(value?.PerConsumptionType);
                IsDoBussinessItems.SelectItem(value?.IsDoBussineState);
                VisitStateItems.SelectItem(value?.VisitState);
                ChainStoreItems.SelectItem(value?.ChainStoreState);
            }
        }

        /// <summary>
        /// 重置命令
        /// </summary>
        public ICommand ResetCommand => new Command(() => {
            // The expression-bodied property builds a new Command on every read, so a binding
            // keeps whichever instance it read. Every group is reset, keeping the five lists in
            // step.
            RelationStateItems.ResetSelect();
            PerConsumptionSectionItems.ResetSelect();
            IsDoBussinessItems.ResetSelect();
            VisitStateItems.ResetSelect();
            ChainStoreItems.ResetSelect();
        });

        /// <summary>
        /// 查询命令
        /// </summary>
        public ICommand QueryCommand => new Command(async () => {

            // A fresh object on each run means a result already handed out is never changed by a
            // later query.
            HighSeasFilterParam queryParam = new HighSeasFilterParam();

            // Each property receives the enum values of that group's selected items, as collected
            // by PickAllSelectedItemTypes.
            queryParam.RelationState = RelationStateItems.PickAllSelectedItemTypes();
            queryParam.PerConsumptionType = PerConsumptionSectionItems.PickAllSelectedItemTypes();
            queryParam.IsDoBussineState = IsDoBussinessItems.PickAllSelectedItemTypes();
            queryParam.VisitState = VisitStateItems.PickAllSelectedItemTypes();
            queryParam.ChainStoreState = ChainStoreItems.PickAllSelectedItemTypes();

            // The callback runs before the popup is closed. If no callback is set, the popup still
            // closes and the chosen filters are dropped.
            FilterStarted?.Invoke(queryParam);
            await NavigationHelper.PopPopupAsync(true);
        });
    }

    /// <summary>
    /// Carries one list per filter group. The filter view model produces it in QueryCommand and
    /// consumes it through ExtraParam, so its five properties must match the five FilterLists.
    /// </summary>
    public class HighSeasFilterParam
    {
        public List<HginSeasRelationState> RelationState { get; set; }
        public List<PerConsumptionType> PerConsumptionType { get; set; }
        public List<IsDoBussineState> IsDoBussineState { get; set; }
        public List<VisitState> VisitState { get; set; }
        public List<ChainStoreState> ChainStoreState { get; set; }
    }
}
