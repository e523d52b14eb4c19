namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    /// <summary>
    /// The photo cell of an activity (SubsidiaryCustomerVisitActiveDetailPage.CtorAndActiveItemCell.cs): the photo
    /// template of SubsidiaryCustomerVisitActiveDetailPage.g.cs.
    /// </summary>
    public partial class SubsidiaryCustomerVisitActiveDetailPage
    {
        private object CreatePhotoItemView() => CreatePhotoItemTemplate().CreateContent();
    }
}
