/*
 * Read-only node of a customer tree: a name, an id and its child nodes.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public interface ICustomerNode
    {
        string Name { get;  }
        long Id { get; }

        List<ICustomerNode> Children { get; }
    }
}
