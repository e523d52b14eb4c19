/*
 * Turns the menu tree returned for the signed-in account into a fixed set of static permission
 * flags, and keeps the granted keys so they survive a restart. SavePermission rebuilds the list of
 * granted keys from the menus. RefreshPermissions maps that list onto the boolean properties, and
 * the list is stored as a JSON array in Preferences. LoadPermission reads that JSON back and runs
 * the same refresh. All state is static and shared by every caller, so the flags only reflect the
 * account after LoadPermission or SavePermission has run.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Data.Models.Menu;
using LanvoBex.Mobile.Common.Helpers;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// Every member is static, so the class works as one process-wide permission cache. Instances
    /// carry no state.
    /// </summary>
    public class PermissionServices
    {
        #region Fields

        /// <summary>
        /// Preferences key under which the granted keys are stored as a JSON string array.
        /// </summary>
        private const string _permissionStoreKey = "permissionStoreKey";

        //新增客户
        private const string AddCustomer = "AppCustomerInfo.Add";

        //修改客户
        private const string UpdateCustomer = "AppCustomerInfo.Update";

        //新增订单
        private const string AddOrder = "AppOrderInfo.Add";

        //修改订单
        private const string UpdateOrder = "AppOrderInfo.Update";

        //新增KA客户
        private const string CreateKaCustomer = "AppCustomerInfo.KaAdd";

        //编辑KA客户
        private const string UpdateKaCustomer = "AppCustomerInfo.KaUpdate";

        //查看KA客户列表
        private const string ShowKaCustomerList = "AppCustomerInfo.KaCustomerList";

        //查看小店客户
        private const string ShowTerminalCustomerList = "AppCustomerInfo.TerminalCustomerList";

        //查看分公司客户
        private const string ShowSubsidiaryCustomer = "AppCustomerInfo.SubsidiaryCustomer";

        //添加分公司客户
        private const string AddSubsidiaryCustomer = "AppCustomerInfo.SubsidiaryCustomerAdd";

        //修改分公司客户
        private const string UpateSubsidiaryCustomer = "AppCustomerInfo.SubsidiaryCustomerUpdate";

        //公海客户
        public const string ShowHighSeasCustomer = "AppCustomerInfo.HigiSeasCustomerList";

        //查看N端小店
        private const string KeyShowDalviTorTerminal = "AppCustomerInfo.DalviTorTerminalList";

        //添加N端小店
        private const string KeyAddDalviTorTerminal = "AppCustomerInfo.AddDalviTorTerminal";

        //修改N端小店
        private const string KeyUpdateDalviTorTerimnal = "AppCustomerInfo.UpdateDalviTorTerminal";

        /// <summary>
        /// Keys granted to the current account. The list starts empty, so every flag reads false
        /// until something loads. LoadPermission replaces it when stored JSON exists, and
        /// SavePermission clears and refills it.
        /// </summary>
        static List<string> _hasPermissions = new List<string>();

        /// <summary>
        /// Each key has the form "MenuIdentity.FunctionCode". SavePermission only tests the keys in
        /// this list. A new permission needs a constant, an entry here, a property and a line in
        /// RefreshPermissions.
        /// </summary>
        static List<string> _permissionKeys = new List<string>
        {
            AddCustomer,
            UpdateCustomer,
            AddOrder,
            UpdateOrder,
            CreateKaCustomer,
            UpdateKaCustomer,
            ShowKaCustomerList,
            ShowTerminalCustomerList,
            ShowSubsidiaryCustomer,
            AddSubsidiaryCustomer,
            UpateSubsidiaryCustomer,
            ShowHighSeasCustomer,
            KeyShowDalviTorTerminal,
            KeyAddDalviTorTerminal,
            KeyUpdateDalviTorTerimnal,
        };

        #endregion

        #region Properties

        /// <summary>
        /// The flags below are written only by RefreshPermissions and ClearPermissions. Other code
        /// can read them but cannot set them.
        /// </summary>
        public static bool CanAddOrder { get; private set; }

        public static bool CanUpdateOrder { get; private set; }

        public static bool CanCreateKaCustomer { get; private set; }

        public static bool CanUpdateKaCustomer { get; private set; }

        public static bool CanAddCustomer { get; private set; }

        public static bool CanUpdateCustomer { get; private set; }

        public static bool ShowKaCustomerEnable { get; private set; }

        public static bool ShowTerminalListEnable { get; private set; }

        public static bool ShowSubsidiaryCustomerEnable { get; private set; }

        public static bool AddSubsidiaryCustomerEnable { get; private set; }

        public static bool UpdateSubsidiaryCustomerEnable { get; private set; }

        public static bool ShowHighsSeasCustomerEnable { get; private set; }

        public static bool ShowDalviTorTerminalListEnable { get; private set; }

        public static bool AddDalviTorTerminalEnable { get; private set; }

        public static bool UpdateDalviTorTerminalEnable { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// 当前账号是否可以查看任意一种订单的列表
        /// </summary>
        public static bool CanShowOrderSection => ShowTerminalListEnable;

        /// <summary>
        /// Each flag is a plain membership test on _hasPermissions, with one key per flag.
        /// Duplicate keys in the list change nothing.
        /// </summary>
        static void RefreshPermissions()
        {
            CanAddCustomer = _hasPermissions.Contains(AddCustomer);
            CanUpdateCustomer = _hasPermissions.Contains(UpdateCustomer);
            CanAddOrder = _hasPermissions.Contains(AddOrder);
            CanUpdateOrder = _hasPermissions.Contains(UpdateOrder);
            CanCreateKaCustomer = _hasPermissions.Contains(CreateKaCustomer);
            CanUpdateKaCustomer = _hasPermissions.Contains(UpdateKaCustomer);
            ShowKaCustomerEnable = _hasPermissions.Contains(ShowKaCustomerList);
            ShowTerminalListEnable = _hasPermissions.Contains(ShowTerminalCustomerList);
            ShowSubsidiaryCustomerEnable = _hasPermissions.Contains(ShowSubsidiaryCustomer);
            AddSubsidiaryCustomerEnable = _hasPermissions.Contains(AddSubsidiaryCustomer);
            UpdateSubsidiaryCustomerEnable = _hasPermissions.Contains(UpateSubsidiaryCustomer);
            ShowHighsSeasCustomerEnable = _hasPermissions.Contains(ShowHighSeasCustomer);
            ShowDalviTorTerminalListEnable = _hasPermissions.Contains(KeyShowDalviTorTerminal);
            AddDalviTorTerminalEnable = _hasPermissions.Contains(KeyAddDalviTorTerminal);
            UpdateDalviTorTerminalEnable = _hasPermissions.Contains(KeyUpdateDalviTorTerimnal);
        }

        /// <summary>
        /// Sets every flag to false but leaves _hasPermissions and the stored JSON as they are. A
        /// later LoadPermission therefore brings back the grants written by the last
        /// SavePermission.
        /// </summary>
        public static void ClearPermissions()
        {
            CanAddCustomer = false;
            CanUpdateCustomer = false;
            CanAddOrder = false;
            CanUpdateOrder = false;
            CanCreateKaCustomer = false;
            CanUpdateKaCustomer = false;
            ShowKaCustomerEnable = false;
            ShowTerminalListEnable = false;
            ShowSubsidiaryCustomerEnable = false;
            AddSubsidiaryCustomerEnable = false;
            UpdateSubsidiaryCustomerEnable = false;
            ShowHighsSeasCustomerEnable = false;
            ShowDalviTorTerminalListEnable = false;
            AddDalviTorTerminalEnable = false;
            UpdateDalviTorTerminalEnable = false;
        }

        /// <summary>
        /// If nothing is stored, or the stored value is blank, the in-memory list is kept as it is.
        /// On a fresh install every flag therefore stays false. The refresh runs in both cases.
        /// </summary>
        public static void LoadPermission()
        {
            var storedJson = Preferences.Get(_permissionStoreKey, null);
            if (!string.IsNullOrWhiteSpace(storedJson))
            {
                _hasPermissions = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(storedJson);
            }

            RefreshPermissions();
        }

        /// <summary>
        /// 保存权限
        /// </summary>
        public static void SavePermission(List<MenuViewDto> menus)
        {
            // Starting from an empty list means a grant missing from the new menus no longer
            // survives. The list holds only what this call finds.
            _hasPermissions.Clear();
            // When HasItems reports no items, nothing is added. Every flag then ends false and an
            // empty JSON array is stored.
            if (menus.HasItems())
            {
                foreach (MenuViewDto menu in menus)
                {
                    if (menu.Menu.Code == "AppHome")
                    {
                        foreach (MenuViewDto child in menu.Children)
                        {
                            if (child.Menu.Code == "AppNavigation")
                            {
                              var p  = child.Menu.PageView.Page;
                            }
                        }
                    }

                    // Only the top-level entries of menus are tested against the keys here. Their
                    // Children are not searched for keys.
                    foreach (var key in _permissionKeys)
                    {
                        // Example: "AppCustomerInfo.KaAdd" splits into the menu identity
                        // "AppCustomerInfo" and the function code "KaAdd".
                        string[] parts = key.Split('.');
                        string menuIdentity = parts[0];
                        string funcCode = parts[1];
                        // The match is on the menu's Identity, not on its Code as in the AppHome
                        // test above.
                        if (menuIdentity == menu.Menu?.Identity)
                        {
                            List<PageFunctionDto> functions = menu.Menu?.PageView?.Page?.Functions;
                            if (functions.HasItems())
                            {
                                foreach (PageFunctionDto f in functions)
                                {
                                    // A key is added once for every granted function with a
                                    // matching code. Repeats are harmless because
                                    // RefreshPermissions only uses Contains.
                                    if (funcCode == f.Code && f.IsGranted == true)
                                    {
                                        _hasPermissions.Add(key);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The flags are updated first. The JSON written next is what LoadPermission reads on
            // the next start.
            RefreshPermissions();

            Preferences.Set(_permissionStoreKey, Newtonsoft.Json.JsonConvert.SerializeObject(_hasPermissions));
        }

        #endregion
    }
}
