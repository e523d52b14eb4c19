/*
 * Contract for template items with an asynchronous initialisation task.
 */
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public interface ITemplateTaskItem
    {
        Task InitTask();
    }
}
