/*
 * Bindable id and name pair whose setters notify through SetProperty with the property name passed
 * explicitly; Id is nullable, so an entry can carry a name without an id.
 */
using Acr.UserDialogs;

using System.Runtime.CompilerServices;
using System.Timers;

using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.ViewModels.Base
{
    public class IdNameEntry : LanvoBex.Mobile.NotificationObject
    {
        private string _name;
        public string Name
        {
            get => this._name;
            set => this.SetProperty<string>(ref this._name, value, "Name");
        }


        private long? _id;
        public long? Id
        {
            get => this._id;
            set => this.SetProperty<long?>(ref this._id, value, "Id");
        }
    }
}
