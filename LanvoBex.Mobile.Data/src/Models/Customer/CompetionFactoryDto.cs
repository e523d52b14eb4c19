using System;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 竞品基础信息相关
    /// </summary>
    public class CompetionFactoryDto
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 企业id 
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 企业名称
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// 有效性Mobile字符串类型
        /// </summary>
        public string IsValidName { get; set; }
        /// <summary>
        /// 创建用户
        /// </summary>
        public long CreateUserId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 修改用户
        /// </summary>
        public long ModifyUserId { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 创建用户名
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 修改用户名
        /// </summary>
        public string ModifyUserName { get; set; }

        /// <summary>
        /// Mobile visibility flag for this factory. It is set independently of IsShowMobileName, so
        /// changing one does not change the other.
        /// </summary>
        public bool IsShowMobile { get; set; }

        /// <summary>
        /// Text form of IsShowMobile. It is filled separately and is not computed from the flag.
        /// </summary>
        public string IsShowMobileName { get; set; }
    }
}
