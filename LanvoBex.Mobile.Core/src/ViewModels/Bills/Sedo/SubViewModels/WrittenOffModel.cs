/*
 * Keeps one written-off filter option in step with a shared order query. The option's enum value
 * is stored as subId, and UpdateQuery adds it to or removes it from the query's
 * VerificationStatusIds according to IsSelect. CheckSelect works the other way, setting IsSelect
 * from whether the id is already present in the query.
 */
using System.Collections.Generic;
using System.Windows.Input;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Sedo.SubViewModels
{
    public class WrittenOffModel : SedoFilterOptionViewModel
    {
        private readonly long subId;
        public WrittenOffModel(string text, int row, int column, WrittenOffId writtenOffId) : base(text, row, column)
        {
            subId = (int)writtenOffId;
        }

        public override ICommand ClickCommand => new Command(() =>
        {
            IsSelect = !IsSelect;
            ClickExcuteAction(this);
        });
        public override void CheckSelect()
        {
            IsSelect = IsExists();
        }

        public override void UpdateQuery()
        {
            if (OrderQuery == null) return;
            if (IsSelect)
            {
                if (!IsExists())
                {
                    if (OrderQuery.VerificationStatusIds == null)
                    {
                        // The list is created only when the first id must be added; deselecting
                        // never creates it.
                        OrderQuery.VerificationStatusIds = [];
                    }
                    OrderQuery.VerificationStatusIds.Add(subId);
                }
            }
            else
            {
                // Removing an id that is not present, or removing from a missing list, leaves the
                // query unchanged.
                OrderQuery.VerificationStatusIds?.Remove(subId);
            }
        }

        private bool IsExists()
        {
            return OrderQuery?.VerificationStatusIds != null && OrderQuery.VerificationStatusIds.Contains(subId);
        }
    }
}
