/*
 * Abstract text row tagged InputEditor. It inherits the required-content check from BaseFillItem
 * and uses a generic input placeholder, while subclasses map Content to and from the customer
 * DTOs.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Potential;
using LanvoBex.Mobile.Data.Models.Customer.Potential;
using LanvoBex.Mobile.Data.Models.KeyAccount.Potential;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public abstract class InputEditorItem : BaseFillItem, ICOUPotItem
    {
        public abstract override void BackFillContent(PotentialCustomerUpdateDto updateCustomer);

        public abstract override Task CreateCustomer(PotentialCustomerDto createCustomer);

        public override string PlaceHolder => Resource.PalceHolder_Please_Input;

        public virtual string UnitText { get; }

        public CreateOrUpdatPotItemType ItemType => CreateOrUpdatPotItemType.InputEditor;


        /// <summary>
        /// Subclasses without an override inherit Int32.MaxValue.
        /// </summary>
        public virtual int MaxEms { get; } = Int32.MaxValue;
    }
}
