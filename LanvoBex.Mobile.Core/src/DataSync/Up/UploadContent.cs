using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// HTTP body that serializes the object to UTF-8 JSON up front, then writes it out in 8 KB
    /// pieces and reports the bytes sent after each piece.
    /// </summary>
    public class UploadContent : HttpContent
    {
        //每次上传块大小 8K
        private const int SEGMENT = 1024 * 8;
        private Stream _contentStream;
        
        internal UploadContent(object obj) 
        {
            var header = new MediaTypeHeaderValue("application/json");
            header.CharSet = Encoding.UTF8.WebName;
            Headers.ContentType = header;
            _contentStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj)));
        }

        //回调Action 包含已发送字节大小和内容总大小
        public Action<int, long> ProgressAction { get; set; }

        protected override async Task SerializeToStreamAsync(Stream stream, TransportContext context)
        {
            // The buffer is disposed once writing ends, so one instance can be sent only once.
            using var outstream = _contentStream;
            var array = new byte[SEGMENT];
            int readLength;
            var writeTotal = 0;
            while ((readLength = await outstream.ReadAsync(array, 0, array.Length)) > 0)
            {
                await stream.WriteAsync(array, 0, readLength);
                writeTotal += readLength;
                // For example, a 20000 byte body reports 8192, 16384 and then 20000, each against
                // a total of 20000.
                Progress(writeTotal);
            }
        }

        /// <summary>
        /// 已上传字节回调进度
        /// </summary>
        /// <param name="writeTotal"></param>
        private void Progress(int writeTotal)
        {
            ProgressAction?.Invoke(writeTotal, _contentStream.Length);
        }

        /// <summary>
        /// 获取内容大小
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        protected override bool TryComputeLength(out long length)
        {
            // The length is known before sending, so the request can carry a fixed Content-Length.
            length = _contentStream.Length;
            return true;
        }

        public static UploadContent Create(object obj,Action<int,long> progress=null)
        {
            return new UploadContent(obj)
            {
                ProgressAction = progress
            };
        }
    }
}
