/*
 * Declares a ContentPage-derived page class that nests a private struct holding one double offset.
 */
using System;
using System.Collections.Concurrent;

using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Component;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ZF = Xamarin.CommunityToolkit.Effects;

namespace LanvoBex.Mobile.Core.Views.Purchase
{
    public partial class SubmitConfirmPage : ContentPage
    {
        #region struct
        /// <summary>
        /// Being a struct, copies are independent, so changing a copy's offset leaves the original
        /// unchanged.
        /// </summary>
        private struct ScrollContainer
        {
            /// <summary>
            /// Defaults to 0.0 when the struct is default-initialized.
            /// </summary>
            public Double offset;
        }
        #endregion

    }
}
