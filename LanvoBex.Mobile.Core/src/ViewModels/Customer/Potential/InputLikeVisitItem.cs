/*
 * Abstract text row with the same members as InputEditorItem except its ItemType, InputVisit,
 * which lets the form tell the two apart. Content is required by default, and subclasses map it to
 * and from the customer DTOs.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Potential;
using LanvoBex.Mobile.Data.Models.Customer.Potential;
using LanvoBex.Mobile.Data.Models.KeyAccount.Potential;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public abstract class InputLikeVisitItem : BaseFillItem, ICOUPotItem
    {
        public abstract override void BackFillContent(PotentialCustomerUpdateDto updateCustomer);

        public abstract override Task CreateCustomer(PotentialCustomerDto createCustomer);

        public override string PlaceHolder => Resource.PalceHolder_Please_Input;

        public virtual string UnitText { get; }

        public CreateOrUpdatPotItemType ItemType => CreateOrUpdatPotItemType.InputVisit;


        public virtual int MaxEms { get; } = Int32.MaxValue;
    }
}
