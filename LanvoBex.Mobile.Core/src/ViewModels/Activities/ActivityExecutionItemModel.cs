/*
 * Describes one execution or check record of an activity, with its result, description, time, user
 * details and photo list. Only the first-item and last-item flags go through SetProperty; the
 * other properties are plain auto-properties.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.ViewModels.Activities
{
    public class ActivityExecutionItemModel : NotificationObject
    {
        public long CheckId { get; set; }
        public string Title { get; set; }
        public string Result { get; set; }
        public string ResultText { get; set; }
        public string Description { get; set; }
        public DateTime Time { get; set; }
        public string UserName { get; set; }
        public string UserAccount { get; set; }
        public string Role { get; set; }
        public List<string> Photos { get; set; }
     
        /// <summary>
        /// These position flags are not computed here; whoever fills the list marks its ends with
        /// them.
        /// </summary>
        private bool _isLastItem;
        public bool IsLastItem
        {
            get { return _isLastItem; }
            set {SetProperty(ref _isLastItem, value); }
        }
        private bool _isFirstItem;
        public bool IsFirstItem
        {
            get { return _isFirstItem; }
            set {SetProperty(ref _isFirstItem, value); }
        }
    }
}
