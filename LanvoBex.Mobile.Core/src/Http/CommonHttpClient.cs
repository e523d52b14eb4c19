using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Http
{
    /// <summary>
    /// Plain HTTP helper for downloads outside the REST APIs (e.g. a PDF to show): a GET whose
    /// response body is read as a stream while it arrives.
    /// </summary>
    public class CommonHttpClient
    {
        private readonly HttpClient _client = new HttpClient();

        /// <summary>
        /// Starts the download and gives the response once its headers are in; a failed status
        /// throws.
        /// </summary>
        public async Task<HttpResponse> DownloadStreamAsync(Uri uri, IDictionary<string, string> headers, CancellationToken cancellationToken)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, uri);
            if (headers != null)
            {
                foreach (var header in headers)
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }

            var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            response.EnsureSuccessStatusCode();
            return new HttpResponse(response);
        }
    }

    /// <summary>
    /// A response of CommonHttpClient: its length (when the server tells it) and its body.
    /// </summary>
    public class HttpResponse
    {
        private readonly HttpResponseMessage _message;

        public HttpResponse(HttpResponseMessage message)
        {
            _message = message;
        }

        public long? ContentLength => _message.Content.Headers.ContentLength;

        public Task<Stream> ReadAsStreamAsync() => _message.Content.ReadAsStreamAsync();
    }
}
