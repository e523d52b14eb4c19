/*
 * Records one attendance check: its type, creation time, coordinates with place name and address,
 * a remark, photo strings and optional start and end dates.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Request.CheckAttendance
{
    public class CheckAttendanceRequestDto
    {
        public string Remark { get; set; }

        public List<string> Photos { get; set; }

        public ChuckAttendanceTypeEnum Type { get; set; }

        public DateTime CreatTime { get; set; }

        /// <summary>
        /// Longitude and Latitude are plain doubles, so an unset position is 0, 0.
        /// </summary>
        public double Longitude { get; set; }

        public double Latitude { get; set; }

        public string LocationName { get; set; }

        public string Address { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }
    }
}
