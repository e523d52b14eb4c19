/*
 * Contract that receives a list of LovTypeDto values to update from.
 */
using LanvoBex.Mobile.Data.Models.Kv;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    public interface ILovSpread
    {
        void UpdateLoveItems(List<LovTypeDto> lovTypes);
    }
}
