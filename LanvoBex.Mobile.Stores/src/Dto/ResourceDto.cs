/*
 * Holds a resource's name, path, description, module and source as plain strings, extended by
 * upload types.
 */
namespace LanvoBex.Mobile.Stores.Dto
{
    public class ResourceDto
    {
        public string Name { get; set; }
        public string Path { get; set; }

        public string Desc { get; set; }

        public string Module { get; set; }
        public string Source { get; set; }
    }
}
