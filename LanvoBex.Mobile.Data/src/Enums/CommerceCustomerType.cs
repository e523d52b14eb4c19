namespace LanvoBex.Mobile.Data.Enums
{
   /// <summary>
   /// The explicit values 1 and 2 are what get stored and sent, so renumbering changes the meaning
   /// of saved data.
   /// </summary>
   public enum CommerceCustomerType
    {
        ElectronicCommerce = 1,
        Terminal = 2,
        // Names the Core code uses.
        Commerce = ElectronicCommerce,
    }
}
