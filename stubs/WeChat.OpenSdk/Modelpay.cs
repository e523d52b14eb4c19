// Stand-in for the WeChat OpenSDK's Com.Tencent.MM.Opensdk.Modelpay: a payment request (the merchant's signed
// order) and its response.
using Com.Tencent.MM.Opensdk.Modelbase;

namespace Com.Tencent.MM.Opensdk.Modelpay
{
    public class PayReq : BaseReq
    {
        public string AppId { get; set; }

        public string PartnerId { get; set; }

        public string PrepayId { get; set; }

        public string NonceStr { get; set; }

        public string TimeStamp { get; set; }

        public string PackageValue { get; set; }

        public string Sign { get; set; }

        public string ExtData { get; set; }

        public override int Type => ConstantsAPI.CommandPayByWx;
    }

    public class PayResp : BaseResp
    {
        public string PrepayId { get; set; }

        public string ReturnKey { get; set; }

        public string ExtData { get; set; }

        public override int Type => ConstantsAPI.CommandPayByWx;
    }
}
