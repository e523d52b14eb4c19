/*
 * A plain record for one collected function entry, holding page and function codes, sort order and
 * audit fields, with its times kept as strings.
 */
namespace LanvoBex.Mobile.Data.Models.Menu
{
    public class CollectionFunctionDto
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string PageCode { get; set; }

        public string FuncCode { get; set; }

        public int Sort { get; set; }

        public string ModifyTime { get; set; }

        public bool IsValid { get; set; }

        public long CreateUserId { get; set; }

        public string CreateTime { get; set; }
    }
}
