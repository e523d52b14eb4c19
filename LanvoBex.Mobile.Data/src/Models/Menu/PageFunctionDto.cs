/*
 * One function on a page. Several flag, id and time fields are strings here, and imageName derives
 * an image resource name from Code.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Menu
{
    public class PageFunctionDto
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// IsValid is a string here, unlike the bool IsValid on PageDto.
        /// </summary>
        public string IsValid { get; set; }
        public string PageId { get; set; }
        public string Remark { get; set; }
        public bool IsGranted { get; set; }
        public string CreatorName { get; set; }
        public string CreationTime { get; set; }
        public string LastModifierId { get; set; }
        public string LastModifierName { get; set; }
        public bool IsDeleted { get; set; }
        public string LastModificationTime { get; set; }

        /// <summary>
        /// Has no setter and no backing field, so the name is worked out again on every read.
        /// </summary>
        public string imageName
        {
            get => getImageName();
        }
        private string getImageName()
        {
            // Six known codes map to fixed names; for example, Code "AppFcMall" yields
            // "Function_FcMall". Any other Code, including null, is returned unchanged.
            string name = this.Code == "AppVisitQuery" ? "Function_VisitQuery" :
                  this.Code == "AppReceivableQuery" ? "Function_ReceivableQuery" :
                  this.Code == "AppPerformanceBoard" ? "Function_PerformanceBoard" :
                  this.Code == "AppFcMall" ? "Function_FcMall" :
                  this.Code == "AppReceiveMoneyCode" ? "Function_ReceiveMoneyCode" :
                  this.Code == "AppInfoGather" ? "Function_infoGet" :
                  this.Code;
            return name;
        }
    }
}
