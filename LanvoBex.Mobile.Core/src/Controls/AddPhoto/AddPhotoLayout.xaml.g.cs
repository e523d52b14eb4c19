namespace LanvoBex.Mobile.Core.Controls.AddPhoto {
    using System;
    using System.IO;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows.Input;
    using System.Security;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Xamarin.Forms.Internals;
    using LanvoBex.Mobile.Core.Extensions;
    using System.Diagnostics.CodeAnalysis;
    
    
    /// <summary>
    ///  圖片選擇Layout, 會有多々選擇的情況
    /// </summary>
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class AddPhotoLayout : global::Xamarin.Forms.StackLayout {
        
        #region Fields 
        
        public static readonly BindableProperty ShowPhotoItemsProperty = BindableProperty.Create(
                "ShowPhotoItems", typeof(IEnumerable<ShowPhotoItem>), typeof(AddPhotoLayout), null, BindingMode.OneWay, null, (bindable, old, neo) => {
                var control = bindable as AddPhotoLayout;
                
                if (control != null)
                {
                    if (neo is IEnumerable<ShowPhotoItem> showPhotoItems)
                    {
                        control.RestItemsWithShowPhotoItems(showPhotoItems);

                        if (showPhotoItems is INotifyCollectionChanged newItemsChanged)
                        {
                            newItemsChanged.CollectionChanged += control.ShowPhotoItemsCollectionChanged;
                        }

                        if (old is INotifyCollectionChanged oldItemsChanged)
                        {
                            oldItemsChanged.CollectionChanged -= control.ShowPhotoItemsCollectionChanged;
                        }
                        control.UpdateAmountInfo(true);
                    }
                }
            }, null, null, null);
        
        /// <summary>
        /// 允許數量
        /// </summary>
        public static readonly BindableProperty AllowPhotoAmountProperty = BindableProperty.Create(
                "AllowPhotoAmount", typeof(int), typeof(AddPhotoLayout), null, BindingMode.OneWay, null, (bindable, old, neo) => {
                var control = bindable as AddPhotoLayout;
                
                if (control != null && neo is int addAmount)
                {
                    control._addPhotoItem.TotalCount = addAmount;
                }
            }, null, null, null);
        
        public static readonly BindableProperty AddPhotoButtonCommandProperty = BindableProperty.Create(
                "AddPhotoButtonCommand", typeof(ICommand), typeof(AddPhotoLayout), default(ICommand), BindingMode.OneWay, null, null, null, null, null);
        
        public static readonly BindableProperty DeletePhotoCommandProperty = BindableProperty.Create(
                "DeletePhotoCommand", typeof(ICommand), typeof(AddPhotoLayout), default(ICommand), BindingMode.OneWay, null, null, null, null, null);
        
        /// <summary>
        /// 是否顯示 Title
        /// </summary>
        public static readonly BindableProperty ShowTitleProperty = BindableProperty.Create(
                "ShowTitle", typeof(bool), typeof(AddPhotoLayout), null, BindingMode.OneWay, null, null, null, null, null);

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(AddPhotoLayout));

        private AddPhotoItem _addPhotoItem;

        public ObservableRangeCollection<IPhotoExtension> PhotoItems { get; } = new ObservableRangeCollection<IPhotoExtension>();

        private bool _showDeletePhotoButton;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// ctor
        /// </summary>
        public AddPhotoLayout()
        {
            InitializeComponent();
			_addPhotoItem = new AddPhotoItem() { TotalCount = AllowPhotoAmount };
			PhotoItems.Add(_addPhotoItem);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// 添加按鈕地位
        /// </summary>
        public int AddButtonPosition
        {
            get { 
                return PhotoItems.Count -1;
            }
        }

        public bool ShowDeletePhotoButton
        {
            get => _showDeletePhotoButton;
            set {
                _showDeletePhotoButton = value;
                OnPropertyChanged(nameof(ShowDeletePhotoButton));
            }
        }

        public IEnumerable<ShowPhotoItem> ShowPhotoItems
        {
            get => (IEnumerable<ShowPhotoItem>)GetValue(ShowPhotoItemsProperty);
            set => SetValue(ShowPhotoItemsProperty, value);
        }

        /// <summary>
        /// 允許數量
        /// </summary>
        public int AllowPhotoAmount
        {
            get  => (int)GetValue(AllowPhotoAmountProperty);
            set => SetValue(AllowPhotoAmountProperty, value);
        }

        public ICommand AddPhotoButtonCommand
        {
            get => (ICommand)GetValue(AddPhotoButtonCommandProperty);
            set => SetValue(AddPhotoButtonCommandProperty, value);
        }

        public ICommand DeletePhotoCommand
        {
            get => (ICommand)GetValue(DeletePhotoCommandProperty);
            set  => SetValue(DeletePhotoCommandProperty, value);
        }

        public bool ShowTitle
        {
            get => (bool)GetValue(ShowTitleProperty);
            set  => SetValue(ShowTitleProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        #endregion Properties

        #region private Methods

        private void RestItemsWithShowPhotoItems(IEnumerable<ShowPhotoItem> showPhotoItems)
        {
            if (showPhotoItems != null)
            {
                var array = new List<IPhotoExtension>();
                array.AddRange(showPhotoItems);
                array.Add(_addPhotoItem);
                PhotoItems.ReplaceRange(array);
            }
        }

        private void ShowPhotoItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            var newItems = new List<ShowPhotoItem>();

            if (args.NewItems != null)
            {
                foreach (object obj in args.NewItems) {
                    if (obj is ShowPhotoItem item)
                    {
                        newItems.Add(item);
                    }
                }
            }

            var oldItems = new List<ShowPhotoItem>();
            
            if(args.OldItems != null)
            {
                foreach (object obj in args.OldItems)
                {
                    if(obj is ShowPhotoItem item)
                    {
                        oldItems.Add(item);
                    }
                }
            }
            
            //listview 在ios上，加入會顯示，但失去上會crash
            //在這邊，暫時使用reset解決, 但是效能沒最下, 且無動畫效果
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (Device.RuntimePlatform.Equals("iOS"))
                    {
                        PhotoItems.InsertRange(0, newItems, NotifyCollectionChangedAction.Reset);
                    }
                    else
                    {
                        PhotoItems.InsertRange(0, newItems, NotifyCollectionChangedAction.Add);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    PhotoItems.RemoveRange(oldItems, NotifyCollectionChangedAction.Reset);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    var index = 0;
                    if (oldItems.Any())
                    {
                        index = PhotoItems.IndexOf(oldItems.First());
                        PhotoItems.RemoveRange(oldItems, NotifyCollectionChangedAction.Reset);
                    }
                    PhotoItems.InsertRange(index, newItems, NotifyCollectionChangedAction.Add);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    RestItemsWithShowPhotoItems(ShowPhotoItems);
                    break;
            }
            UpdateAmountInfo(true);
        }

        private void UpdateAmountInfo(bool notifyUpdateCount = true)
        {
            _addPhotoItem.UpdateAddCount(PhotoItems.Count - 1, notifyUpdateCount);
            OnPropertyChanged(nameof(AddButtonPosition));
        }

        /// <summary>
        /// 長按照片轉換
        /// </summary>
        public ICommand PhotoItemLongPressCommand
        {
            get
            {
                return new Command(() =>
                {
                    if (!IsEnabled)
                        return;

                    ShowDeletePhotoButton = true;
                });
            }
        }
        
        #endregion private Methods
    }
}
