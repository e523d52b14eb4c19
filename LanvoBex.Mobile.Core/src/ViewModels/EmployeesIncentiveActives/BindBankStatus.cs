namespace LanvoBex.Mobile.Core.ViewModels.EmployeesIncentiveActives;

/// <summary>
/// Values are implicit by declaration order, so inserting or reordering members shifts every later
/// number.
/// </summary>
public enum BindBankStatus
{
    /// <summary>
    /// 开始绑定银行卡
    /// </summary>
    StartingBindBankCard,
    
    /// <summary>
    /// 协议签约
    /// </summary>
    SignAgreement,
    
    /// <summary>
    /// 协议签约成功
    /// </summary>
    SignAgreementComplete,
    
    /// <summary>
    /// 协议到期
    /// </summary>
    AgreementOverDate,
    
    /// <summary>
    /// 绑定成功
    /// </summary>
    Sucess,
    
    /// <summary>
    /// 填写银行卡信息
    /// </summary>
    FillBankInfo,

    /// <summary>
    /// 协议即将过期
    /// </summary>
    AgreementUpdate,
}
