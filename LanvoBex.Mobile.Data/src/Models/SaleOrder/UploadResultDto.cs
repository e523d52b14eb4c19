namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    public class UploadResultDto
    {
        /// <summary>
        /// Local row id of the record that was uploaded, used to match this result back to the
        /// local data; Id is the one the remote side assigned.
        /// </summary>
        public long SfaId { get; set; }
        /// <summary>
        /// 远端返回的数据Id
        /// </summary>
        public long Id { get; set; } //sqlite的recid类型为long

        /// <summary>
        /// 本地数据业务编号
        /// </summary>
        public string DataNo { get; set; }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// 返回信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Free-form extra payload returned with the upload result; its content is not interpreted
        /// here.
        /// </summary>
        public string Ext { get; set; }

        /// <summary>
        /// 云端返回的状态ID
        /// </summary>
        public int? StatusId { get; set; }
    }
}
