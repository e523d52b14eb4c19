namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class RiceFlourBranchQueryDto
    {
    }
}
