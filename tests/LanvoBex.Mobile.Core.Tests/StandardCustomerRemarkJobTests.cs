using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Event;
using LanvoBex.Mobile.Core.Services.DataImplement;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using Xamarin.Forms;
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

        /// <summary>保存 with a new photo, refused by the server after the photo was uploaded, then 保存
        /// again: only the save that went through tells the pages the customer changed, and it sends
        /// the photo's key and address, as for a photo already on the server.</summary>
        [Fact]
        public void A_second_save_after_a_refused_one_sends_the_uploaded_photo()
        {
            var server = DispatchProxy.Create<ICustomerService, PhotoServer>();
            DependencyService.RegisterSingleton(server);
            DependencyService.RegisterSingleton(DispatchProxy.Create<IFileService, PhotoServer>());
            var changes = 0;
            EventHandler<CustomerChangeArg> changed = (_, _) => changes++;
            EventBus.Current.CustomerChanged += changed;
            try
            {
                var edit = new LanvoBex.Mobile.Core.ViewModels.Customer.Std.EditViewModel { Id = (LanvoBex.Mobile.Core.ID)PharmacyId };
                edit.Images.Add(new ShowPhoto { PhotoPath = Phone.Picture() });

                edit.SaveCommand.Execute(null);
                var afterRefused = changes;
                edit.SaveCommand.Execute(null);

                var photo = Assert.Single(((PhotoServer)(object)server).Saved.Photos);
                Assert.Equal((0, 1, "photos/k1.jpg", "http://files/k1.jpg"), (afterRefused, changes, photo.PhotoKey, photo.PhotoPathUrl));
            }
            finally
            {
                EventBus.Current.CustomerChanged -= changed;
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

        /// <summary>The file and customer services of the edit form: a photo uploads as photos/k1.jpg;
        /// the first update is refused, the next kept.</summary>
        public class PhotoServer : DispatchProxy
        {
            public UpdateMobileStdCustDto Saved;
            private int _updates;

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(IFileService.UploadImages))
                    return Task.FromResult(new CustomerImageResultDto { PhotoKey = "photos/k1.jpg", RelativePath = "k1.jpg", FullUrl = "http://files/k1.jpg" });
                if (targetMethod.Name == nameof(ICustomerService.UpdateStandardCustomerAsync))
                {
                    if (_updates++ == 0)
                        return Task.FromException<bool>(new HttpRequestException("refused"));
                    Saved = (UpdateMobileStdCustDto)args[0];
                    return Task.FromResult(true);
                }
                throw new NotSupportedException(targetMethod.Name);
            }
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
