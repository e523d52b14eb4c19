/*
 * Observable list of the terminals picked for an N-type customer, serving as one part of the
 * add-customer form. CustomerDetailBack loads saved relations, AddWithDto adds picked DTOs, and
 * GenerateCustomer writes the list back into the form data. CheckInput and GenerateCustomer both
 * read the parent's IsDalviTorCustomer flag, and the comparer below matches terminals by
 * ChildCustId.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.DalviTorTerminal;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class DalviTorTerminaltems : ObservableRangeCollection<DalviTorTerminalInfo>, ICustomerTemplate
    {
        private IBusinessCustomerControl _parent;
        IEnumerable<DalviTorTerminalInfo> _fromEditOriginal; 
        public DalviTorTerminaltems(IBusinessCustomerControl parent)
        {
            _parent = parent;
        }

        public string ErrorInputMessage => "请选择N型终端";
        
        public void AddWithDto(IEnumerable<DalviTorTerminalInfoDto> result, bool union = true)
        {
            if(result==null){
                return;
            }
            var waitAdd = result.Select(item=>item.CreateTerminalItem());
            if (union)
            {
                // With union, DTOs whose ChildCustId is already held are skipped: when ids 1 and 2
                // are held, a result of 2 and 3 adds only 3, while without union both 2 and 3 are
                // added.
                waitAdd = waitAdd.Where(rc => this.All(t => t.ChildCustId != rc.ChildCustId));
            }
            AddRange(waitAdd,NotifyCollectionChangedAction.Add);
        }

        public  bool CheckInput()
        {
            // True only when the customer is N-type and no terminal is held; for any other
            // customer it is false whatever the count.
            return _parent.IsDalviTorCustomer&&Count <= 0;
        }

        public void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            if (customerDetail.CustomerDalviTorCustomerRel!=null)
            {
                _fromEditOriginal = customerDetail.CustomerDalviTorCustomerRel.AsEnumerable();
                // Appended as they are, without the ChildCustId filter that AddWithDto applies.
                AddRange(_fromEditOriginal,NotifyCollectionChangedAction.Add);
            }
        }

        public void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            if(!_parent.IsDalviTorCustomer){
                return;
            }
            // Non-N-type customers leave CustomerDalviTorCustomerRel as it was rather than clearing
            // it.
            customerFormParam.CustomerDalviTorCustomerRel = this.ToList();
        }
    }

    /// <summary>
    /// Equality by ChildCustId; GetHashCode is also derived from ChildCustId.
    /// </summary>
    public class DalviTorTerminalItemEqualCompare : IEqualityComparer<DalviTorTerminalInfo>
    {
        public bool Equals(DalviTorTerminalInfo x, DalviTorTerminalInfo y)
        {
            return x.ChildCustId == y.ChildCustId;
        }
        public int GetHashCode(DalviTorTerminalInfo obj)
        {
            return EqualityComparer<object>.Default.GetHashCode(obj.ChildCustId);
        }
    }
}
