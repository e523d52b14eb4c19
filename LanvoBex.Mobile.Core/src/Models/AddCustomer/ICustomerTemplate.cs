using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    /// <summary>
    /// Works on CustomerDetailDto both ways: CustomerDetailBack fills the form from it, and
    /// GenerateCustomer writes form values into the instance passed in.
    /// </summary>
    public interface ICustomerTemplate
    {
        /// <summary>
        /// 客户详情回填
        /// </summary>
        /// <param name="customerDetail"></param>
        public void CustomerDetailBack(CustomerDetailDto customerDetail);

        /// <summary>
        /// 根据模板生成客户创建的，提交的参数
        /// </summary>
        /// <param name="customerFormParam"></param>
        void GenerateCustomer(CustomerDetailDto customerFormParam);

        /// <summary>
        /// 检查必填项模板
        /// </summary>
        /// <returns></returns>
        bool CheckInput();

        /// <summary>
        /// 必填项错误提示
        /// </summary>

        string ErrorInputMessage { get; }
    }
}
