/*
 * A three-level cascading region selector. Setting RootItemsSource walks the node tree from the
 * root. Each picker in turn gets a node as binding context, that node's children as items, and a
 * two-way binding of SelectedIndex to the node's SelectChildrenIndex. When a picker's index
 * changes, the pickers below it are rebound to the newly chosen child's subtree, with each level
 * reset to its first child. Commit passes the whole root to CommitCommand, so the chosen regions
 * are read from the SelectChildrenIndex values stored in the tree.
 */
using LanvoBex.Mobile.Core.Localizations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegionPicker : ContentView
    {
        public RegionCascadeNode RootItemsSource
        {
            get { return (RegionCascadeNode)GetValue(RootItemsSourceProperty); }
            set { SetValue(RootItemsSourceProperty, value); }
        }
        /// <summary>
        /// Pickers ordered from top depth to bottom. Position in this list is the depth a picker
        /// shows, and both the rebinding walk and the index handler rely on that order.
        /// </summary>
        private LinkedList<PickerView> _pickerViewLink = new LinkedList<PickerView>();
        public static readonly BindableProperty RootItemsSourceProperty = BindableProperty.Create(nameof(RootItemsSource),
            typeof(RegionCascadeNode),
            typeof(RegionPicker),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, old, neo) =>
            {
                RegionPicker self = (RegionPicker)bindable;

                if (neo is RegionCascadeNode root)
                {
                    var current = root;
                    var linkedNode = self._pickerViewLink.GetEnumerator();
                    // Descends one level per picker and stops at a leaf, or returns once all
                    // pickers are used. With a five-level tree, only the first three levels are
                    // bound.
                    while (current.Children != null && current.Children.Any())
                    {
                        if (!linkedNode.MoveNext())
                        {
                            return;
                        }
                        // The descent falls back to child 0 when the stored index is out of range.
                        // For example, an index of -1 or 7 with 5 children follows child 0.
                        int currentSelectdIndex = (current.SelectChildrenIndex < 0 || current.SelectChildrenIndex >= current.Children.Count()) ? 0 : (current.SelectChildrenIndex);
                        var pickerView = linkedNode.Current;
                        pickerView.BindingContext = current;
                        // The binding has no explicit source, so it follows whatever
                        // BindingContext the picker later gets from the index handler.
                        pickerView.SetBinding(PickerView.SelectedIndexProperty, new Binding(nameof(RegionCascadeNode.SelectChildrenIndex), BindingMode.TwoWay));
                        pickerView.ItemsSource = current.Children;
                        current = current.Children.ElementAt(currentSelectdIndex);
                    }
                }
            }
            );
        public static readonly BindableProperty CommitCommandProperty = BindableProperty.Create(nameof(CommitCommand),
            typeof(ICommand),
            typeof(RegionPicker),
            null,
            BindingMode.OneWay);
        public static readonly BindableProperty CancelCommandProperty = BindableProperty.Create(nameof(CancelCommand),
            typeof(ICommand),
            typeof(RegionPicker),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, old, neo) =>
            {
                // A null new value leaves the button's previous command in place.
                if (neo is ICommand cmd)
                {
                    (bindable as RegionPicker).Button_Cancel.Command = cmd;
                }
            });

        public ICommand CancelCommand
        {
            get { return (ICommand)GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }
        }
        public ICommand CommitCommand
        {
            get { return (ICommand)GetValue(CommitCommandProperty); }
            set { SetValue(CommitCommandProperty, value); }
        }

        /// <summary>
        /// Builds a new Command on every read; the constructor reads it once for the commit button.
        /// </summary>
        public ICommand OkCommand => new Command(() =>
                    {
                        CommitCommand?.Execute(RootItemsSource);
                    });

        public RegionPicker()
        {
            InitializeComponent();
            _pickerViewLink.AddLast(Picker_One);
            _pickerViewLink.AddLast(Picker_Two);
            _pickerViewLink.AddLast(Picker_Three);
            Button_Commit.Command = OkCommand;

            foreach (var picker in _pickerViewLink)
            {
                picker.IndexChanged += OneDepthIndexChanged;
            }
            
        }
       
        /// <summary>
        /// Rebinds only the pickers deeper than the one that raised the change.
        /// </summary>
        private void OneDepthIndexChanged(object sender,PickerIndexChangedArgs arg)
        {
            bool HasFound = false;
            // One enumerator is shared by both loops. The first loop stops on the sender, and the
            // second continues from there, so only deeper pickers are visited.
            var linkedNode = _pickerViewLink.GetEnumerator();
            while (linkedNode.MoveNext())
            {
                if (arg.PickerView == linkedNode.Current)
                {
                    HasFound = true; 
                    break;
                }
            }
            if (HasFound)
            {
                var currentSelfBinding = arg.PickerView.BindingContext as RegionCascadeNode;
                if (currentSelfBinding != null && currentSelfBinding.Children.Any())
                {
                        // The child at the new index becomes the binding context of the next
                        // picker down.
                        currentSelfBinding = currentSelfBinding.Children.ElementAt(arg.NewIndex);
                        while (linkedNode.MoveNext() && currentSelfBinding != null)
                        {
                            var nextDepthPicker = linkedNode.Current;
                            nextDepthPicker.BindingContext = currentSelfBinding;
                            nextDepthPicker.ItemsSource = currentSelfBinding.Children;
                            // Each deeper level restarts at its first child, and the walk follows
                            // that child.
                            currentSelfBinding.SelectChildrenIndex = 0;
                            // At a leaf this becomes null and ends the loop. Any remaining lower
                            // pickers keep their earlier context and items.
                            currentSelfBinding = (currentSelfBinding.Children != null && currentSelfBinding.Children.Any()) ? currentSelfBinding.Children.ElementAt(currentSelfBinding.SelectChildrenIndex) : null;

                        }
                }
            }
        }
    }
}
