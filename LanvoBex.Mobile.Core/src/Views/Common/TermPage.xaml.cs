/*
 * Shows an agreement chosen by its type. The constructor sets the title from the type's
 * description, takes the view model from the binding context and starts loading that type through
 * its command. An optional callback runs whenever the page disappears.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Privacy;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Data;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermPage : Xamarin.Forms.ContentPage
    {
        private readonly TermViewModel _viewmodel;
        /// <summary>
        /// Runs when the page goes away, e.g. to show again the dialog that opened it.
        /// </summary>
        public Func<Task> backAction;

        public TermPage(AgreementType type)
        {
            InitializeComponent();

            Title = type.GetDescription();
            // The cast expects InitializeComponent to have set BindingContext to a TermViewModel;
            // any other object throws InvalidCastException.
            _viewmodel = (TermViewModel)BindingContext;
            _viewmodel.LoadCommand.Execute(type);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The returned Task is not awaited, so the page finishes disappearing without waiting
            // for the callback.
            backAction?.Invoke();
        }

        private void OnPdfLoaded(object sender, Controls.Pdf.LoadResultArgs e)
        {

        }
    }
}
