/*
 * Holds one recognition result line; its Type picks its template in
 * PhotoRecognizeItemDataTemplateSelector.
 */
using System;

namespace LanvoBex.Mobile.Core.ViewModels.Activities.Recognition
{
    /// <summary>
    /// 照片明细
    /// </summary>
    public class RecognizeItemModel : NotificationObject
    {
        public string Type { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// Default label for the actual display area until AreaTitleDesc is set.
        /// </summary>
        private string areaTitleDesc = "实际陈列面积";

        public string AreaTitleDesc
        {
            get { return areaTitleDesc; }
            set { areaTitleDesc = value; }
        }


        public string Description { get; set; }
        public bool? Approved { get; set; }
        /// <summary>
        /// true gives the pass label, false the fail label, and null an empty string.
        /// </summary>
        public string ResultText => Approved == true ? "达标" : Approved == false ? "未达标" : string.Empty;
        public string Message { get; set; }

        public decimal? ApplyArea { get; set; }
        public decimal? ActualArea { get; set; }
        public decimal? Rate { get; set; }

    }
}
