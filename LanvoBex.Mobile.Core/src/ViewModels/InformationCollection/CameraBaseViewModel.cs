/*
 * Adapts the multiple-photo base view model to camera capture, where each photo is stored as a
 * plain string URL. The upload result's full URL becomes the stored value. That same string is
 * then used unchanged as both the delete path and the display path.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection
{
    /// <summary>
    /// カメラ専用ViewModelのベースクラス
    /// </summary>
    public class CameraBaseViewModel : MutliplePhotoViewModel<string>
    {
        /// <summary>
        /// Read lazily through the WaterContents delegate, so entries added after PhotoOption was
        /// fetched still reach the capture.
        /// </summary>
        public List<string> WaterContentList { set; get; } = new List<string>();


        public CameraBaseViewModel()
        {
            Location = true;
        }

        /// <summary>
        /// 撮影時のオプション
        /// </summary>
        protected PhotoOption PhotoOption => new PhotoOption()
        {
            PhotoSource = PhotoSource.FromCamera,
            isShowLatitudeAndLongitude = true,
            WaterContents = () => WaterContentList.ToArray()
        };




        /// <summary>
        /// アップロードの結果から「写真の値」を生成
        /// </summary>
        /// <returns></returns>
        override protected string CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            // The full URL is the stored photo value, which the two path methods below return as
            // is.
            return uploadResult.FullUrl;
        }
        /// <summary>
        /// 写真の削除をする際の「リモートパス」の生成
        /// </summary>
        /// <param name="remote"></param>
        /// <returns></returns>
        override protected string GetRemoteDeletePath(string remote)
        {
            return remote;
        }
        /// <summary>
        /// 各写真の表示をする際の「リモートパス」の生成
        /// </summary>
        /// <param name="remote"></param>
        /// <returns></returns>
        override protected string GetRemoteShowPath(string remote)
        {
            return remote; ;
        }

    }

}
