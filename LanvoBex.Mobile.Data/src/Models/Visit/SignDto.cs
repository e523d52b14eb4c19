/*
 * Combined sign-in and sign-out record for one customer and employee, with coordinates, locations,
 * remarks and a photo list for each side, plus IsSignInUploaded and ErrorMsg fields. Both photo
 * lists start empty, so code can add to them without a null check unless they are replaced.
 */
using LanvoBex.Mobile.Data.Models.Local;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Visit;
public class SignDto
{
    public long Id { get; set; }
    public long CustType { get; set; }
    public long CustId { get; set; }
    public string CustName { get; set; }
    public long EmpId { get; set; }
    public long BussLineId { get; set; }
    public DateTime SignInTime { get; set; }
    public decimal SignInLongitude { get; set; }
    public decimal SignInLatitude { get; set; }
    public string SignInLocation { get; set; }
    public string SignInAddr { get; set; }
    public string SignInRemark { get; set; }
    public List<SignPhotoDto> SignInPhotos { get; set; } = new List<SignPhotoDto>();
    /// <summary>
    /// Non-nullable, so a record without a sign-out holds DateTime.MinValue here.
    /// </summary>
    public DateTime SignOutTime { get; set; }
    public decimal SignOutLongitude { get; set; }
    public decimal SignOutLatitude { get; set; }
    public string SignOutLocation { get; set; }
    public string SignOutAddr { get; set; }
    public string SignOutRemark { get; set; }
    public List<SignPhotoDto> SignOutPhotos { get; set; } = new List<SignPhotoDto>();
    public string NextVisitInform { get; set; }
    public bool IsSignInUploaded { get; set; }

    public string SignInKey { get; set; }
    public string Partner { get; set; }
    public string ErrorMsg { get; set; }
    
}
