using System;

namespace LanvoBex.Mobile.Data.Request.VisitActive
{
	/// <summary>
	/// IsQueryNotSignOut and IsSelectReply are read-only and always false, so callers cannot set
	/// them and the serializer still writes them as false.
	/// </summary>
	public class ClientCustomerVisitActiveQueryCondition 
	{

		/// <summary>
		/// 签到时间
		/// </summary>
		public DateTime? SignInTimeBegin { get; set; }

		/// <summary>
		/// 签到时间至
		/// </summary>
		public DateTime? SignInTimeTo { get; set; }

		/// <summary>
		/// 签退时间起始
		/// </summary>
		public DateTime? SignOutTimeBegin { get; set; }

		/// <summary>
		/// 签退时间截止
		/// </summary>
		public DateTime? SignOutTimeTo { get; set; }

		/// <summary>
		/// 是否自动签退
		/// </summary>
		public bool? IsAutoSignOut { get; set; }

        /// <summary>
        /// 动销是否查询本人
        /// </summary>
        public bool IsQueryNotSignOut => false;

        /// <summary>
        /// 拜访日期
        /// </summary>
        public DateTime? VisitDate { get; set; }

        /// <summary>
        /// 回复状态
        /// </summary>
        public Enums.VisitReplyStatus? ReplyStatus { get; set; }

        /// <summary>
        /// 完整编码或者名称
        /// </summary>
        public string CustNameOrEmpName { get; set; }

        /// <summary>
        /// 是否按照待回复查询
        /// </summary>
        public bool IsSelectReply => false;

        /// <summary>
        /// 是否关键指标
        /// </summary>
        public bool? IsCrux { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; } = true;
    }
}
