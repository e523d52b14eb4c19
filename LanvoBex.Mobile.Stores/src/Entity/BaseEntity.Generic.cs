/*
 * Base for stored entities with a key: it adds a local copy of the Id, validity, timestamps, a
 * local change state, an upload state and the last upload error, which the four Set methods move
 * through creation, edits, sync and failed uploads.
 */
using System;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 带主键的实体基类
    /// </summary>
    public class BaseEntity<TKey> : BaseEntity, IEntity<TKey>
    {
        [PrimaryKey, NotNull]
        public virtual TKey Id { get; set; }

        /// <summary>
        /// 本地Id
        /// </summary>
        public TKey LocalId { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 本地实体状态
        /// </summary>
        public EntityState State { get; set; }

        /// <summary>
        /// 上传状态
        /// </summary>
        public UploadedState UploadState { get; set; }

        /// <summary>
        /// 上传失败信息
        /// </summary>
        public string ErrorMsg { get; set; }

        /// <summary>
        /// 标记为本地新增
        /// </summary>
        public BaseEntity<TKey> SetLocalCreateState(bool defaultIsValid = true)
        {
            CreateTime = DateTime.Now;
            State = EntityState.Added;
            // With false, IsValid is left as it was and is not forced to false.
            if (defaultIsValid)
            {
                IsValid = true;
            }
            // Copies whatever Id holds now, so the Id must be assigned before this call.
            LocalId = Id;
            return this;
        }

        /// <summary>
        /// 标记为本地修改
        /// </summary>
        public void SetLocalUpdateState()
        {
            ModifyTime = DateTime.Now;
            // A record still Added since creation stays Added; only records in another state
            // become Modified.
            State = State == EntityState.Added ? EntityState.Added : EntityState.Modified;
            // Any edit marks the record as needing upload again and drops the old failure message.
            if (UploadState != UploadedState.NotUpload)
            {
                UploadState = UploadedState.NotUpload;
            }
            if (!ErrorMsg.IsNull())
            {
                ErrorMsg = null;
            }
        }

        /// <summary>
        /// 标记为未改变
        /// </summary>
        public void SetLocalUnchangedState(UploadedState staue = UploadedState.Uploaded)
        {
            ModifyTime = DateTime.Now;
            State = EntityState.Unchanged;
            UploadState = staue;
            ErrorMsg = null;
        }

        /// <summary>
        /// 标记为上传失败
        /// </summary>
        public void SetLocalUploadFailed(string errorMsg)
        {
            // State and ModifyTime are left as they are, so the entity stays Added or Modified.
            UploadState = UploadedState.UploadFailed;
            ErrorMsg = errorMsg;
        }
    }
}
