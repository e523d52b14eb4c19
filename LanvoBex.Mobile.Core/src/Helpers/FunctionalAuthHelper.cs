using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Data.Models.Menu;
using LanvoBex.Mobile.Service.Interfaces;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core
{
    /// <summary>
    /// 功能树上的一个节点（模块、页面或功能）；只含已授权且有效的节点
    /// </summary>
    public class WMFuction
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public List<WMFuction> Children { get; set; }
    }
}

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// 功能权限：登录时取回菜单/功能树（IAccountService.GetMenusAsync）并保存，
    /// 之后按功能编码链（MoudleDefine）逐级查找节点；找得到即有权限。
    /// </summary>
    public class FunctionalAuthHelper
    {
        private const string StoreKey = "functionalAuthTree";

        private static readonly Lazy<FunctionalAuthHelper> _instance = new Lazy<FunctionalAuthHelper>(() => new FunctionalAuthHelper());

        public static FunctionalAuthHelper Instance => _instance.Value;

        private List<WMFuction> _tree;

        /// <summary>
        /// 内存中没有时读取上次登录保存的功能树（应用重启后免登录进入）
        /// </summary>
        private List<WMFuction> Tree
        {
            get
            {
                if (_tree == null)
                {
                    var json = Preferences.Get(StoreKey, null);
                    _tree = string.IsNullOrEmpty(json) ? new List<WMFuction>() : JsonConvert.DeserializeObject<List<WMFuction>>(json);
                }
                return _tree;
            }
        }

        /// <summary>
        /// 获取功能权限树并保存
        /// </summary>
        public async Task FetchFunctionalAuthTreeAsync()
        {
            var menus = await DependencyService.Get<IAccountService>().GetMenusAsync();
            _tree = ToFunctions(menus);
            Preferences.Set(StoreKey, JsonConvert.SerializeObject(_tree));
        }

        /// <summary>
        /// 按编码链从根逐级查找节点，任一级没有（未授权）时返回 null
        /// </summary>
        public WMFuction FindFunction(FunctionalCodeChain chain)
        {
            if (chain == null) return null;

            WMFuction node = null;
            IEnumerable<WMFuction> level = Tree;
            foreach (var code in chain)
            {
                node = level?.FirstOrDefault(f => string.Equals(f.Code, code?.Code));
                if (node == null) return null;
                level = node.Children;
            }
            return node;
        }

        /// <summary>
        /// 是否有编码链所指功能的权限
        /// </summary>
        public bool FindAuth(FunctionalCodeChain chain) => FindFunction(chain) != null;

        /// <summary>
        /// 用户设置的首页快捷功能，按用户保存的顺序；只含功能树快捷导航下有权限的功能（与其子节点是同一对象）
        /// </summary>
        public async Task<List<WMFuction>> GetHomeFastNaviFunctionsAsync()
        {
            var all = FindFunction(MoudleDefine.Home.FastNavi.Value)?.Children;
            if (all == null || all.Count == 0) return new List<WMFuction>();

            var saved = await DependencyService.Get<IUserService>().GetAppFunctionsByUserAsync() ?? new List<CollectionFunctionDto>();
            return saved.OrderBy(s => s.Sort)
                .Select(s => all.FirstOrDefault(f => string.Equals(f.Code, s.FuncCode)))
                .Where(f => f != null)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// 菜单树转功能树：子菜单和页面上的功能都作为子节点，未授权或无效的略去
        /// </summary>
        private static List<WMFuction> ToFunctions(List<MenuViewDto> menus)
        {
            var result = new List<WMFuction>();
            if (menus == null) return result;

            foreach (var menu in menus.Where(m => m?.Menu != null && m.Menu.IsGranted && m.Menu.IsValid && !m.Menu.IsDeleted))
            {
                var children = ToFunctions(menu.Children);
                var pageFunctions = menu.Menu.PageView?.Page?.Functions;
                if (pageFunctions != null)
                {
                    foreach (var function in pageFunctions.Where(f => f.IsGranted && !f.IsDeleted && f.IsValid != "0"))
                    {
                        if (children.All(c => c.Code != function.Code))
                        {
                            children.Add(new WMFuction { Code = function.Code, Name = function.Name, Children = new List<WMFuction>() });
                        }
                    }
                }
                result.Add(new WMFuction { Code = menu.Menu.Code, Name = menu.Menu.Name, Children = children });
            }
            return result;
        }
    }
}
