/*
 * Looks up the employees linked to a customer, choosing the data source by the kind of customer
 * id. Local and terminal ids use a raw SQL join of customer_employee_rel with employee. Standard
 * ids are first resolved to their terminal customers through customer_std_ext, and the employee
 * copies stored for those customers are then read.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Stores.Entity;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LanvoBex.Mobile.Stores.Extensions
{
    public static class SqliteConnectionExtension_Customer
    {

        /// <summary>
        /// Passes single as true so the local and terminal SQL stops after one row, and returns
        /// null rather than throwing when the list query yields null.
        /// </summary>
        public static EmployeeDto FindEmployeeByCustomerId(this SQLiteConnection connection, long customerId, bool? isDefault = null)
        {
            var query = QueryEmployeesByCustomerId(connection, customerId, true, isDefault);
            if (query == null) return null;

            return query.FirstOrDefault();
        }

        public static List<EmployeeDto> QueryEmployeesByCustomerId(this SQLiteConnection connection, long customerId, bool single = false, bool? isDefault = null)
        {
            // The ? placeholders are bound in order: the employee IsValid flag true, then
            // customerId, then isDefault when it is given.
            if (CustomerConstants.IsLocalCustomerId(customerId) || CustomerConstants.IsTerminalCustomerId(customerId))
            {
                var builder = new StringBuilder();
                builder.Append("select customer_employee_rel.EmpId as Id,customer_employee_rel.IsDefault as IsDefault,customer_employee_rel.CustId as CustomerId,employee.Name as Name,employee.MobilePhone as PhoneNumber,employee.Code as Code from customer_employee_rel inner join employee on employee.IsValid = ? and employee.Id = customer_employee_rel.EmpId where CustId = ?");

                if (isDefault.HasValue)
                {
                    builder.Append(" and customer_employee_rel.IsDefault = ?");
                }

                // The limit clause goes after the optional IsDefault filter because SQL requires
                // it at the end.
                if (single)
                {
                    builder.Append(" limit 1");
                }

                if (isDefault.HasValue)
                {
                    return connection.Query<EmployeeDto>(builder.ToString(), true, customerId, isDefault);
                }
                else
                {
                    return connection.Query<EmployeeDto>(builder.ToString(), true, customerId);
                }
            }
            else if (CustomerConstants.IsStandardCustomerId(customerId))
            {
                //先查询规格终端户id,再查询结果集
                // 规格客户id为customerId端为终端的记录
                var terminalRelateIds = connection.QueryScalars<long>("select CustomerId from customer_std_ext where StdCustId is ?", customerId);

                // A standard id with no terminal rows in customer_std_ext falls through to the
                // final null, not to an empty list.
                if (terminalRelateIds.Any())
                {
                    var baseQuery = connection.Table<CustomerStdExtEmpEntity>()
                        .Where(entity => entity.IsValid)
                        .Where(entity => terminalRelateIds.Contains(entity.CustId));

                    if (single)
                    {
                        baseQuery.Take(1);
                    }

                    if (isDefault.HasValue)
                    {
                        baseQuery = baseQuery.Where(entity => entity.IsDefault == isDefault.Value);
                    }

                    // CustomerId in each result is the terminal customer's id, not the standard id
                    // that was passed in.
                    var stdTerminalQeury = baseQuery.Select(entity => new EmployeeDto
                    {
                        Id = entity.EmpId,
                        Code = entity.EmpCode,
                        Name = entity.EmpName,
                        PhoneNumber = entity.EmpMobilePhone,
                        CustomerId = entity.CustId,
                        IsDefault = entity.IsDefault
                    });

                    return stdTerminalQeury.ToList();
                }
            }
            // Also reached for ids that are neither local, terminal nor standard, so callers must
            // check for null as well as for an empty list.
            return null;
        }
    }
}
