using System.Collections;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Kv.AddKv
{
    /// <summary>
    /// Row of toggleable options that wrap over several lines: the tip above, then one view per
    /// entry of FlowItemsSource built from FlowTemplate.
    /// </summary>
    public class FlowItemView : StackLayout
    {
        public static readonly BindableProperty TipProperty = BindableProperty.Create(nameof(Tip), typeof(string), typeof(FlowItemView), default(string));
        public static readonly BindableProperty MustInputProperty = BindableProperty.Create(nameof(MustInput), typeof(bool), typeof(FlowItemView), false);
        public static readonly BindableProperty FlowItemsSourceProperty = BindableProperty.Create(nameof(FlowItemsSource), typeof(IEnumerable), typeof(FlowItemView), default(IEnumerable));
        public static readonly BindableProperty FlowTemplateProperty = BindableProperty.Create(nameof(FlowTemplate), typeof(DataTemplate), typeof(FlowItemView), default(DataTemplate));

        public FlowItemView()
        {
            Children.Add(InputViews.CreateTipLabel(this));
            var flow = new FlexLayout { Wrap = Xamarin.Forms.FlexWrap.Wrap };
            flow.SetBinding(BindableLayout.ItemsSourceProperty, new Binding(nameof(FlowItemsSource), source: this));
            flow.SetBinding(BindableLayout.ItemTemplateProperty, new Binding(nameof(FlowTemplate), source: this));
            Children.Add(flow);
        }

        public string Tip { get => (string)GetValue(TipProperty); set => SetValue(TipProperty, value); }
        public bool MustInput { get => (bool)GetValue(MustInputProperty); set => SetValue(MustInputProperty, value); }
        public IEnumerable FlowItemsSource { get => (IEnumerable)GetValue(FlowItemsSourceProperty); set => SetValue(FlowItemsSourceProperty, value); }
        public DataTemplate FlowTemplate { get => (DataTemplate)GetValue(FlowTemplateProperty); set => SetValue(FlowTemplateProperty, value); }
    }
}
