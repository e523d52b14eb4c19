namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Numbering matches ActivityRennorixCheckStatusEnum, not ActivityCheckStatusEnum.
    /// </summary>
    public enum ActivityPhotoCheckStatusEnum
    {
        NotExecute = 0,
        NotReached = 1,
        Reached = 2
    }
}
