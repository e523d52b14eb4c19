/*
 * Header rows carrying an id, a name, an assignable user id and a settable reply list.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Models.VisitActive
{
    public interface IVisitOrActiveHeader : IVisitActiveItem
    {
        long Id { get; }

        string Name { get; }

        long UserId { get; set; }

        List<Reply> Replies { get; set; }
    }
}
