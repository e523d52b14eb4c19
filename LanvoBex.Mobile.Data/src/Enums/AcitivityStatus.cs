namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Top tab of the special-price and full-gift page (0 special prices, 1 full gifts); the gift
    /// rule banner shows only while the ongoing full-gift tab is selected.
    /// </summary>
    public enum AcitivityStatus
    {
        Going = 1,
    }
}
