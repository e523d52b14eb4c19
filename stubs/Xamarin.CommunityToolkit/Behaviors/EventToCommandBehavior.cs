// Stand-in for Xamarin.CommunityToolkit (Behaviors): EventToCommandBehavior.
// Listens to the event named EventName on the element it is attached to and runs Command with the event's args.
// Like a view, the behavior takes the element's BindingContext, so "{Binding SomeCommand}" binds to the view model.
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Behaviors
{
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), propertyChanged: OnEventNamePropertyChanged);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        static readonly MethodInfo HandlerMethod = typeof(EventToCommandBehavior).GetMethod(nameof(OnTriggerHandled), BindingFlags.Instance | BindingFlags.NonPublic);

        VisualElement _view;
        EventInfo _eventInfo;
        Delegate _handler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            _view = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
            RegisterEvent();
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            UnregisterEvent();
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            BindingContext = null;
            _view = null;
            base.OnDetachingFrom(bindable);
        }

        void OnViewBindingContextChanged(object sender, EventArgs e) => BindingContext = _view?.BindingContext;

        static void OnEventNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var behavior = (EventToCommandBehavior)bindable;
            if (behavior._view == null)
                return;
            behavior.UnregisterEvent();
            behavior.RegisterEvent();
        }

        void RegisterEvent()
        {
            if (_view == null || string.IsNullOrWhiteSpace(EventName))
                return;

            _eventInfo = _view.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException($"{nameof(EventToCommandBehavior)}: Couldn't resolve the event.", nameof(EventName));
            _handler = HandlerMethod.CreateDelegate(_eventInfo.EventHandlerType, this);
            _eventInfo.AddEventHandler(_view, _handler);
        }

        void UnregisterEvent()
        {
            if (_eventInfo != null && _handler != null && _view != null)
                _eventInfo.RemoveEventHandler(_view, _handler);
            _eventInfo = null;
            _handler = null;
        }

        void OnTriggerHandled(object sender, object eventArgs)
        {
            var command = Command;
            if (command?.CanExecute(eventArgs) ?? false)
                command.Execute(eventArgs);
        }
    }
}
