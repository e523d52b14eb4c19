/*
 * Holds the 32-character geohash alphabet: digits and lowercase letters without a, i, l and o, in
 * ascending order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Stores.Common
{
    public partial class GeohashUtilsExtension
    {
        private static readonly char[] BASE_32 = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'j', 'k', 'm', 'n', 'p', 'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y', 'z' };
    }
}
