/*
 * Fluent helper that collects string properties for one exception and passes them to the Track
 * extension; a repeated name overwrites the earlier value.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core
{
    public class ExceptionTrackingBuilder
    {
        public ExceptionTrackingBuilder(Exception exception)
        {
            Exception = exception;
        }

        private Exception Exception { get; }

        private Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        public ExceptionTrackingBuilder WithProperty(string name, string value)
        {
            Properties[name] = value;

            return this;
        }

        /// <summary>
        /// Track adds its standard keys to this same dictionary, so call it only once per builder.
        /// </summary>
        public void Track()
        {
            Exception.Track(Properties);
        }
    }
}
