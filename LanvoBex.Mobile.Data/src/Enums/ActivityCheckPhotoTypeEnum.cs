/*
 * Two photo kinds, each with display text in a Description attribute.
 */
using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    public enum ActivityCheckPhotoTypeEnum
    {
        [Description("普通照片")]
        Normal = 0,
        [Description("拼接照片")]
        Pinjie = 1
    }
}
