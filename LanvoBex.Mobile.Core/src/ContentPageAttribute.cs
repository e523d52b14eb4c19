/*
 * Attribute carrying a single read-only Title, set through its constructor.
 */
using System;

namespace LanvoBex.Mobile.Core
{
    public class ContentPageAttribute : Attribute
    {
        public ContentPageAttribute(string title)
        {
            Title = title;
        }

        public string Title { get; }
    }
}
