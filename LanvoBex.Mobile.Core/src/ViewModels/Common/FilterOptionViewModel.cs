/*
 * Base view model for one filter option placed at a grid Row and Column, whose selected state is
 * kept in step with a query object of the subclass's type. Assigning Query makes the subclass work
 * out IsSelect through CheckSelect. A click toggles IsSelect and then calls the UpdateSelectStates
 * hook, which does nothing unless overridden.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public abstract class FilterOptionViewModel<QueryDtoType> : ViewModelBase
    {
        private int _row;
        private int _column;
        public string Text { get; set; }

        public int Row
        {
            get => _row;
            set => SetProperty(ref _row, value);
        }

        public int Column
        {
            get => _column;
            set => SetProperty(ref _column, value);
        }

        public bool _isSelect;

        // 查询的参数值
        protected QueryDtoType _query;

        public QueryDtoType Query
        {
            get => _query;
            set
            {
                // The query is stored without a change notification, and then CheckSelect re-reads
                // it so IsSelect matches the new query.
                _query = value;
                CheckSelect();
            }
        }

        // 是否要选中
        public bool IsSelect
        {
            get => _isSelect;
            set => SetProperty(ref _isSelect, value);
        }

        // 选择查询
        public ICommand ClickCommand
        {
            get
            {
                // A new Command is built each time this property is read.
                return new Command(() =>
                {
                    IsSelect = !IsSelect;
                    UpdateSelectStates();
                });
            }
        }


        public FilterOptionViewModel(string text, int row, int column)
        {
            Text = text;
            Row = row;
            Column = column;
        }

        // 更新选择列表
        public virtual void UpdateSelectStates()
        {
        }

        // 更新查询参数
        public abstract void UpdateQuery();

        // 从查询参数中查看哪些是选中的
        public abstract void CheckSelect();
    }
}
