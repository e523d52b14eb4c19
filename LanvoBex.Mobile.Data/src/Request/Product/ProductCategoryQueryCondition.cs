/*
 * Product category query that adds nothing to the members of BaseQueryCondition.
 */
namespace LanvoBex.Mobile.Data.Request.Product
{
    public class ProductCategoryQueryCondition : BaseQueryCondition
    {
    }
}
