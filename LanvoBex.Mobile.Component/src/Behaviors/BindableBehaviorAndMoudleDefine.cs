/*
 * Holds two Xamarin.Forms behaviors and a static tree of function code chains. BindableBehavior
 * keeps a behavior's binding context in step with the element it is attached to. Attaching stores
 * the element and subscribes to its context change event, detaching unsubscribes, and each change
 * copies the element's current context onto the behavior. CustomCacheKeyBehavior builds on that
 * path to give each attached FFImageLoading CachedImage its own CustomCacheKeyFactory.
 * MoudleDefine nests classes whose static readonly fields each extend a parent FunctionalCodeChain
 * by one code. Reading any field first initializes the fields above it, so the class path mirrors
 * module, page and function levels.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Component.Behaviors
{
    /// <summary>
    /// 提供有绑定上下文的行为类型基类
    /// </summary>
    public class BindableBehavior<T> : Xamarin.Forms.Behavior<T> where T : Xamarin.Forms.BindableObject
    {
        /// <summary>
        /// Set in OnAttachedTo and read by the parameterless OnBindingContextChanged override. It
        /// stays null until a behavior is attached, so the context copy depends on attachment
        /// having happened first.
        /// </summary>
        public T AssociatedObject { get; private set; }
        /// <summary>
        /// Calls base, then stores the element before subscribing. When the first
        /// BindingContextChanged arrives, the forwarding handler can then read AssociatedObject.
        /// </summary>
        protected override void OnAttachedTo(T element)
        {
            base.OnAttachedTo(element);
            AssociatedObject = element;
            // A null context is skipped so the behavior keeps what it has. If the element's
            // context is set later, the subscription made below copies it across at that point.
            if (element.BindingContext != null)
                BindingContext = element.BindingContext;
            // Subscribes the private two-argument method, not the parameterless override. The same
            // method group is removed in OnDetachingFrom, and the unsubscribe only matches because
            // both use this exact handler.
            element.BindingContextChanged += OnBindingContextChanged;
        }
        /// <summary>
        /// Adapts the element's event signature to the parameterless override. The sender and
        /// EventArgs are ignored because the new context is read from AssociatedObject, not from
        /// the event data.
        /// </summary>
        void OnBindingContextChanged(object sender, EventArgs e)
        {
            OnBindingContextChanged();
        }
        protected override void OnDetachingFrom(T element)
        {
            // Removes the handler added in OnAttachedTo, so a detached element no longer pushes
            // its context into this behavior. AssociatedObject keeps its last value.
            element.BindingContextChanged -= OnBindingContextChanged;
        }
        /// <summary>
        /// Runs when the element's context changes, through the forwarding handler, and also when
        /// the behavior's own context changes. Either way it overwrites the behavior's context with
        /// the element's current one, so the element's context is the one that ends up on the
        /// behavior.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            // The base handler runs first and the copy follows, so BindableObject's own context
            // handling sees the change before the value is replaced.
            base.OnBindingContextChanged();
            BindingContext = AssociatedObject.BindingContext;
        }
    }
}
namespace LanvoBex.Mobile.Component.Behaviors
{
    /// <summary>
    /// 缓存图片行为类
    /// </summary>
    public class CustomCacheKeyBehavior : BindableBehavior<FFImageLoading.Forms.CachedImage>
    {
        /// <summary>
        /// The base call runs first, so AssociatedObject and the context subscription are in place
        /// before the factory is set on the image.
        /// </summary>
        protected override void OnAttachedTo(FFImageLoading.Forms.CachedImage element)
        {
            base.OnAttachedTo(element);
            // A fresh CustomCacheKeyFactory is created for each attached image, so no factory
            // instance is shared between images. FFImageLoading then takes this image's cache keys
            // from that factory rather than its default.
            element.CacheKeyFactory = new CustomCacheKeyFactory();
        }
    }
}
namespace LanvoBex.Mobile.Component.Enums
{
    #region
    /// <summary>
    /// Nested classes form a tree whose roots come from MoudleCodes. Every other field is built the
    /// same way: take the parent chain, call Clone(true), add one FunctionalCodes with TNext and
    /// read Completed. The class nesting mirrors which field is the parent. C# initializes a nested
    /// class's statics separately from its enclosing class, and reading a parent field initializes
    /// that parent's class first. Each field here reads only fields of itself or its ancestors. A
    /// new field that reads a class whose initializer reads back into the first one would see null.
    /// </summary>
    public class MoudleDefine
    {
        public class Home
        {
            /// <summary>
            /// Home.Module, Content.Module, Customer.TabModule, BillOrder.Module and Mine.Module
            /// are the five roots. Each is assigned straight from MoudleCodes with no Clone or
            /// TNext, and every other field in MoudleDefine descends from one of them.
            /// </summary>
            public static readonly FunctionalCodeChain Module = MoudleCodes.Home;
            public class FastNavi
            {
                /// <summary>
                /// One code below Home.Module. The string becomes a FunctionalCodes through an
                /// explicit conversion that FunctionalCodes itself declares, since C# has no
                /// built-in cast from string. Every (FunctionalCodes)"..." below works the same
                /// way.
                /// </summary>
                public static readonly FunctionalCodeChain Value = Module

                    .Clone(true)
                    .TNext((FunctionalCodes)"AppNavigation")//导航
                .Completed;
            }
        }
        public class Content
        {
            /// <summary>
            /// Content.Module has no nested classes, so no chains are built under this root.
            /// </summary>
            public static readonly FunctionalCodeChain Module = MoudleCodes.Content;
        }
        public class Customer
        {
            /// <summary>
            /// 功能页面首层页面编码
            /// </summary>
            public static readonly FunctionalCodeChain TabModule = MoudleCodes.Customer;
            public class Goods
            {
                /// <summary>
                /// Goods.Module and Rest.Module are siblings, each one code below TabModule. The
                /// Goods subtree mostly uses "AppCp" codes and the Rest subtree "AppFb" codes,
                /// which keeps otherwise matching functions apart.
                /// </summary>
                public static readonly FunctionalCodeChain Module = Customer.TabModule
                    .Clone(true)
                    .TNext((FunctionalCodes)"AppCpCustomerModule")//CP模块
                .Completed;
                public class MisControlList
                {
                    /// <summary>
                    /// MisControlList hangs from Goods.Module directly, not from List.ListView. Its
                    /// list, info page and functions therefore sit beside the customer list in the
                    /// tree rather than beneath it.
                    /// </summary>
                    public static readonly FunctionalCodeChain MisControlListView = Goods.Module
                         .Clone(true)
                         .TNext((FunctionalCodes)"AppUnctrlCustomerList")//失控户列表
                    .Completed;
                    public class Info
                    {
                        public static readonly FunctionalCodeChain Page = MisControlList.MisControlListView
                            .Clone(true)
                            .TNext((FunctionalCodes)"AppUnctrlCustomerInfo")//失控户详情
                        .Completed;
                        public class Function
                        {
                            /// <summary>
                            /// Both functions extend Info.Page. For example, ConvertControled is
                            /// Goods.Module followed by "AppUnctrlCustomerList",
                            /// "AppUnctrlCustomerInfo" and "AppUnctrlConvert", three codes in that
                            /// order.
                            /// </summary>
                            public static readonly FunctionalCodeChain ConvertControled = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppUnctrlConvert")//转管控
                            .Completed;
                            public static readonly FunctionalCodeChain LinkCustomer = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppUnctrlLink")//关联客户
                            .Completed;
                        }
                    }
                }
                public class List
                {
                    /// <summary>
                    /// This level takes its code from CustomerPageCodes.Goods instead of a string
                    /// cast. Terminal, NTerminal, HighSeas, Subsidiary, KA and Potential under
                    /// Rest.Module take the other members of the same type, so these lists differ
                    /// in this one code and in the module above it.
                    /// </summary>
                    public static readonly FunctionalCodeChain ListView = Goods.Module
                         .Clone(true)
                         .TNext(CustomerPageCodes.Goods)//客户列表
                    .Completed;
                    public class Function
                    {
                        /// <summary>
                        /// Each customer kind takes its create code from its own type:
                        /// GoodsCustomerPageCodes here, TermianlCustomerPageFunctionCodes for
                        /// Terminal and DalviTorTerminalPageFunctionCodes for the N-type list.
                        /// </summary>
                        public static readonly FunctionalCodeChain CreateEnabled = ListView
                            .Clone(true)
                            .TNext(GoodsCustomerPageCodes.CreateEnable)//客户列表-新建客户(商超)
                        .Completed;
                    }
                    public class Info
                    {
                        /// <summary>
                        /// Info.Page sits one code below ListView, and every field in the nested
                        /// Function class extends it. The whole customer info page and its actions
                        /// therefore share the prefix TabModule, "AppCpCustomerModule",
                        /// CustomerPageCodes.Goods, "AppCpCustomerInfo".
                        /// </summary>
                        public static readonly FunctionalCodeChain Page = ListView
                            .Clone(true)
                            .TNext((FunctionalCodes)"AppCpCustomerInfo")//客户信息
                        .Completed;
                        public class Function
                        {
                            /// <summary>
                            /// Worked example: Statistic is TabModule followed by
                            /// "AppCpCustomerModule", CustomerPageCodes.Goods, "AppCpCustomerInfo"
                            /// and "AppCpCustomerAnalysis". That is four codes added, one per
                            /// enclosing class from Goods down to Function.
                            /// </summary>
                            public static readonly FunctionalCodeChain Statistic = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppCpCustomerAnalysis")//数据统计
                            .Completed;
                            public static readonly FunctionalCodeChain BusinessItem = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppCpTradeItem")//业务项
                            .Completed;
                            public static readonly FunctionalCodeChain VisitRecord = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppCpVisitRecord")//拜访记录
                            .Completed;
                            /// <summary>
                            /// EditDetail is also the parent of Detail.SaveEnabled below. Renaming
                            /// or moving it changes that chain as well.
                            /// </summary>
                            public static readonly FunctionalCodeChain EditDetail = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppCpCustomerDetail")//编辑客户详情(KA)
                            .Completed;
                            /// <summary>
                            /// ViewActive is the parent of Active.ActivePriceCheck below, so it
                            /// serves both as an action on the page and as a level in the tree.
                            /// </summary>
                            public static readonly FunctionalCodeChain ViewActive = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppCpPromotion")//查看活动
                            .Completed;
                            /// <summary>
                            /// FastBill and many fields after it use the same leaf strings as
                            /// Rest.Terminal.Info.Function, for example "AppQuickOrder",
                            /// "AppBeginVisit" and "AppOrderMange". The two sets of chains differ
                            /// only in their ancestors: "AppCpCustomerModule", Goods,
                            /// "AppCpCustomerInfo" here, against "AppFbCustomerModule", Terminal,
                            /// "AppFbCustomerInfo" there.
                            /// </summary>
                            public static readonly FunctionalCodeChain FastBill = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppQuickOrder")//极速开单
                            .Completed;
                            public static readonly FunctionalCodeChain FastBillNew = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppQuickOrderNew")//极速开单页面
                            .Completed;
                            public static readonly FunctionalCodeChain CreateOrder = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppPresellOrder")//创建预售订单
                            .Completed;
                            public static readonly FunctionalCodeChain SignIn = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppBeginVisit")//拜访签到
                            .Completed;
                            public static readonly FunctionalCodeChain SignOut = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppEndVisit")//拜访签出
                            .Completed;
                            public static readonly FunctionalCodeChain OrderManage = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppOrderMange")//订单管理(预售未全部签出时显示)
                            .Completed;
                            public static readonly FunctionalCodeChain InfoCollection = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppInfoCollect")//情报采集
                            .Completed;
                            public static readonly FunctionalCodeChain FillActive = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppPromotion")//活动申请
                            .Completed;
                            public static readonly FunctionalCodeChain ActivateZalnotix = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"ZalnotixActivation")//分储激活
                            .Completed;
                            public static readonly FunctionalCodeChain VansaleSedo = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppVansaleSedoOrder")//VAN经销单单
                            .Completed;
                            public static readonly FunctionalCodeChain ShopQRCode = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppShopQRcode")//店铺码活动
                            .Completed;
                            public static readonly FunctionalCodeChain IssueCoupon = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppCoupon")//发放电子券
                            .Completed;
                            public static readonly FunctionalCodeChain CustBill = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppCustBill")//客户往来账单查看
                            .Completed;
                            /// <summary>
                            /// SaleStandard and ViewActive appear only in this Goods info page. The
                            /// Terminal page has no field with these codes.
                            /// </summary>
                            public static readonly FunctionalCodeChain SaleStandard = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppSaleStandard")//销售标准达成情况查看
                            .Completed;
                            public static readonly FunctionalCodeChain APPSampleFill = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"APPSampleFill")//样货展示
                            .Completed;
                            public static readonly FunctionalCodeChain AppAIOrder = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppAIOrder")//智能订货
                            .Completed;
                            public class Active
                            {
                                /// <summary>
                                /// ActivePriceCheck extends Function.ViewActive, not Page, so it
                                /// carries five codes under TabModule, the last being
                                /// "PromotionPriceLook". Reading it initializes Function first,
                                /// which in turn needs Info.Page.
                                /// </summary>
                                public static readonly FunctionalCodeChain ActivePriceCheck = Function.ViewActive
                                    .Clone(true)
                                    .TNext((FunctionalCodes)"PromotionPriceLook")//促销价格查看
                                .Completed;
                            }
                            public class Detail
                            {
                                /// <summary>
                                /// Extends Function.EditDetail. The Terminal counterpart is named
                                /// SaveEnable and uses the same "AppCustomerSave" leaf, and the two
                                /// chains differ only in their ancestors.
                                /// </summary>
                                public static readonly FunctionalCodeChain SaveEnabled = Function.EditDetail
                                    .Clone(true)
                                    .TNext((FunctionalCodes)"AppCustomerSave")//保存
                                .Completed;
                            }
                        }
                    }
                }
            }
            public class Rest
            {
                /// <summary>
                /// Root of the non-Goods customer lists. Terminal, DalviTorTerminal, HighSeas,
                /// Subsidiary, KA and Potential each add one CustomerPageCodes member to this
                /// chain.
                /// </summary>
                public static readonly FunctionalCodeChain Module = Customer.TabModule
                    .Clone(true)
                    .TNext((FunctionalCodes)"AppFbCustomerModule")//FB模块
                .Completed;
                public class Terminal
                {
                    /// <summary>
                    /// Terminal.List plays the same role as Goods' ListView, one CustomerPageCodes
                    /// level below its module. Here it is named List.
                    /// </summary>
                    public static readonly FunctionalCodeChain List = Rest.Module
                        .Clone(true)
                        .TNext(CustomerPageCodes.Terminal)//客户列表
                    .Completed;
                    public class Function
                    {
                        public static readonly FunctionalCodeChain CreateEnabled = Terminal.List
                            .Clone(true)
                            .TNext(TermianlCustomerPageFunctionCodes.CreateEnable)//客户列表-新建客户
                        .Completed;
                    }
                    public class Info
                    {
                        /// <summary>
                        /// Parent of every Terminal info function. Compared with Goods' Info.Page,
                        /// the shape is the same but the codes are "AppFbCustomerModule", Terminal
                        /// and "AppFbCustomerInfo".
                        /// </summary>
                        public static readonly FunctionalCodeChain Page = Terminal.List
                            .Clone(true)
                            .TNext((FunctionalCodes)"AppFbCustomerInfo")//客户信息
                        .Completed;
                        public class Function
                        {
                            public static readonly FunctionalCodeChain Statistic = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppFbCustomerAnalysis")//数据统计
                            .Completed;
                            public static readonly FunctionalCodeChain BusinessItem = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppFbTradeItem")//业务项
                            .Completed;
                            public static readonly FunctionalCodeChain VisitRecord = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppFbVisitRecord")//拜访记录
                            .Completed;
                            public static readonly FunctionalCodeChain EditDetail = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppFbCustomerDetail")//编辑客户详情(A类)
                            .Completed;
                            public static readonly FunctionalCodeChain FastBill = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppQuickOrder")//极速开单
                            .Completed;
                            public static readonly FunctionalCodeChain FastBillNew = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppQuickOrderNew")//极速开单页面
                            .Completed;
                            public static readonly FunctionalCodeChain CreateOrder = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppPresellOrder")//创建预售订单
                            .Completed;
                            public static readonly FunctionalCodeChain SignIn = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppBeginVisit")//拜访签到
                            .Completed;
                            /// <summary>
                            /// FillVisit, FillinCompetion, VisitCheck, SampleFill, FillProgress,
                            /// CapacityCollect and SendSample have no counterpart in the Goods info
                            /// functions. FillVisit also appears under HighSeas.
                            /// </summary>
                            public static readonly FunctionalCodeChain FillVisit = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppVisitFill")//填写拜访项
                            .Completed;
                            public static readonly FunctionalCodeChain SignOut = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppEndVisit")//拜访签出
                            .Completed;
                            public static readonly FunctionalCodeChain FillinCompetion = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppFillCompetion")//填写竞争产品
                            .Completed;
                            public static readonly FunctionalCodeChain OrderManage = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppOrderMange")//订单管理(预售未全部签出时显示)
                            .Completed;
                            public static readonly FunctionalCodeChain FillActive = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppPromotion")//活动填写
                            .Completed;
                            public static readonly FunctionalCodeChain VisitCheck = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppVisitLook")//拜访填写查看
                            .Completed;
                            /// <summary>
                            /// SampleFill ("SampleFill") and APPSampleFill ("APPSampleFill") are
                            /// distinct codes under the same Page. They are two separate chains
                            /// that differ only in the leaf string.
                            /// </summary>
                            public static readonly FunctionalCodeChain SampleFill = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"SampleFill")//样货填写
                            .Completed;
                            public static readonly FunctionalCodeChain FillProgress = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppProgressFill")//进度填报
                            .Completed;
                            public static readonly FunctionalCodeChain ActivateZalnotix = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"ZalnotixActivation")//分储激活
                            .Completed;
                            public static readonly FunctionalCodeChain APPSampleFill = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"APPSampleFill")//样货展示
                            .Completed;
                            public static readonly FunctionalCodeChain InfoCollection = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppInfoCollect")//情报采集
                            .Completed;
                            public static readonly FunctionalCodeChain ShopQRCode = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppShopQRcode")//店铺码活动
                            .Completed;
                            public static readonly FunctionalCodeChain IssueCoupon = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppCoupon")//发放电子券
                            .Completed;
                            public static readonly FunctionalCodeChain CustBill = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppCustBill")//客户往来账单查看
                            .Completed;
                            public static readonly FunctionalCodeChain CapacityCollect = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppSubmitCapacity")//产能回收
                            .Completed;
                            public static readonly FunctionalCodeChain SendSample = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppSendSample")//发样
                            .Completed;
                            public static readonly FunctionalCodeChain AppAIOrder = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppAIOrder")//智能订货
                            .Completed;
                            public class Detail
                            {
                                /// <summary>
                                /// Extends Function.EditDetail, so its chain is Rest.Module,
                                /// Terminal, "AppFbCustomerInfo", "AppFbCustomerDetail",
                                /// "AppCustomerSave".
                                /// </summary>
                                public static readonly FunctionalCodeChain SaveEnable = Function.EditDetail
                                    .Clone(true)
                                    .TNext((FunctionalCodes)"AppCustomerSave")//保存
                                .Completed;
                            }
                        }
                    }
                }
                public class DalviTorTerminal
                {
                    /// <summary>
                    /// Uses CustomerPageCodes.NTerminal as the list level below Rest.Module.
                    /// </summary>
                    public static readonly FunctionalCodeChain List = Rest.Module
                        .Clone(true)
                       .TNext(CustomerPageCodes.NTerminal)//客户列表
                    .Completed;
                    public class Function
                    {
                        public static readonly FunctionalCodeChain CreateEnabled = DalviTorTerminal.List
                             .Clone(true)
                             .TNext(DalviTorTerminalPageFunctionCodes.CreateEnable)//客户列表-新建客户
                        .Completed;
                    }
                    public class Info
                    {
                        /// <summary>
                        /// EditDetail hangs from List with no Page level in between, so it has one
                        /// code fewer than Terminal's EditDetail. The two chains are Rest.Module,
                        /// NTerminal, "AppNCustomerDetail" against Rest.Module, Terminal,
                        /// "AppFbCustomerInfo", "AppFbCustomerDetail".
                        /// </summary>
                        public static readonly FunctionalCodeChain EditDetail = DalviTorTerminal.List
                            .Clone(true)
                            .TNext((FunctionalCodes)"AppNCustomerDetail")//编辑客户详情(N类)
                        .Completed;
                        public class Detail
                        {
                            /// <summary>
                            /// This save uses "AppSave", whereas the Goods and Terminal saves use
                            /// "AppCustomerSave".
                            /// </summary>
                            public static readonly FunctionalCodeChain SaveEnable = Info.EditDetail
                                   .Clone(true)
                                   .TNext((FunctionalCodes)"AppSave")//保存
                               .Completed;
                        }
                    }
                }
                public class HighSeas
                {
                    /// <summary>
                    /// HighSeas follows the list, info and function shape of Terminal. Its detail
                    /// page code is "AppCustomerPoolDetail", and its visit functions reuse the
                    /// sign-in, fill and sign-out leaf strings under this different prefix.
                    /// </summary>
                    public static readonly FunctionalCodeChain List = Rest.Module
                        .Clone(true)
                        .TNext(CustomerPageCodes.HighSeas)//客户列表
                    .Completed;
                    public class Info
                    {
                        public static readonly FunctionalCodeChain Page = HighSeas.List
                            .Clone(true)
                            .TNext((FunctionalCodes)"AppCustomerPoolDetail")//客户详情
                        .Completed;
                        public class Function
                        {
                            public static readonly FunctionalCodeChain SignIn = Page
                              .Clone(true)
                              .TNext((FunctionalCodes)"AppBeginVisit")//拜访签到
                          .Completed;
                            public static readonly FunctionalCodeChain FillVisit = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppVisitFill")//填写拜访项
                            .Completed;
                            public static readonly FunctionalCodeChain SignOut = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppEndVisit")//拜访签出
                            .Completed;
                            /// <summary>
                            /// ConvertCooperationEnabled and RelateCustomerEnabled exist only under
                            /// the HighSeas info page.
                            /// </summary>
                            public static readonly FunctionalCodeChain ConvertCooperationEnabled = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppToPartner")//转合作方
                            .Completed;
                            public static readonly FunctionalCodeChain RelateCustomerEnabled = Page
                                .Clone(true)
                                .TNext((FunctionalCodes)"AppRelCustomer")//客户关联
                            .Completed;
                        }
                    }
                }
                public class Subsidiary
                {
                    /// <summary>
                    /// Subsidiary, KA and Potential stop at the list level. Anything added for them
                    /// has to extend their List field the same way Terminal's classes do.
                    /// </summary>
                    public static readonly FunctionalCodeChain List = Rest.Module
                        .Clone(true)
                        .TNext(CustomerPageCodes.Subsidiary)//客户列表
                    .Completed;
                }
                public class KA
                {
                    public static readonly FunctionalCodeChain List = Rest.Module
                        .Clone(true)
                        .TNext(CustomerPageCodes.KA)//客户列表
                    .Completed;
                }
                public class Potential
                {
                    public static readonly FunctionalCodeChain List = Rest.Module
                        .Clone(true)
                        .TNext(CustomerPageCodes.Potential)//客户列表
                    .Completed;
                }
            }
        }
        public class BillOrder
        {
            /// <summary>
            /// Root for the order area. Bill, Order and VirtualOrder each add one list code to it,
            /// and their functions hang straight from that list with no info page between.
            /// </summary>
            public static readonly FunctionalCodeChain Module = MoudleCodes.Bill;
            public class Bill
            {
                public static readonly FunctionalCodeChain List = Module
                    .Clone(true)
                    .TNext((FunctionalCodes)"AppSedo")//经销单
                .Completed;
                public class Function
                {
                    /// <summary>
                    /// Edit, Copy, Print, Destroy and CancelAudit reuse the same leaf strings as
                    /// Order.Function and, partly, VirtualOrder.Function. For example, Bill's Edit
                    /// is Module, "AppSedo", "AppEdit", while Order's is Module, "AppSaleOrder",
                    /// "AppEdit", so only the list code tells them apart.
                    /// </summary>
                    public static readonly FunctionalCodeChain FbCreate = Bill.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"FbAdd")//C端新建
                    .Completed;
                    public static readonly FunctionalCodeChain CpCreate = Bill.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"CpAdd")//B端新建
                    .Completed;
                    public static readonly FunctionalCodeChain Edit = Bill.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppEdit")//编辑
                    .Completed;
                    public static readonly FunctionalCodeChain Copy = Bill.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppCopy")//复制
                    .Completed;
                    public static readonly FunctionalCodeChain Print = Bill.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppPrint")//打印
                    .Completed;
                    public static readonly FunctionalCodeChain Destroy = Bill.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppCancelled")//作废
                    .Completed;
                    public static readonly FunctionalCodeChain CancelAudit = Bill.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppCancelAudit")//取否审核
                    .Completed;
                    public static readonly FunctionalCodeChain Audit = Bill.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppAudit")//审核
                    .Completed;
                    public static readonly FunctionalCodeChain ApprovalFlow = Bill.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppApprovalFlow")//审核流
                    .Completed;
                    /// <summary>
                    /// From here on, Completed is read on the TNext line. This is the same Clone,
                    /// TNext, Completed sequence as above, only laid out differently.
                    /// </summary>
                    public static readonly FunctionalCodeChain PurchaseOrderPrice = Bill.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppShowPriceLock").Completed;//是否显示订货价格锁按钮
	                /// <summary>
	                /// SelectBatchesUnpermitted and the three fields after it add leaves that
	                /// appear only under Bill.List. Order and VirtualOrder have no fields with
	                /// these codes.
	                /// </summary>
	                public static readonly FunctionalCodeChain SelectBatchesUnpermitted = Bill.List
		                .Clone(true)
                        .TNext((FunctionalCodes)"AppNotAllowSelectBatch").Completed;//选择批次不允许
                    public static readonly FunctionalCodeChain AppNotAllowModifyDiscount = Bill.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppNotAllowModifyDiscount").Completed;//禁止修改订货品折扣
                    public static readonly FunctionalCodeChain AppNotAllowAddGift = Bill.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppNotAllowAddGift").Completed;//禁止添加赠品
                    public static readonly FunctionalCodeChain AppForbidSwitchPurchasePrice = Bill.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppForbidSwitchPurchasePrice").Completed;//禁止切换订货价格
	                public static readonly FunctionalCodeChain AppSedoUseRennorixCoupoin = Bill.List
						.Clone(true)
		                .TNext((FunctionalCodes)"AppSedoUseRennorixCoupoin").Completed;//经销单使用优惠券 
                }
            }
            public class Order
            {
                /// <summary>
                /// Order.List adds "AppSaleOrder" under the shared Module. Its Function class
                /// repeats Bill's first seven leaves, but without Audit, ApprovalFlow or the later
                /// flags.
                /// </summary>
                public static readonly FunctionalCodeChain List = Module
                    .Clone(true)
                    .TNext((FunctionalCodes)"AppSaleOrder")//销售订单
                .Completed;
                public class Function
                {
                    public static readonly FunctionalCodeChain FbCreate = Order.List
                       .Clone(true)
                       .TNext((FunctionalCodes)"FbAdd")//C端新建
                   .Completed;
                    public static readonly FunctionalCodeChain CpCreate = Order.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"CpAdd")//B端新建
                    .Completed;
                    public static readonly FunctionalCodeChain Edit = Order.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppEdit")//编辑
                    .Completed;
                    public static readonly FunctionalCodeChain Copy = Order.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppCopy")//复制
                    .Completed;
                    public static readonly FunctionalCodeChain Print = Order.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppPrint")//打印
                    .Completed;
                    public static readonly FunctionalCodeChain Destroy = Order.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppCancelled")//作废
                    .Completed;
                    public static readonly FunctionalCodeChain CancelAudit = Order.List
                       .Clone(true)
                       .TNext((FunctionalCodes)"AppCancelAudit")//取否审核
                   .Completed;
                }
            }
            public class VirtualOrder
            {
                /// <summary>
                /// VirtualOrder.List adds "AppVirtualOrder". Its functions are a subset of the
                /// shared leaves plus Distribution, which appears only here.
                /// </summary>
                public static readonly FunctionalCodeChain List = Module
                   .Clone(true)
                   .TNext((FunctionalCodes)"AppVirtualOrder")//虚拟订单
               .Completed;
                public class Function
                {
                    public static readonly FunctionalCodeChain Destroy = VirtualOrder.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppCancelled")//作废
                    .Completed;
                    public static readonly FunctionalCodeChain Copy = VirtualOrder.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppCopy")//复制
                   .Completed;
                    public static readonly FunctionalCodeChain Edit = VirtualOrder.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppEdit")//编辑
                   .Completed;
                    public static readonly FunctionalCodeChain Print = VirtualOrder.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppPrint")//打印
                   .Completed;
                    public static readonly FunctionalCodeChain Distribution = VirtualOrder.List
                        .Clone(true)
                        .TNext((FunctionalCodes)"Distribution")//配送
                   .Completed;
                }
            }
        }
        public class Mine
        {
            /// <summary>
            /// Root of the Mine area. Intergal and Navi each add one page code, and each Function
            /// class hangs from that page.
            /// </summary>
            public static readonly FunctionalCodeChain Module = MoudleCodes.Mine;
            public class Intergal
            {
                /// <summary>
                /// Worked example: IntergalInfo is Mine.Module followed by "AppIntegralModule" and
                /// "AppMyIntegral", two codes added.
                /// </summary>
                public static readonly FunctionalCodeChain Page = Module
                     .Clone(true)
                     .TNext((FunctionalCodes)"AppIntegralModule")//积分模块
                .Completed;
                public class Function
                {
                    public static readonly FunctionalCodeChain IntergalInfo = Intergal.Page
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppMyIntegral")//我的积分
                    .Completed;
                }
            }
            public class Navi
            {
                /// <summary>
                /// Navi.Page adds "AppNavigationModule". All four Navi functions extend this page
                /// directly, so each is Mine.Module plus two codes.
                /// </summary>
                public static readonly FunctionalCodeChain Page = Module
                     .Clone(true)
                     .TNext((FunctionalCodes)"AppNavigationModule")//导航模块
                .Completed;
                public class Function
                {
                    public static readonly FunctionalCodeChain VisitCheck = Navi.Page
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppVisitQuery")//拜访查询
                    .Completed;
                    public static readonly FunctionalCodeChain AchivementBorad = Navi.Page
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppPerformanceBoard")//业绩面板
                    .Completed;
                    public static readonly FunctionalCodeChain PersonnelShow = Navi.Page
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppTalentShow")//人才秀
                    .Completed;
                    public static readonly FunctionalCodeChain ChefArchive = Navi.Page
                        .Clone(true)
                        .TNext((FunctionalCodes)"AppChefFile")//厨师档案
                    .Completed;
                }
            }
        }
    }
    
    #endregion
}
