/*
 * Declares a class in the remote implementations namespace that has no fields or methods.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    public class GetOrderRecorderDateAsync
    {
    }
}
