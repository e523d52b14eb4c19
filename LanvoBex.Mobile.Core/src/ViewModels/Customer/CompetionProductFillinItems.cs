/*
 * View-models for the rows of a competing-product form. Each row reports its row type, and rows
 * that carry a value fill themselves from an existing product with BackFillCompetionProduct and
 * write that value into the product to be submitted with GenerateCommit. The photo row captures
 * camera photos and keeps them as local files until commit, when it uploads each one and records
 * the remote images. Selector rows open a paging selection page, keep the chosen name and id, and
 * some pass the choice on to rows registered with them: product line to factory and category,
 * factory to brand, brand to spec.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Interfaces;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// Photo row of the form. Every photo is a CompetingProductPhoto that is either local, meaning
    /// taken on this device and not yet uploaded, or remote, meaning it came from the back-filled
    /// product or has already been uploaded.
    /// </summary>
    public class AddPhotoItem : PhotoViewModel<CompetionProductImage>, ITemplateCompetionProductItem, IFillinCompetionProductItem
    {
        /// <summary>
        /// Used only by UploadAllImageAsync to send local photo files to the server.
        /// </summary>
        IFileService _fileService;

        /// <summary>
        /// Becomes one of the strings that PhotoNameAdditionalStringsProvider hands to the camera
        /// call.
        /// </summary>
        string _customerName;

        /// <summary>
        /// Set while a capture is running, so taps that arrive during the permission check or the
        /// camera await return at once. Every path after it is set clears it again.
        /// </summary>
        bool mediaProcessing;

        public AddPhotoItem(string customerName)
        {
             _fileService = this.GetService<IFileService>();
             _customerName = customerName;
            // Turns on the address entry in PhotoNameAdditionalStringsProvider.
            Location = true;
        }
        /// <summary>
        /// Being expression-bodied, the property builds a new Command on every read. The guard
        /// therefore lives in the mediaProcessing field rather than in the command.
        /// </summary>
        public ICommand AddPhotoClickCommand => new Command (async () =>
        {
            if (mediaProcessing)
                return;

            /*照相片的额外步骤，数量不能超上限*/
            if (PhotoItems.Count >= MaxSelectPhotoAmount)
            {
                DialogService.Toast(new ToastConfig(string.Format(Resource.TakePhoto_Max, MaxSelectPhotoAmount)));
                return;
            }

            MediaFile photoFile = null;
            // Set before the first await so that a second tap during the permission prompt is
            // ignored.
            mediaProcessing = true;

            #region 检测相机权限
            if (!await PermissionHelper.CheckCameraPermission())
            {
                mediaProcessing = false;
                DialogService.Toast("请您开启相机权限");
                return;
            }
            #endregion
            // The photo goes to a temp directory rather than the album, at large size and quality
            // 50, rotated upright and without metadata.
            var mediaOption = new StoreCameraMediaOptions()
            {
                SaveToAlbum = false
            };

            mediaOption.Directory = "temp";
            mediaOption.PhotoSize = PhotoSize.Large;
            mediaOption.CompressionQuality = 50;

            mediaOption.RotateImage = true;
            mediaOption.SaveMetaData = false;
            // The provider method is passed as a delegate, so it is evaluated with the name and
            // location values current at capture time.
            photoFile = await MediaPicker.CapturePhotoAsync(mediaOption, PhotoNameAdditionalStringsProvider);

            // A null file means no photo came back, for example because the user cancelled the
            // camera.
            if (photoFile == null)
            {
                mediaProcessing = false;
                return;
            }
            mediaProcessing = false;

            // Kept local here. It is uploaded only when GenerateCommit runs.
            PhotoItems.Add(new CompetingProductPhoto { PhotoPath = photoFile.Path, IsRemotePhoto = false });
        });

        /// <summary>
        /// The parameter is the bound photo. Anything else, or null, is ignored.
        /// </summary>
        public ICommand DeletePhotoCommand => new Command((param) =>
        {
            var photoItem = param as CompetingProductPhoto;
            if (photoItem != null)
                PhotoItems.Remove(photoItem);
        });

        public CompetionProductItemType ItemType => CompetionProductItemType.AddPhotoItem;

        public int MaxSelectPhotoAmount => 4;

        public ObservableRangeCollection<CompetingProductPhoto> PhotoItems { get; } = new ObservableRangeCollection<CompetingProductPhoto>();

        public string MustInputMessage { get; set; }
        /// <summary>
        /// Builds a label, the customer name and CurrentName, then adds the location address only
        /// when Location is on and the address is non-empty. The result is three or four strings.
        /// </summary>
        private string[] PhotoNameAdditionalStringsProvider()
        {
            var list = new List<string> { "竞品照片", _customerName, CurrentName };
            if (Location)
            {
                if (!string.IsNullOrEmpty(_locationInfo?.Address))
                {
                    list.Add(_locationInfo.Address);

                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Each image is added as remote, showing its full URL and keeping the DTO so commit can
        /// send it back unchanged. The list is not cleared first, and null Images adds nothing.
        /// </summary>
        public void BackFillCompetionProduct(CompetionProductDto product)
        {
            product.Images?.ForEach((image) =>
            {
                PhotoItems.Add(new CompetingProductPhoto
                {
                    IsRemotePhoto = true,
                    PhotoId = image.Id,
                    PhotoPath = image.PhotoPathUrl,
                    RemotePhotoExtra = image
                });
            });
        }

        /// <summary>
        /// Uploading must finish first so that every photo is remote. The image list is then built
        /// only from remote photos, in display order.
        /// </summary>
        public async Task GenerateCommit(CompetionProductDto commitProduct)
        {
            await UploadAllImageAsync();

            commitProduct.Images = PhotoItems.Where((photo) => photo.IsRemotePhoto).Select((p) => p.RemotePhotoExtra).ToList();
        }

        /// <summary>
        /// Uploads one photo at a time, in list order. Each photo is marked remote right after its
        /// own upload, so if a later upload fails and the user retries, the photos already uploaded
        /// are not sent again.
        /// </summary>
        public async Task UploadAllImageAsync()
        {
            try
            {
                foreach (var photo in PhotoItems)
                {
                    if (!photo.IsRemotePhoto)
                    {
                        var fileInfo = new FileInfo(photo.PhotoPath);
                        // The file name is taken from the last part of the local path.
                        var uploadResult = await _fileService.UploadImages(photo.PhotoPath, fileInfo.Name);
                        photo.IsRemotePhoto = true;
                        photo.RemotePhotoExtra = new CompetionProductImage
                        {
                            PhotoPath = uploadResult.RelativePath,
                            PhotoPathUrl = uploadResult.FullUrl
                        };
                    }
                }
            }
            catch (Exception ex)
            {


                var message = "上传图片失败:" + GetMessageForHttpException(ex);
                // Any failure, including an HTTP error, stops the loop and is rethrown as a
                // RequestFailedException with code 9999 and the prefixed message. Photos not yet
                // uploaded stay local.
                throw new RequestFailedException(new RequestFailedError { Message = message, Details = message, Code = 9999 });
            }


        }




        /// <summary>
        /// Shows a bottom sheet of the given options and returns the tapped index, or -1 when the
        /// sheet is dismissed. Only the first callback to fire sets the result.
        /// </summary>
        private async Task<int> PhotoSelection(List<string> selectList)
        {
            var title = Resource.Select_Photo_Title;
            TaskCompletionSource<int> comp = new TaskCompletionSource<int>();
            await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage(title, selectList, (position) =>
           {
               if (comp.Task.Status != TaskStatus.RanToCompletion && comp.Task.Status != TaskStatus.Faulted)
                   comp.TrySetResult(position);
           }, () =>
           {
               if (comp.Task.Status != TaskStatus.RanToCompletion && comp.Task.Status != TaskStatus.Faulted)
                   comp.TrySetResult(-1);
           }));
            return await comp.Task;
        }

        /// <summary>
        /// Always reports the row as filled, because photos are optional. Subclasses may override
        /// this.
        /// </summary>
        public virtual bool CheckFilled()
        {
            return true;
        }

        /// <summary>
        /// Turns an upload result into the stored image record, keeping the relative path for
        /// deletion and the full URL for display.
        /// </summary>
        protected override CompetionProductImage CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            return (new CompetionProductImage { PhotoPath = uploadResult.RelativePath, PhotoPathUrl = uploadResult.FullUrl });

        }

        protected override string GetRemoteDeletePath(CompetionProductImage remote)
        {
            return remote.PhotoPath;
        }

        protected override string GetRemoteShowPath(CompetionProductImage remote)
        {
            return remote.PhotoPathUrl;
        }

        /// <summary>
        /// One photo in the row. After upload PhotoPath still holds the local file path, and the
        /// server paths sit in RemotePhotoExtra. For back-filled photos PhotoPath is the full URL.
        /// </summary>
        public class CompetingProductPhoto : ShowPhotoItem
        {
            public long PhotoId { get; set; }
            public bool IsRemotePhoto { get; set; }

            public override string PhotoPath { get; set; }

            public CompetionProductImage RemotePhotoExtra { get; set; }
        }
    }

    /// <summary>
    /// Display-only row with a title and description. It takes no part in back-fill or commit.
    /// </summary>
    public class FillinDescriptionItem : ITemplateCompetionProductItem
    {
        public CompetionProductItemType ItemType => CompetionProductItemType.FillDescriptionItem;
        public string Title { get; set; }

        public string Desc { get; set; }
    }

    /// <summary>
    /// Visual separator row with no value.
    /// </summary>
    public class DividerItem : ITemplateCompetionProductItem
    {
        public CompetionProductItemType ItemType => CompetionProductItemType.DividerItem;
    }

    /// <summary>
    /// Description row with preset text for the photo section.
    /// </summary>
    public class AddPhotoDescriptionItem : FillinDescriptionItem
    {
        public AddPhotoDescriptionItem()
        {
            Title = Resource.TakePhoto;
            Desc = Resource.Add_Photo_Four_NoForce;
        }

    }

    /// <summary>
    /// 竞品名称
    /// </summary>
    public class CompetionProductName : InputEntryItem
    {
        /// <summary>
        /// Mandatory free-text row whose content becomes the product name.
        /// </summary>
        public CompetionProductName() : base("竞品名称")
        {
            MustInput = true;
        }




        public override void BackFillCompetionProduct(CompetionProductDto product)
        {
            Content = product.Name;
        }

        public override Task GenerateCommit(CompetionProductDto commitProduct)
        {
            commitProduct.Name = Content;
            return Task.CompletedTask;
        }


    }

    /// <summary>
    /// Optional factory selector. It notifies the IFactoryTemplate rows registered with it whenever
    /// the user picks a factory.
    /// </summary>
    public class CompetionProductFactory : SelectorItem, IProductLineTemplate
    {
        private long productLineId;
        private List<IFactoryTemplate> factoryTemplates = new List<IFactoryTemplate>();

        public CompetionProductFactory() : base("竞品厂商")
        {
            MustInput = false;
        }


        public override void BackFillCompetionProduct(CompetionProductDto product)
        {
            Content = product.CompetitiveFactoryName;
            _selectId = product.CompetitiveFactoryId;
            // Product line id taken from the back-filled product. It is passed to the factory
            // selection page.
            productLineId = product.CompetitiveProductlineId;
        }


        /// <summary>
        /// Registration order is also notification order.
        /// </summary>
        public void AddFactroyTemplate(IFactoryTemplate factoryTemplate)
        {
            factoryTemplates.Add(factoryTemplate);
        }

        private void NotifyFactoryTemplates(CompetionFactoryDto factory)
        {
            factoryTemplates?.ForEach((template) => template.OnFactorySelected(factory));
        }

        public override Task GenerateCommit(CompetionProductDto commitProduct)
        {
            commitProduct.CompetitiveFactoryName = Content;
            commitProduct.CompetitiveFactoryId = _selectId;
            return Task.CompletedTask;
        }

        /// <summary>
        /// The current id is passed so the selection page knows the existing choice. The callback
        /// runs only when the user picks an entry, and it updates this row before notifying the
        /// registered rows.
        /// </summary>
        public async override void OnItemClick()
        {
            await NavigationHelper.PushPageAsync(new SelectPagingItemPage(new SelectCompetionProductFactoryViewModel(productLineId, _selectId)
            {
                SelectCallback = (factory) =>
                {
                    Content = factory.Name;
                    _selectId = factory.Id;
                    NotifyFactoryTemplates(factory);
                }
            }));
        }

        public void OnProductLineSelected(CompetionProductLineDto productLine)
        {
        }
    }


    /// <summary>
    /// Mandatory product line selector. A pick is forwarded to every registered
    /// IProductLineTemplate row.
    /// </summary>
    public class CompetionProductLine : SelectorItem
    {
        private List<IProductLineTemplate> _productLineTemplates = new List<IProductLineTemplate>();
        public CompetionProductLine() : base("竞品产线")
        {
            MustInput = true;
        }

        public void AddProductLineTemplate(IProductLineTemplate productLineTemplate)
        {
            _productLineTemplates.Add(productLineTemplate);
        }


        private void NotifyTemplateProductLineSelected(CompetionProductLineDto productLine)
        {
            _productLineTemplates?.ForEach((template) => template.OnProductLineSelected(productLine));
          
        }


        public override void BackFillCompetionProduct(CompetionProductDto product)
        {
            Content = product.CompetitiveProductlineName;
            _selectId = product.CompetitiveProductlineId;
        }

        public override Task GenerateCommit(CompetionProductDto commitProduct)
        {
            commitProduct.CompetitiveProductlineName = Content;
            commitProduct.CompetitiveProductlineId = _selectId;
            return Task.CompletedTask;
        }

        public async override void OnItemClick()
        {
            // Picking a line updates this row first, then calls each registered row's
            // OnProductLineSelected.
            await NavigationHelper.PushPageAsync(new SelectPagingItemPage(new SelectCompetionProductLineViewModel(_selectId)
            {
                SelectCallback = (productLine) =>
                {
                    Content = productLine.Name;
                    _selectId = productLine.Id;
                   NotifyTemplateProductLineSelected(productLine);
                }
            }));
        }
    }

    /// <summary>
    /// Optional brand selector. It sits downstream of the factory and forwards a pick to its
    /// IProductBrandTemplate rows.
    /// </summary>
    public class CompetionProductBrand : SelectorItem, IFactoryTemplate
    {
        private List<IProductBrandTemplate> _productBrandTemplates = new List<IProductBrandTemplate>();
        private long factroyId;

        public CompetionProductBrand() : base("竞品品牌")
        {
            MustInput = false;
        }

        public void AddProductBrandTemplate(IProductBrandTemplate brandTemplate)
        {
            _productBrandTemplates.Add(brandTemplate);
        }

        private void NotifyBrandSelected(CompetionBrandDto brand)
        {
            _productBrandTemplates?.ForEach((template) => template.OnProductBrandSelected(brand));
        }


        public override void BackFillCompetionProduct(CompetionProductDto product)
        {
            Content = product.CompetitiveBrandName;
            _selectId = product.CompetitiveBrandId;
            // Factory id taken from the back-filled product. It is passed with the current brand
            // id to the brand selection page.
            factroyId = product.CompetitiveFactoryId;
        }

        public override Task GenerateCommit(CompetionProductDto commitProduct)
        {
            commitProduct.CompetitiveBrandName = Content;
            commitProduct.CompetitiveBrandId = _selectId;
            return Task.CompletedTask;
        }

        public void OnFactorySelected(CompetionFactoryDto factory)
        {
        }

        public async override void OnItemClick()
        {
            await NavigationHelper.PushPageAsync(new SelectPagingItemPage(new SelectCompetionPrductBrandViewModel(_selectId, factroyId)
            {
                SelectCallback = (brand) =>
                {
                    Content = brand.Name;
                    _selectId = brand.Id;
                    NotifyBrandSelected(brand);
                }
            }));
        }
    }

    /// <summary>
    /// Optional spec selector. The brand id taken from the back-filled product scopes its selection
    /// page.
    /// </summary>
    public class CompetionProductSpec : SelectorItem, IProductBrandTemplate
    {
        private long brandId;

        public CompetionProductSpec() : base("竞品规格")
        {
            MustInput = false;
        }


        public override void BackFillCompetionProduct(CompetionProductDto product)
        {
            Content = product.CompetitiveSpecName;
            _selectId = product.CompetitiveSpecId;
            brandId = product.CompetitiveBrandId;
        }

        public override Task GenerateCommit(CompetionProductDto commitProduct)
        {
            commitProduct.CompetitiveSpecName = Content;
            commitProduct.CompetitiveSpecId = _selectId;
            return Task.CompletedTask;
        }

        public async override void OnItemClick()
        {
            await NavigationHelper.PushPageAsync(new SelectPagingItemPage(new SelectCompetionSpecViewModel(brandId, _selectId)
            {
                SelectCallback = (spec) =>
                {
                    Content = spec.Name;
                    _selectId = spec.Id;
                }
            }));
        }

        public void OnProductBrandSelected(CompetionBrandDto brand)
        {
        }
    }

    /// <summary>
    /// Mandatory rice category selector with no dependent rows.
    /// </summary>
    public class CompetionProductRiceCategroy : SelectorItem
    {
        public CompetionProductRiceCategroy() : base("竞品米种")
        {
            MustInput = true;
        }

        public override void BackFillCompetionProduct(CompetionProductDto product)
        {
            Content = product.CompetitiveRiceCategoryName;
            _selectId = product.CompetitiveRiceCategoryId;
        }

        public override Task GenerateCommit(CompetionProductDto commitProduct)
        {
            commitProduct.CompetitiveRiceCategoryName = Content;
            commitProduct.CompetitiveRiceCategoryId = _selectId;
            return Task.CompletedTask;
        }

        public async override void OnItemClick()
        {
            await NavigationHelper.PushPageAsync(new SelectPagingItemPage(new SelectCompetionRiceCategoryViewModel(_selectId)
            {
                SelectCallback = (riceCategory) =>
                {
                    Content = riceCategory.Name;
                    _selectId = riceCategory.Id;
                }
            }));
        }
    }

    /// <summary>
    /// Mandatory category selector fed by the product line row. It reads and writes the same
    /// rice-category fields of the product as CompetionProductRiceCategroy, so when both rows
    /// commit, whichever commits last sets the values.
    /// </summary>
    public class CompetionProductCategroy : SelectorItem, IProductLineTemplate
    {
        /// <summary>
        /// Stays null until a product line is picked in this session. Back-fill does not set it.
        /// </summary>
        private long? _factoryId;
        public CompetionProductCategroy() : base("竞品品种")
        {
            MustInput = true;
        }

        public override void BackFillCompetionProduct(CompetionProductDto product)
        {
            Content = product.CompetitiveRiceCategoryName;
            _selectId = product.CompetitiveRiceCategoryId;
        }

        public override Task GenerateCommit(CompetionProductDto commitProduct)
        {
            commitProduct.CompetitiveRiceCategoryName = Content;
            commitProduct.CompetitiveRiceCategoryId = _selectId;
            return Task.CompletedTask;
        }

        public async override void OnItemClick()
        {
            await NavigationHelper.PushPageAsync(new SelectPagingItemPage(new SelectCompetionRiceCategoryViewModel(_selectId, _factoryId)
            {
                SelectCallback = (riceCategory) =>
                {
                    Content = riceCategory.Name;
                    _selectId = riceCategory.Id;
                }
            }));
        }

        /// <summary>
        /// Keeps the new line's id for the next selection page and clears the current choice, so a
        /// category picked under the old line is not submitted. For example, switching lines resets
        /// the id to 0 and the content to empty.
        /// </summary>
        public void OnProductLineSelected(CompetionProductLineDto productLine)
        {
            _factoryId = productLine.Id;
            _selectId = 0;
            Content = "";
        }

    }

    /// <summary>
    /// Optional numeric input for usage amount, shown with a numeric keyboard.
    /// </summary>
    public class DayConsume : InputEntryItem
    {
        public override Keyboard Keyboard => Keyboard.Numeric;

        public DayConsume()
            : base("月用量")
        {

        }

        public override void BackFillCompetionProduct(CompetionProductDto product)
        {
            // The stored float is shown as text, for example 12.5 becomes "12.5".
            Content = product.UsageAmount.ToString();
        }

        public override Task GenerateCommit(CompetionProductDto commitProduct)
        {
            try
            {
                // The text is parsed as a double and narrowed to float, so "30" gives 30. If
                // parsing fails, for example on empty, null or non-numeric text, a toast is shown
                // and UsageAmount keeps its previous value. The task still completes normally, so
                // the rest of the commit goes on.
                commitProduct.UsageAmount = (float)double.Parse(Content);
            }
            catch (Exception)
            {
                DialogService.Toast("请输入正确的日用量,只能输入正有理数");
            }

            return Task.CompletedTask;

        }

    }
}
