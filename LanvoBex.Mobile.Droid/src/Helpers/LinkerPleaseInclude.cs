/*
 * Each method subscribes to events and touches properties of common Android widgets and MVVM
 * interfaces. The linker keeps members it sees referenced, so these events and properties are
 * retained for binding code that reaches them by name.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;

namespace LanvoBex.Mobile.Droid.Helpers
{
    public class LinkerPleaseInclude
    {
        public void Include(Button button)
        {
            // References Button.Click and the Text getter and setter.
            button.Click += (s, e) =>
            {
                button.Text = button.Text ?? "";
            };
        }

        public void Include(CheckBox checkBox)
        {
            // References CheckedChange and Checked on CheckBox; the Switch and CompoundButton
            // methods below follow the same pattern.
            checkBox.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) =>
            {
                checkBox.Checked = !checkBox.Checked;
            };
        }

        public void Include(Android.Widget.Switch @switch)
        {
            @switch.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) =>
            {
                @switch.Checked = !@switch.Checked;
            };
        }

        /// <summary>
        /// References Click, LongClick and ContentDescription on the base View.
        /// </summary>
        public void Include(View view)
        {
            view.Click += (s, e) => {
                view.ContentDescription = view.ContentDescription ?? "";
            };
            view.LongClick += (object sender, View.LongClickEventArgs args) => {
                view.ContentDescription = view.ContentDescription ?? "";
            };
        }

        public void Include(TextView text)
        {
            // References TextChanged, Text and Hint. The Hint line runs as soon as Include is
            // called, not inside a handler.
            text.TextChanged += (object sender, TextChangedEventArgs args) => {
                text.Text = text.Text ?? "";
            };
            text.Hint = text.Hint ?? "";
        }

        public void Include(CheckedTextView text)
        {
            text.TextChanged += (object sender, TextChangedEventArgs args) => {
                text.Text = text.Text ?? "";
            };
            text.Hint = text.Hint ?? "";
        }

        public void Include(CompoundButton cb)
        {
            cb.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) => {
                cb.Checked = !cb.Checked;
            };
        }

        public void Include(SeekBar sb)
        {
            // References SeekBar.ProgressChanged and Progress.
            sb.ProgressChanged += (object sender, SeekBar.ProgressChangedEventArgs args) =>
            {
                sb.Progress = sb.Progress + 1;
            };
        }

        public void Include(Activity act)
        {
            // References Activity.Title.
            act.Title = act.Title ?? "";
        }

        public void Include(INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) => {
                // Formatting reads every NotifyCollectionChangedEventArgs property so that all of
                // them are referenced; the resulting string is discarded.
                var test = string.Format("{0}{1}{2}{3}{4}", e.Action, e.NewItems,e.NewStartingIndex, e.OldItems, e.OldStartingIndex);
            };
        }

        public void Include(ICommand command)
        {
            // References CanExecuteChanged, CanExecute and Execute on ICommand.
            command.CanExecuteChanged += (s, e) => {
                if (command.CanExecute(null)) {
                    command.Execute(null);
                }
            };
        }

        public void Include(INotifyPropertyChanged changed)
        {
            // References PropertyChanged and PropertyChangedEventArgs.PropertyName.
            changed.PropertyChanged += (object sender, PropertyChangedEventArgs e) => {
                var propName = e.PropertyName;
            };
        }
    }
}
