/*
 * Carries an optional customer ID and an IsFromMotivation flag.
 */
namespace LanvoBex.Mobile.Data.Web
{
    public class FastSedoParam
    {
        public long? CustomerId { get; set; }

        public bool IsFromMotivation { get; set; }
    }
}
