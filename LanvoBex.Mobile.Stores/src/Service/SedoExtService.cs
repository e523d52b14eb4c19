/*
 * Service for SedoExtEntity rows that adds nothing to the base service beyond a constructor
 * passing the database context through.
 */
using FluentValidation;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class SedoExtService : BaseService<long, SedoExtEntity>
    {
        public SedoExtService(DbContextBase dbContextBase) : base(dbContextBase) { }
    }
}
