namespace LanvoBex.Mobile.Data.Models.Common
{
    public class IdNameDto
    {
        public long Id { get; set; }

        public string Name { get; set; }
    }
}
