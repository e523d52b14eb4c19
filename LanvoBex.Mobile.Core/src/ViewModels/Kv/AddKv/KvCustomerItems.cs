/*
 * Shared building blocks for the key-account forms: a three-choice row base, a multi-select row
 * base, a divider row and a catalogue of product entries. Both row bases are generic over the
 * record type, so one load/save contract serves CustomerKvDto and KaCondimentDto forms. Each row
 * reports a fixed AddKvItemType that tells the form which kind of row it is. A required row passes
 * CheckInput only when at least one choice is checked, and CheckErrorMessage holds the matching
 * message. Product choices are ProductTypeSelectOption objects that wrap a Kacustomerconsprod,
 * built from the fixed catalogue entries or from a CooperationProductTypeDto.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Kv;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    /// <summary>
    /// Base for a row offering three choices. Subclasses supply the commands and checked states;
    /// this class stores the labels, the required flag and the tip. The constructor is internal, so
    /// only this assembly can derive from it.
    /// </summary>
    public abstract class AbstractTribleOptionItem<T> : NotificationObject, IAddKvItem, IKvGenerateItem<T> where T : class
    {
        bool _mustInput;

        string _firstText;
        string _secondText;
        string _thridText;

        internal AbstractTribleOptionItem(string tip)
        {
            Tip = tip;
        }

        /// <summary>
        /// CheckInput reads only the checked states, never these commands.
        /// </summary>
        public abstract ICommand FirstCheckCommand { get; }
        public abstract ICommand SecondCheckCommand { get; }

        public abstract ICommand ThridCheckCommand { get; }

        public abstract bool FirstChecked { get; }
        public abstract bool SecondChecked { get; }
        public abstract bool ThridChecked { get; }

        public bool MustInput
        {
            set
            {
                SetProperty(ref _mustInput, value);
            }
            get
            {
                return _mustInput;
            }
        }

        public object FirstCheckCommandParameter { get; set; }
        public object SecondCheckCommandParameter { get; set; }
        public object ThridCheckCommandParameter { get; }

        /// <summary>
        /// Label setters go through SetProperty, so bound views update when a text changes.
        /// </summary>
        public string FirstText
        {
            get
            {
                return _firstText;
            }
            set
            {
                SetProperty(ref _firstText, value);
            }
        }

        public string SecondText
        {
            get
            {
                return _secondText;
            }
            set
            {
                SetProperty(ref _secondText, value);
            }
        }

        public string ThridText
        {
            get
            {
                return _thridText;
            }
            set
            {
                SetProperty(ref _thridText, value);
            }
        }

        public AddKvItemType ItemType
        {
            get
            {
                return AddKvItemType.TribeOptions;
            }
        }

        public string Tip { get; }

        /// <summary>
        /// Every three-choice row uses the same required-field message.
        /// </summary>
        public string CheckErrorMessage { get { return Resource.PleaseInputMustInput; } }

        public abstract void BackFillContentWithCustomerKv(T customer);

        public abstract void CreateOrUpdateKvItem(T customer);

        /// <summary>
        /// Passes when the row is optional, or when at least one of the three states is checked.
        /// For example, MustInput true with all three false fails.
        /// </summary>
        public virtual bool CheckInput()
        {
            return !MustInput || (MustInput && (FirstChecked || SecondChecked || ThridChecked));
        }
    }
    /// <summary>
    /// Three-choice row bound to CustomerKvDto records.
    /// </summary>
    public abstract class AddKvTribleOptionItem : AbstractTribleOptionItem<CustomerKvDto>
    {
        internal AddKvTribleOptionItem(string tip) : base(tip)
        {
        }
    }

    /// <summary>
    /// Three-choice row bound to KaCondimentDto records.
    /// </summary>
    public abstract class KaCondimentTribleOptionItem : AbstractTribleOptionItem<Data.Models.KeyAccount.KaCondiment.KaCondimentDto>
    {
        internal KaCondimentTribleOptionItem(string tip) : base(tip)
        {
        }


    }


    /// <summary>
    /// Spacer row with no content, input or validation; it only reports the Divider type.
    /// </summary>
    public class AddKvDividerItem : IAddKvItem
    {
        public AddKvItemType ItemType
        {
            get
            {
                return AddKvItemType.Divider;
            }
        }

    }
    /// <summary>
    /// Catalogue of consumed-product entries. Fixed entries carry Value "1" and a Sort order:
    /// restaurant entries 1 to 3 with restaurant "other" at 4, and consumer entries 5 to 7 with
    /// consumer "other" at 8. ProdChannelType holds the CooperationProductType value as decimal
    /// text.
    /// </summary>
    public static class KAcustomerconsprodModels
    {
        /// <summary>
        /// Codes of the "other" entries, which carry free text in Value; comparing ConsProdCode
        /// with these codes picks those entries out.
        /// </summary>
        public const string RestOtherProdCode = "CaterOther";

        public const string ConsumeOtherProdCode = "ConsumeOther";

        public const string CondimentOtherProdCode = "CondimentOther";
        public const string HotelOtherProdCode = "HotelDLAOther";
        public const string ECommerceRestOtherProdCode = "OnLineCaterOther";
        public const string ECommerceConsumeOtherProdCode = "OnLineConsumeOther";
        /// <summary>
        /// Each call returns a new object, so its text belongs to that object alone. The fixed
        /// entries below are single shared instances instead.
        /// </summary>
        public static Kacustomerconsprod RestOther(string text)
        {
            return new Kacustomerconsprod { ConsProdCode = RestOtherProdCode, ConsProdName = "餐饮/其他", Value = text, ProdType = "Other", ProdChannelType = ((int)CooperationProductType.Restruant).ToString(), IsOther = true, Sort = 4 };
        }

        public static Kacustomerconsprod ConsumeOther(string text)
        {
            return new Kacustomerconsprod { ConsProdCode = ConsumeOtherProdCode, ConsProdName = "消费品/其他", Value = text, ProdType = "Other", ProdChannelType = ((int)CooperationProductType.Consume).ToString(), IsOther = true, Sort = 8 };
        }
        /// <summary>
        /// Sets no ProdChannelType and shares Sort 8 with the consumer "other" entry.
        /// </summary>
        public static Kacustomerconsprod CondimentOther(string text)
        {
            return new Kacustomerconsprod { ConsProdCode = CondimentOtherProdCode, ConsProdName = "调味品/其他", Value = text, ProdType = "Other", IsOther = true, Sort = 8 };
        }

        /// <summary>
        /// Same fields as RestOther except the code, so the two differ only by ConsProdCode.
        /// </summary>
        public static Kacustomerconsprod ECommerceRestOther(string text)
        {
            return new Kacustomerconsprod { ConsProdCode = ECommerceRestOtherProdCode, ConsProdName = "餐饮/其他", Value = text, ProdType = "Other", ProdChannelType = ((int)CooperationProductType.Restruant).ToString(), IsOther = true, Sort = 4 };
        }

        public static Kacustomerconsprod ECommerceConsumeOther(string text)
        {
            return new Kacustomerconsprod { ConsProdCode = ECommerceConsumeOtherProdCode, ConsProdName = "消费品/其他", Value = text, ProdType = "Other", ProdChannelType = ((int)CooperationProductType.Consume).ToString(), IsOther = true, Sort = 8 };
        }

        /// <summary>
        /// readonly fixes the reference, not the contents. These objects are shared, so setting a
        /// property on one changes it for every reader.
        /// </summary>
        public static readonly Kacustomerconsprod RestRice = new Kacustomerconsprod { ConsProdCode = "CaterRice", ConsProdName = "餐饮/大米", Value = "1", ProdType = "Rice", IsOther = false, ProdChannelType = ((int)CooperationProductType.Restruant).ToString(), Sort = 1 };
        public static readonly Kacustomerconsprod RestNoodles = new Kacustomerconsprod { ConsProdCode = "CaterFlour", ConsProdName = "餐饮/面粉", Value = "1", ProdType = "Flour", ProdChannelType = ((int)CooperationProductType.Restruant).ToString(), IsOther = false, Sort = 2 };
        public static readonly Kacustomerconsprod RestOil = new Kacustomerconsprod { ConsProdCode = "CaterOil", ConsProdName = "餐饮/植物油", Value = "1", ProdType = "Oil", ProdChannelType = ((int)CooperationProductType.Restruant).ToString(), IsOther = false, Sort = 3 };

        public static readonly Kacustomerconsprod ConsumeRice = new Kacustomerconsprod { ConsProdCode = "ConsumeRice", ConsProdName = "消费品/大米", Value = "1", ProdType = "Rice", ProdChannelType = ((int)CooperationProductType.Consume).ToString(), IsOther = false, Sort = 5 };
        public static readonly Kacustomerconsprod ConsumeNoodles = new Kacustomerconsprod { ConsProdCode = "ConsumeFlour", ConsProdName = "消费品/面粉", Value = "1", ProdType = "Flour", ProdChannelType = ((int)CooperationProductType.Consume).ToString(), IsOther = false, Sort = 6 };
        public static readonly Kacustomerconsprod ConsumeOil = new Kacustomerconsprod { ConsProdCode = "ConsumeOil", ConsProdName = "消费品/植物油", Value = "1", ProdType = "Oil", ProdChannelType = ((int)CooperationProductType.Consume).ToString(), IsOther = false, Sort = 7 };
    }

    /// <summary>
    /// Base for a multi-select row whose options live in FlowItems; CheckInput judges the row by
    /// the options' IsChecked flags.
    /// </summary>
    public abstract class AbstractFlowSelectionItem<T, FlowItem> : NotificationObject, IAddKvItem, IKvGenerateItem<T> where T : class where FlowItem : IFlowSelectionOption
    {
        bool _mustInput;
        public abstract string CheckErrorMessage { get; }

        public abstract string Tip { get; }

        public abstract void BackFillContentWithCustomerKv(T customer);

        public abstract void CreateOrUpdateKvItem(T customer);

        public AddKvItemType ItemType
        {
            get
            {
                return AddKvItemType.FlowSelection;
            }
        }

        public bool MustInput
        {
            set
            {
                SetProperty(ref _mustInput, value);
            }
            get
            {
                return _mustInput;
            }
        }

        /// <summary>
        /// Created once per row and never replaced, so bindings to it stay valid while its contents
        /// change.
        /// </summary>
        public ObservableRangeCollection<FlowItem> FlowItems { get; } = new ObservableRangeCollection<FlowItem>();

        /// <summary>
        /// A required row needs at least one checked option: three options with none checked fail,
        /// and one checked passes. An optional row always passes, even with an empty list.
        /// </summary>
        public virtual bool CheckInput()
        {
            if (MustInput)
            {
                return FlowItems.Count(item => item.IsChecked) > 0;
            }
            else
            {
                return true;
            }
        }
    }

    /// <summary>
    /// Multi-select of product types for a KaCondimentDto record, with a fixed tip and at-least-one
    /// message. Loading and saving stay abstract for concrete rows.
    /// </summary>
    public abstract class KaCondimentCooperatSelectionItem : AbstractFlowSelectionItem<Data.Models.KeyAccount.KaCondiment.KaCondimentDto, ProductTypeSelectOption>
    {
        public abstract override void CreateOrUpdateKvItem(Data.Models.KeyAccount.KaCondiment.KaCondimentDto customer);
        public abstract override void BackFillContentWithCustomerKv(Data.Models.KeyAccount.KaCondiment.KaCondimentDto customer);
        public override string CheckErrorMessage
        {
            get
            {
                return Resource.SelectOnProductTypeLeast;
            }
        }

        public override string Tip
        {
            get
            {
                return Resource.KaCondimentCoorCategory;
            }
        }
    }

    /// <summary>
    /// One toggleable product option that pairs a Kacustomerconsprod with its display text.
    /// </summary>
    public class ProductTypeSelectOption : NotificationObject, IFlowSelectionOption
    {
        bool _isChecked;
        public Kacustomerconsprod ProductType { get; set; }
        public string Text { get; set; }
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                SetProperty(ref _isChecked, value);
            }
        }

        /// <summary>
        /// Each read returns a new Command. Running it flips IsChecked, which notifies bindings and
        /// changes what CheckInput counts.
        /// </summary>
        public ICommand ItemSelectCommand
        {
            get
            {
                return new Command(() =>
                {
                    IsChecked = !IsChecked;
                });
            }
        }
    }

    public static class FlowSelectOptionExtension
    {
        /// <summary>
        /// Copies Name into ProdTypeName, ConsProdName and the option text, and Code into
        /// ConsProdCode. Value is fixed at "1", like the fixed catalogue entries, and
        /// ProdChannelType is left unset. Each call makes a new Kacustomerconsprod.
        /// </summary>
        public static ProductTypeSelectOption ConvertToProductSelectOption(this Data.Models.KeyAccount.CooperationProductTypeDto productType, bool isChecked)
        {
            return new ProductTypeSelectOption
            {
                ProductType = new Kacustomerconsprod { ProdTypeName = productType.Name, ConsProdCode = productType.Code, ProdType = productType.ProdType, ConsProdName = productType.Name, Sort = productType.Sort, IsOther = productType.IsOther, Value = "1" },
                Text = productType.Name,
                IsChecked = isChecked
            };
        }
    }
}
