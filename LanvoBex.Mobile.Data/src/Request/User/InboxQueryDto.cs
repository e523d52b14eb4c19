/*
 * Inbox query request with no members, so it sets no filters.
 */
namespace LanvoBex.Mobile.Data.Request.User
{
    public class InboxQueryDto
    {
    }
}
