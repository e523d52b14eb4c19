/// <summary>
/// Approval alert outcomes, numbered from 1: agree is 1, refused is 2.
/// </summary>
public enum ApprovalAlertType
{
    Agree = 1,
    Refused = 2,
}
