using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Services.DataImplement;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Job 5, customers: the standard customer's edit form (康康大药房) keeps its 备注 on the device,
    /// reads it back when reopened, and sends it with the customer's upload.
    /// </summary>
    [Collection(VisitFlowCollection.Name)]
    public class StandardCustomerRemarkJobTests : IDisposable
    {
        private const long PharmacyId = 2009400101;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "std-remark-tests-" + Guid.NewGuid().ToString("N"));

        static StandardCustomerRemarkJobTests() => Phone.Prepare();

        public StandardCustomerRemarkJobTests() => Phone.OpenStore(_folder);

        public void Dispose() => StoreRoom.Default.DbContext.CloseAsync().Wait();

        /// <summary>保存 on the form, then the form opened again: its 备注 is the one saved.</summary>
        [Fact]
        public async Task A_saved_remark_reads_back_in_the_reopened_form()
        {
            var customers = await SavedRemarkAsync("药房备注");

            Assert.Equal("药房备注", (await customers.GetStandardCustomerAsync(PharmacyId)).Remark);
        }

        /// <summary>待上传数据 → 手动上传: the standard customer's update carries the saved 备注.</summary>
        [Fact]
        public async Task The_upload_of_the_edit_carries_the_remark()
        {
            await SavedRemarkAsync("药房备注");
            Phone.SignIn();
            var server = new StdCustomerServer();
            RequestApiManager.Current.Host = "http://127.0.0.1:1";
            RequestApiManager.Current.HandlerFactory = () => server;
            Phone.NewApiClients();
            try
            {
                await new RemoteDataUploadService().UploadUpdateStdCustomerAsync(_ => { }, (_, _) => { });

                Assert.Contains("药房备注", server.Body);
            }
            finally
            {
                RequestApiManager.Current.HandlerFactory = null;
                Phone.NewApiClients();
            }
        }

        /// <summary>The pharmacy in the device's store, its 备注 saved through the form's service.</summary>
        private static async Task<LocalCustomerService> SavedRemarkAsync(string remark)
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new CustomerChannelTypeEntity { Id = 6, Code = "17686", Name = "药店渠道", IsValid = true });
            await db.InsertAsync(new CustomerEntity { Id = PharmacyId, Type = 2, Name = "康康大药房珠江路店", BussLineId = 100000041, CustChannelTypeId = 6, IsValid = true });
            await db.InsertAsync(new CustomerCpDetailEntity { Id = PharmacyId, CustChannelTypeId = 6, BussLineId = 100000041, IsValid = true });
            var customers = new LocalCustomerService();
            await customers.UpdateStandardCustomerAsync(new UpdateMobileStdCustDto { Id = PharmacyId, Remark = remark, Photos = new List<UpdateMobileStdCustPhotoDto>() });
            return customers;
        }

        /// <summary>The server's standard-customer update: keeps the body, answers true.</summary>
        private class StdCustomerServer : HttpMessageHandler
        {
            public string Body { get; private set; } = "";

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                if (request.RequestUri.AbsolutePath.EndsWith("/standardcustomer/updatemobilestdcust"))
                    Body = await request.Content.ReadAsStringAsync(cancellationToken);
                return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("true", Encoding.UTF8, "application/json") };
            }
        }
    }
}
