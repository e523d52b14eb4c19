/*
 * Customer image parameter that adds nothing of its own. All of its members come from
 * BaseFileParam.
 */
namespace LanvoBex.Mobile.Data.Request.Customer
{
    public class CustomerImageParam: BaseFileParam
    {
        
    }
}
