/*
 * Shows a popup for picking a day or a month and reports the choice through an optional callback.
 * The constructor seeds both selections while _inited blocks callbacks. After that, any set of
 * SelectedDate or SelectedMonth wraps the value with ShowType, invokes the callback and closes the
 * popup. A background tap closes it without a result.
 */
namespace LanvoBex.Mobile.Core.Controls
{
    using System;
    using LanvoBex.Mobile.Component.Widget.Calendar.Views;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickMonthOrDatePopPage : LayoutPopupPage
    {
        public PickMonthOrDatePopPage(ShowType showType, DateTime? selectedDate = null,Action<PickDateResult> resultCallback = null)
        {
            // _inited stays true through InitializeComponent and the field writes, so setup never
            // triggers a callback or close.
            this._inited = true;
            ShowType = showType;
            _resultCallback = resultCallback;
            AnchorDate = selectedDate ?? DateTime.Today;

            InitializeComponent();
            this._selectedDate = selectedDate ?? DateTime.Today;
            // Normalized to day 1, e.g. the 17th of a month becomes the 1st.
            this._selectedMonth = new DateTime(this.SelectedDate.Year, this.SelectedDate.Month, 1);
            // Writing the backing fields and then raising notifications updates bound views
            // without running the closing setters.
            OnPropertyChanged(nameof(SelectedDate));
            OnPropertyChanged(nameof(SelectedMonth));
            this._inited = false;
        }

        public ShowType ShowType { get; set; }
        private DateTime _selectedDate;
        public DateTime SelectedDate
        {
            get => _selectedDate;
            set
            {
                _selectedDate = value;
                if (!_inited)
                {
                    CallbackAndClose(value);
                }
            }
        }

        private DateTime _selectedMonth;
        public DateTime SelectedMonth
        {
            get => _selectedMonth;
            set
            {
                _selectedMonth = value;
                if (!_inited)
                {
                    CallbackAndClose(value);
                }
            }
        }

        private bool _inited = false;
        private Action<PickDateResult> _resultCallback;

        private void CallbackAndClose(DateTime selected)
        {
            // ShowType tells the caller whether a day or a month was picked.
            PickDateResult result = new PickDateResult(selected, this.ShowType);
            _resultCallback?.Invoke(result);
            this.SendBackgroundClicked();
        }
        private void BgView_Tapped(object sender, EventArgs e)
        {
            this.SendBackgroundClicked();
        }

        public DateTime AnchorDate { get; }
    }

    public class PickDateResult
    {
        public PickDateResult(DateTime selectedDate, ShowType showType)
        {
            this.SelectedDate = selectedDate;
            this.ShowType = showType;
        }
        public DateTime SelectedDate { get; }
        public ShowType ShowType { get; }
    }
}
