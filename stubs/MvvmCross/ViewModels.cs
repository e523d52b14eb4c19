// Stand-in for MvvmCross: the application class and the view-model base classes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void Initialize();
        Type StartViewModelType { get; }
    }

    public class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        /// <summary>The view model the app starts with, as RegisterAppStart set it.</summary>
        public Type StartViewModelType { get; private set; }

        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
            => StartViewModelType = typeof(TViewModel);
    }

    public interface IMvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        void RaisePropertyChanged(string propertyName);
    }

    public abstract class MvxNotifyPropertyChanged : IMvxNotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public void RaiseAllPropertiesChanged() => RaisePropertyChanged(string.Empty);

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }

    public interface IMvxViewModel
    {
        void Prepare();
        Task Initialize();
        void ViewAppearing();
        void ViewDisappearing();
    }

    public interface IMvxViewModel<in TParameter> : IMvxViewModel
    {
        void Prepare(TParameter parameter);
    }

    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        public virtual void Prepare()
        {
        }

        public virtual Task Initialize() => Task.CompletedTask;

        public virtual void ViewAppearing()
        {
        }

        public virtual void ViewDisappearing()
        {
        }
    }

    public abstract class MvxViewModel<TParameter> : MvxViewModel, IMvxViewModel<TParameter>
    {
        public abstract void Prepare(TParameter parameter);
    }
}
