namespace LanvoBex.Mobile.Data.Enums
{
    public static class BindTypeExtension
    {
        /// <summary>
        /// Opposite direction to Contains: true when every flag of bindType is within type.
        /// </summary>
        public static bool IsIn(this SedoProductBindType bindType, SedoProductBindType type)
        {
            return (bindType & type) == bindType;
        }

        /// <summary>
        /// True when every flag of bindType is within All (no bind, bind, bound, unset).
        /// </summary>
        public static bool IsIn(this SedoProductBindType bindType)
        {
            return bindType.IsIn(SedoProductBindType.All);
        }
    }
}
