/*
 * Defines immutable event-argument classes whose values are set once in their constructors and
 * exposed through get-only properties. They cover four kinds of event: a tab change, showing or
 * hiding the map, a query for each kind of customer list, and the filter panel opening or closing.
 * Nothing is validated, so each value passed in reaches handlers unchanged.
 */
using System;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.ViewModels.Customer.Fb;
using LanvoBex.Mobile.Core.Models.Map;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// tab改变事件参数
    /// </summary>
    public class TabChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Stores the tab as given. Tab has no setter, so every handler of one raised event sees
        /// the same tab for the life of this object.
        /// </summary>
        public TabChangedEventArgs(CustomerListTab tab)
        {
            this.Tab = tab;
        }

        /// <summary>
        /// 活跃的tab
        /// </summary>
        public CustomerListTab Tab { get; }
    }

    /// <summary>
    /// 显示地图事件
    /// </summary>
    public class ShowMapEventArgs : EventArgs
    {
        /// <summary>
        /// Passes the flag straight through; there is no default. The receiver learns whether the
        /// map is being shown (true) or hidden (false) only from this value.
        /// </summary>
        public ShowMapEventArgs(bool mapViewShown)
        {
            this.MapViewShown = mapViewShown;
        }

        /// <summary>
        /// 是否显示地图
        /// </summary>
        public bool MapViewShown { get; }
    }

    /// <summary>
    /// 搜索CUST页面参数
    /// </summary>
    public class CustomerClientQueryArgs : EventArgs
    {
        /// <summary>
        /// Copies the four arguments into read-only properties with no null checks. A null keyword,
        /// filter or location therefore reaches handlers as null, and they must handle that
        /// themselves.
        /// </summary>
        public CustomerClientQueryArgs(string searchType, string searchKeyword, CustomerFilterModel filterParam, Latlng location)
        {
            this.SearchType = searchType;
            this.SearchKeyword = searchKeyword;
            this.FilterParameter = filterParam;
            this.Location = location;
        }

        /// <summary>
        /// 搜索类型
        /// </summary>
        public string SearchType { get; }

        /// <summary>
        /// 当前搜索词
        /// </summary>
        public string SearchKeyword { get; }

        /// <summary>
        /// 筛选参数
        /// </summary>
        public CustomerFilterModel FilterParameter { get; }

        /// <summary>
        /// map的位置
        /// </summary>
        public Latlng Location { get; }
    }

    /// <summary>
    /// 搜索SUBCUST页面参数
    /// </summary>
    public class SubsidiaryCustomerClientQueryArgs : EventArgs
    {
        /// <summary>
        /// Same fields and constructor as CustomerClientQueryArgs. Because it is a separate class,
        /// a handler typed for one of the two argument types cannot receive the other, so the two
        /// queries stay apart by type.
        /// </summary>
        public SubsidiaryCustomerClientQueryArgs(string searchType, string searchKeyword, CustomerFilterModel filterParam, Latlng location)
        {
            this.SearchType = searchType;
            this.SearchKeyword = searchKeyword;
            this.FilterParameter = filterParam;
            this.Location = location;
        }

        /// <summary>
        /// 搜索类型
        /// </summary>
        public string SearchType { get; }

        /// <summary>
        /// 当前搜索词
        /// </summary>
        public string SearchKeyword { get; }

        /// <summary>
        /// 筛选参数
        /// </summary>
        public CustomerFilterModel FilterParameter { get; }

        /// <summary>
        /// map的位置
        /// </summary>
        public Latlng Location { get; }
    }

    /// <summary>
    /// Search High Seas Customer query args
    /// </summary>
    public class HighSeasCustomerQueryArgs : EventArgs
    {
        /// <summary>
        /// Same layout as the other query args, except the filter is a HighSeasFilterParam rather
        /// than a CustomerFilterModel. Code that builds one kind of args cannot simply pass its
        /// filter to another.
        /// </summary>
        public HighSeasCustomerQueryArgs(string searchType, string searchKeyword, HighSeasFilterParam filterParam, Latlng location)
        {
            this.SearchType = searchType;
            this.SearchKeyword = searchKeyword;
            this.FilterParameter = filterParam;
            this.Location = location;
        }

        /// <summary>
        /// 搜索类型
        /// </summary>
        public string SearchType { get; }

        /// <summary>
        /// 当前搜索词
        /// </summary>
        public string SearchKeyword { get; }

        /// <summary>
        /// 筛选参数
        /// </summary>
        public HighSeasFilterParam FilterParameter { get; }

        /// <summary>
        /// map的位置
        /// </summary>
        public Latlng Location { get; }
    }


    /// <summary>
    /// Search KV Customer query args
    /// </summary>
    public class CustomerKvQueryArgs : EventArgs
    {
        /// <summary>
        /// Takes the same four kinds of input as the other query args, with a
        /// CustomerKvFilterResult as the filter.
        /// </summary>
        public CustomerKvQueryArgs(string searchType, string searchKeyword, CustomerKvFilterResult filterParam, Latlng location)
        {
            this.SearchType = searchType;
            this.SearchKeyword = searchKeyword;
            this.FilterParameter = filterParam;
            // The location is stored under the property name Localtion, not Location. Code that
            // reads the location from the other query-args classes must use this name for this
            // one.
            this.Localtion = location;
        }

        /// <summary>
        /// 搜索类型
        /// </summary>
        public string SearchType { get; }

        /// <summary>
        /// 当前搜索词
        /// </summary>
        public string SearchKeyword { get; }

        /// <summary>
        /// 筛选参数
        /// </summary>
        public CustomerKvFilterResult FilterParameter { get; }

        /// <summary>
        /// map的位置
        /// </summary>
        public Latlng Localtion { get; }
    }


    /// <summary>
    /// 搜索PotentinalCustomer query args
    /// </summary>
    public class CustomerPotentinalQueryArgs : EventArgs
    {
        /// <summary>
        /// Carries only a keyword and a filter result; there is no search type or location. The
        /// parameter is named searchKeyWord but is exposed as SearchKeyword.
        /// </summary>
        public CustomerPotentinalQueryArgs(string searchKeyWord, Potential.PotentialCustomerFilterResult filterParam)
        {
            this.SearchKeyword = searchKeyWord;
            this.FilterParameter = filterParam;
        }

        /// <summary>
        /// 当前搜索词
        /// </summary>
        public string SearchKeyword { get; }

        /// <summary>
        /// 筛选参数
        /// </summary>
        public Potential.PotentialCustomerFilterResult FilterParameter { get; }
    }

    /// <summary>
    /// Pairs the open or closed state of the filter panel with the tab that was current at the
    /// time. A handler can then act on the panel of that tab; both values are fixed when the object
    /// is built.
    /// </summary>
    public class FilterOpenStateArgs : EventArgs
    {
        public FilterOpenStateArgs(bool filterOpen, CustomerListTab tab)
        {
            FilterOpen = filterOpen;
            CurrentTab = tab;
        }
        /// <summary>
        ///筛选框是否打开
        /// </summary>
        public bool FilterOpen { get; }

        /// <summary>
        ///当前Tab
        /// </summary>
        public CustomerListTab CurrentTab { get; }
    }
}
