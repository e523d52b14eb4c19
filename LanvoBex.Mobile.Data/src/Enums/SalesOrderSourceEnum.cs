namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// The values are the same as KDSX, GartedorMobile, LANVOBEX and SubsidiaryCust in
    /// CustomerSourceTypeEnum.
    /// </summary>
    public enum SalesOrderSourceEnum
    {
        KDSX=1,
        KdsxMobile=32,
        LANVOBEX=128,
        SUBSIDIARYCUSTOMER=1024,
    }
}
