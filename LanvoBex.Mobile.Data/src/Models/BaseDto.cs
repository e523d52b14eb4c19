/*
 * Abstract base carrying an Id of any key type, a validity flag, and creator and modifier ids,
 * names and times, with no behaviour of its own.
 */
using System;

namespace LanvoBex.Mobile.Data.Models
{
      public abstract class BaseDto<TKey>
      {
            public TKey Id { get; set; }
            public bool IsValid { get; set; }
            public long CreateUserId { get; set; }
            public DateTime CreateTime { get; set; }
            public long ModifyUserId { get; set; }
            public DateTime ModifyTime { get; set; }
            public string CreateUserName { get; set; }
            public string ModifyUserName { get; set; }
      }
}
