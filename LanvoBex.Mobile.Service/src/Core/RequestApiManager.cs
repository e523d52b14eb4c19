using Newtonsoft.Json;
using Refit;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;

namespace LanvoBex.Mobile.Service.Core
{
    /// <summary>
    /// Hands out one Refit client per API interface, built on first use and kept. The start sets
    /// the gateway host (and, where an API goes to another gateway, its own host in Hosts) and the
    /// handler that signs the requests before the first call.
    /// </summary>
    public class RequestApiManager
    {
        public static RequestApiManager Current { get; } = new RequestApiManager();

        private readonly ConcurrentDictionary<Type, object> _clients = new ConcurrentDictionary<Type, object>();

        /// <summary>
        /// Gateway host of every API that Hosts does not name.
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        /// Host of an API that goes to another gateway, e.g. the SSO gateway for IAccountApi.
        /// </summary>
        public IDictionary<Type, string> Hosts { get; } = new ConcurrentDictionary<Type, string>();

        /// <summary>
        /// Builds the message handler of each new client (token, refresh); null sends requests
        /// through a plain HttpClientHandler.
        /// </summary>
        public Func<HttpMessageHandler> HandlerFactory { get; set; }

        /// <summary>
        /// Bodies go through Json.NET, as the DTOs' attributes expect, with the service's date and
        /// decimal formats.
        /// </summary>
        public RefitSettings Settings { get; } = new RefitSettings(new NewtonsoftJsonContentSerializer(new JsonSerializerSettings
        {
            Converters = { new DateTimeFormatConverter(), new DecimalConverter() }
        }));

        public T GetApiClient<T>() where T : class
        {
            return (T)_clients.GetOrAdd(typeof(T), type =>
            {
                var host = Hosts.TryGetValue(type, out var apiHost) ? apiHost : Host;
                var client = new HttpClient(HandlerFactory?.Invoke() ?? new HttpClientHandler()) { BaseAddress = new Uri(host) };
                return RestService.For<T>(client, Settings);
            });
        }
    }
}
