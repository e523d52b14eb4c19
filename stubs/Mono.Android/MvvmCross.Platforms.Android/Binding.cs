// Stand-in for MvvmCross.Platforms.Android's binding: the binding context of an Android view owner (a fragment, a
// list's view holder), which inflates layouts with their bindings: each view whose layout gives it a MvxBind
// attribute ("Target Source[, Converter=Name[, ConverterParameter=Value]]; ...") is bound to the context's
// DataContext. The custom targets of Android views: Visible / Hidden (a view shown or gone by a value's truth),
// Drawable and DrawableId (an image view's picture).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace MvvmCross.Platforms.Android.Binding
{
    public static class MvxAndroidPropertyBindingExtensions
    {
        public static string BindVisible(this View view) => "Visible";

        public static string BindHidden(this View view) => "Hidden";

        public static string BindDrawable(this ImageView imageView) => "Drawable";

        public static string BindDrawableId(this ImageView imageView) => "DrawableId";

        /// <summary>The custom targets, registered once before the first Android binding.</summary>
        internal static void Register()
        {
            MvxCustomBindingRegistry.Register<View>("Visible", (view, value) => view.Visibility = IsTrue(value) ? ViewStates.Visible : ViewStates.Gone);
            MvxCustomBindingRegistry.Register<View>("Hidden", (view, value) => view.Visibility = IsTrue(value) ? ViewStates.Gone : ViewStates.Visible);
            MvxCustomBindingRegistry.Register<ImageView>("Drawable", (view, value) => view.SetImageDrawable(value as Drawable));
            MvxCustomBindingRegistry.Register<ImageView>("DrawableId", (view, value) => view.SetImageResource(value is int id ? id : 0));
        }

        /// <summary>A value's truth, as a binding reads it: false for null, false, 0 and an empty text.</summary>
        private static bool IsTrue(object value) => value switch
        {
            null => false,
            bool b => b,
            string s => s.Length > 0,
            Enum _ => true,
            IConvertible c => c.ToDouble(System.Globalization.CultureInfo.InvariantCulture) != 0,
            _ => true
        };
    }
}

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }

    public class MvxSimpleLayoutInflaterHolder : IMvxLayoutInflaterHolder
    {
        public MvxSimpleLayoutInflaterHolder(LayoutInflater inflater) => LayoutInflater = inflater;

        public LayoutInflater LayoutInflater { get; }
    }

    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

        View BindingInflate(int resourceId, ViewGroup viewGroup);

        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }

    public interface IMvxAndroidBindingContextOwner : IMvxBindingContextOwner
    {
    }

    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        [ThreadStatic] private static Stack<MvxAndroidBindingContext> _inflating;

        static MvxAndroidBindingContext() => MvxAndroidPropertyBindingExtensions.Register();

        public MvxAndroidBindingContext(Context droidContext, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null) : base(source)
        {
            DroidContext = droidContext;
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        public Context DroidContext { get; }

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

        /// <summary>The context whose layout is being inflated now (a list made by that layout takes it).</summary>
        internal static MvxAndroidBindingContext Current => _inflating != null && _inflating.Count > 0 ? _inflating.Peek() : null;

        public View BindingInflate(int resourceId, ViewGroup viewGroup) => BindingInflate(resourceId, viewGroup, viewGroup != null);

        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            var inflater = LayoutInflaterHolder?.LayoutInflater ?? LayoutInflater.From(DroidContext);
            var bound = new List<(View View, string Bind)>();
            var previous = inflater.ViewCreated;
            inflater.ViewCreated = (view, attrs) =>
            {
                previous?.Invoke(view, attrs);
                var bind = attrs?.GetAttributeValue(null, "MvxBind");
                if (!string.IsNullOrWhiteSpace(bind)) bound.Add((view, bind));
            };
            (_inflating ??= new Stack<MvxAndroidBindingContext>()).Push(this);
            View root;
            try
            {
                root = inflater.Inflate(resourceId, viewGroup, attachToRoot);
            }
            finally
            {
                _inflating.Pop();
                inflater.ViewCreated = previous;
            }
            foreach (var (view, bind) in bound)
                Bind(view, bind);
            return root;
        }

        /// <summary>Applies one view's MvxBind text.</summary>
        private void Bind(View view, string text)
        {
            var set = new MvxFluentBindingDescriptionSet<Owner, object>(new Owner(this));
            foreach (var clause in text.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                var parts = clause.Split(',', StringSplitOptions.TrimEntries);
                var targetAndSource = parts[0].Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                var description = set.Bind(view).For(targetAndSource[0]).To(targetAndSource.Length > 1 ? targetAndSource[1] : string.Empty);
                string converter = null, parameter = null;
                foreach (var option in parts[1..])
                {
                    var pair = option.Split('=', 2, StringSplitOptions.TrimEntries);
                    if (pair.Length < 2) continue;
                    if (pair[0] == "Converter") converter = pair[1];
                    else if (pair[0] == "ConverterParameter") parameter = pair[1].Trim('\'');
                }
                if (converter != null) description.WithConversion(converter, parameter);
            }
            set.Apply();
        }

        private sealed class Owner : IMvxBindingContextOwner
        {
            public Owner(IMvxBindingContext context) => BindingContext = context;

            public IMvxBindingContext BindingContext { get; set; }
        }
    }

    public static class MvxAndroidBindingContextOwnerExtensions
    {
        public static IMvxAndroidBindingContext AndroidBindingContext(this IMvxBindingContextOwner owner) => (IMvxAndroidBindingContext)owner.BindingContext;

        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup) =>
            owner.AndroidBindingContext().BindingInflate(resourceId, viewGroup);

        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup, bool attachToRoot) =>
            owner.AndroidBindingContext().BindingInflate(resourceId, viewGroup, attachToRoot);
    }
}

namespace MvvmCross.Platforms.Android.Binding.Views
{
    /// <summary>The inflater a binding owner inflates its layouts with (its binding context reads the bindings).</summary>
    public class MvxLayoutInflater : LayoutInflater
    {
        public MvxLayoutInflater(LayoutInflater original, Context newContext, object privateFactory, bool cloned) : base(original, newContext)
        {
        }
    }
}
