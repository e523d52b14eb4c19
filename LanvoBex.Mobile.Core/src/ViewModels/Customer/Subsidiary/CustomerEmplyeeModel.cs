/*
 * Holds the observable list of employees linked to a customer. It is loaded from a subsidiary
 * customer, grows by mapping three kinds of salesman or employee records into
 * CustomerEmployeeRelDto, and shrinks by employee id.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models.Kv;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary
{
    public class CustomerEmplyeeModel : ObservableRangeCollection<CustomerEmployeeRelDto>
    {
        public void SetFromSubsidiaryCustomer(SubsidiaryCustomerDto customer)
        {
            // A null customer or a null relation list leaves the current entries in place.
            if (customer?.CustomerEmployeesRel != null)
            {
                // The entries are the customer's own relation objects, not copies made here.
                ReplaceRange(customer.CustomerEmployeesRel);
            }
        }
        /// <summary>
        /// There is no duplicate check here, so adding the same salesman twice gives two entries.
        /// </summary>
        public void AddEmployeeFromSalesman(SalesmanDto salesman)
        {
            var employee = new CustomerEmployeeRelDto
            {
                EmpId = salesman.Id,
                EmpCode = salesman.Code,
                IsValid = salesman.IsValid,
                Remark = salesman.Remark,
                EmpName = salesman.Name
            };
            Add(employee);
        }
        /// <summary>
        /// This overload has no duplicate check either. Its source fields are named EmpId and
        /// EmpCode instead of Id and Code.
        /// </summary>
        public void AddEmployeeFromEmployeeDto(KAEmployeeDto salesman)
        {
            var employee = new CustomerEmployeeRelDto
            {
                EmpId = salesman.EmpId,
                EmpCode = salesman.EmpCode,
                IsValid = salesman.IsValid,
                Remark = salesman.Remark,
                EmpName = salesman.EmpName
            };
            Add(employee);
        }
        /// <summary>
        /// 理货员或终端管理员
        /// </summary>
        /// <param name="salesman"></param>
        public void AddEmployeeFromEmployeeDto(KaSalesmanDto salesman)
        {
            // An employee whose id is already listed is skipped, so repeated picks of this kind
            // add nothing.
            if (this.Any(s => s.EmpId == salesman.Id))
            {
                return;
            }
            var employee = new CustomerEmployeeRelDto
            {
                EmpId = salesman.Id,
                EmpCode = salesman.Code,
                IsValid = salesman.IsValid,
                Remark = salesman.Remark,
                EmpName = salesman.Name
            };
            Add(employee);
        }
        public void RemoveEmployee(long employeeId)
        {
            // Only the first entry with a matching id is removed. An id that is not listed does
            // nothing.
            var employee = this.FirstOrDefault((CustomerEmployeeRelDto emp) => emp.EmpId == employeeId);
            if (employee != null)
            {
                Remove(employee);
            }
        }
    }
}
