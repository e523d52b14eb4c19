using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Web.Res
{
}
