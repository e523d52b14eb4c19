/*
 * Listens for data-upload results. For each wage record that has a positive amount and a positive
 * rule count, it opens the red-packet page on the main thread. Hook subscribes to
 * GlobalDataUploadHelper and to the logout event. OnLogout removes both handlers, so Hook has to
 * run again after the next login for popups to resume.
 */
using LanvoBex.Mobile.Core.Views.RedPack;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Logging;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// 红包 Hook
    /// </summary>
    public class RedPacketHook
    {
        static Lazy<RedPacketHook> _instanceLZ = new Lazy<RedPacketHook>(() => new RedPacketHook());

        public static RedPacketHook Instance
        {
            get { return _instanceLZ.Value; }
        }

        public void Hook()
        {
            GlobalDataUploadHelper.Instance.UploadResultChanged += UploadResultChanged;
            EventBus.Current.LogStatusOut += OnLogout;
        }

        void OnLogout(object sender, EventArgs e)
        {
            GlobalDataUploadHelper.Instance.UploadResultChanged -= UploadResultChanged;
            EventBus.Current.LogStatusOut -= OnLogout;
        }

        void UploadResultChanged(object sender, UploadResultEventArgs e)
        {
            // A null result, or one without a Wage entry, is ignored.
            if (!(e.Result?.ContainsKey(DataType.Wage) ?? false))
            {
                return;
            }
            foreach (var item in e.Result[DataType.Wage])
            {
                // The try block wraps each item, so a string that fails to deserialize is logged
                // and the remaining items are still processed.
                try
                {
                    WageInfoModel model = JsonConvert.DeserializeObject<WageInfoModel>(item);
                    if (model != null)
                    {
                        //仅仅当有奖励的时候打开红包
                        if (model.WageAmount != null && model.WageAmount > 0)
                        {
                            if (model.WageRuleCount != null && model.WageRuleCount > 0)
                            {
                                // The page is opened on the UI thread. Its task is not awaited, so
                                // failures inside OpenRedPack are not caught by the catch below.
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    OpenRedPack(model);
                                });
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.Error($"RedPacketHook:pack deserialize failed:{ex.Message}");
                }

            }
        }

        async Task OpenRedPack(WageInfoModel wage)
        {
            // Reading Value is fine here because UploadResultChanged calls this only when both
            // fields are set and positive. The #0 format prints the count with no decimals.
            await RedPackPage.OpenAsync(wage.WageAmount.Value, $"奖励金额包含{wage.WageRuleCount.Value:#0}笔收入");
        }
    }
}
