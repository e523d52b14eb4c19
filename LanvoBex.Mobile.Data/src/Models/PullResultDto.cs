/*
 * Holds an IsWhole flag and a PullTime timestamp, with no logic.
 */
using System;

namespace LanvoBex.Mobile.Data.Models
{
    public class PullResultDto
    {
        public bool IsWhole { get; set; }
        public DateTime PullTime { get; set; }
    }
}
