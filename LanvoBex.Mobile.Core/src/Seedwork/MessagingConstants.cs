/*
 * Holds the logout-request message key, along with a lazily created shared instance.
 */
using System;

namespace LanvoBex.Mobile.Core.Seedwork;

internal class MessagingConstants
{
    private static readonly Lazy<MessagingConstants> _instance = new Lazy<MessagingConstants>(() => new MessagingConstants());

    public const string LOGOUT_REQUEST = "LOGOUT_REQUEST";

    public static MessagingConstants Instance => _instance.Value;
}
