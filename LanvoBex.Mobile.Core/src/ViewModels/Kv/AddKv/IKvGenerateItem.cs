/*
 * Generic contract that back-fills from and writes into a class-typed customer, with input
 * checking and its error message.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    public interface IKvGenerateItem<T> where T : class
    {
        void CreateOrUpdateKvItem(T customer);

        void BackFillContentWithCustomerKv(T customer);

        bool CheckInput();

        string CheckErrorMessage { get; }
    }
}
