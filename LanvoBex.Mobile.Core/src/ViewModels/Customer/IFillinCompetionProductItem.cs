/*
 * Contract for a form item that back-fills from a product, contributes asynchronously to a product
 * being committed, and checks required input with a message.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public interface IFillinCompetionProductItem
    {
        void BackFillCompetionProduct(CompetionProductDto product);

        Task GenerateCommit(CompetionProductDto commitProduct);

        string MustInputMessage { get; }

        bool CheckFilled();
    }
}
