namespace LanvoBex.Mobile.Core.Helpers
{
    public class DeliveryContactHelper
    {
        public static string Combine(string contact, string phone)
        {
            // Produces the "name-phone" form that Split parses back.
            return $"{contact}-{phone}";
        }

        public static string GetContact(string contact)
        {
            var split = Split(contact);

            return split.Item1;
        }

        public static string GetPhone(string contact)
        {
            var split = Split(contact);

            return split.Item2;
        }

        /// <summary>
        /// Splits at the first '-', the separator that Combine writes, so a name that contains a
        /// space or dot stays whole; without a '-' it splits at the first other separator found.
        /// </summary>
        public static (string, string) Split(string contact)
        {
            if (string.IsNullOrEmpty(contact))
            {
                // Null or empty input returns two empty strings, never nulls.
                return ("", "");
            }

            var splitIndex = contact.IndexOf('-');
            if (splitIndex == -1) splitIndex = contact.IndexOfAny(new[] { '/', ' ', ',','.' });
            if (splitIndex != -1)
            {
                return (contact.Substring(0, splitIndex - 0) , contact.Substring(splitIndex + 1, contact.Length - splitIndex - 1));
            }

            // When there is no separator, the whole text is taken as the name and the phone is
            // empty.
            return (contact, "");
        }
    }
}
