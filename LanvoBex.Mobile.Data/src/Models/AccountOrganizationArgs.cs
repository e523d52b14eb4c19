/*
 * Holds a company, distributor and branch id as an observable argument object. Every id setter
 * goes through SetField, which raises PropertyChanged with the calling property's name only when
 * the value actually changes. The constructors chain from the three-id form to the two-id form to
 * the empty one. Each Has method sets one id and returns the same instance, so calls can be
 * chained.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace LanvoBex.Mobile.Data.Models
{
    public class AccountOrganizationArgs : INotifyPropertyChanged
    {
        private long _companyId;
        private long _distributorId;
        private long _branchId;

        public long CompanyId
        {
            get => _companyId;
            set => SetField(ref _companyId, value);
        }

        public long DistributorId
        {
            get => _distributorId;
            set => SetField(ref _distributorId, value);
        }

        public long BranchId
        {
            get => _branchId;
            set => SetField(ref _branchId, value);
        }


        public AccountOrganizationArgs()
        {

        }

        public AccountOrganizationArgs(long companyId, long distributorId)
            : this()
        {
            CompanyId = companyId;
            DistributorId = distributorId;
        }

        public AccountOrganizationArgs(long companyId, long distributorId, long branchId)
            : this(companyId, distributorId)
        {
            BranchId = branchId;
        }

        /// <summary>
        /// Returns this rather than a copy, so new
        /// AccountOrganizationArgs().HasCompanyId(1).HasBranchId(3) changes and yields one single
        /// object.
        /// </summary>
        public AccountOrganizationArgs HasCompanyId(long companyId)
        {
            CompanyId = companyId;
            return this;
        }
        public AccountOrganizationArgs HasDistributorId(long distributorId)
        {
            DistributorId = distributorId;
            return this;
        }
        public AccountOrganizationArgs HasBranchId(long branchId)
        {
            BranchId = branchId;
            return this;
        }


        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses default equality for T, so assigning 0 to a fresh instance's CompanyId returns
            // false and raises no event.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
