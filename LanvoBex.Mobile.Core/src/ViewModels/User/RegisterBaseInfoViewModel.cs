/*
 * Holds the basic details entered during user registration and checks them with Validate. These
 * details are the chosen region, distributor, department, post type and employee type, plus the
 * person's name, phone, email, ID card number and gender. Each choice is kept as an id or code
 * next to a display name. Display-bound properties send their setters through the base class's
 * SetProperty, while the ids and codes are plain auto-properties.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class RegisterBaseInfoViewModel : NotificationObject
    {
        #region Property 
        public long RegionId { get; set; }
        public long CompanyId { get; set; }
        public long DistributorContractId { get; set; }
        public long DistributorId { get; set; }
        public long DepartmentId { get; set; }
        public int? DepartmentType { get; set; }
        public string PostTypeCode { get; set; }
        public long EmployeeId { get; set; }
        public string EmployeeTypeCode { get; set; }

        /// <summary>
        /// When true, Validate also requires PostTypeCode; when false the post type may stay empty.
        /// </summary>
        public bool HasFoodBusiness
        {
            get => _hasFoodBusiness;
            set => SetProperty(ref _hasFoodBusiness, value);
        }
        public string RegionPath { get; set; }
        public string RegionName
        {
            get => _regionName;
            set => SetProperty(ref _regionName, value);
        }
        public string DistributorName
        {
            get => _distributorName;
            set => SetProperty(ref _distributorName, value);
        }
        public string DepartmentName
        {
            get => _departmentName;
            set => SetProperty(ref _departmentName, value);
        }
        public string PostTypeName
        {
            get => _postTypeName;
            set => SetProperty(ref _postTypeName, value);
        }
        public string EmployeeTypeName
        {
            get => _employeeTypeName;
            set => SetProperty(ref _employeeTypeName, value);
        }
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }
        public string Phone
        {
            get => _phone;
            set => SetProperty(ref _phone, value);
        }
        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }
        public string IdCardNumber
        {
            get => _idCardNumber;
            set => SetProperty(ref _idCardNumber, value);
        }
        /// <summary>
        /// Starts at 1 rather than the int default of 0; Validate does not check it.
        /// </summary>
        private int _gender = 1;
        public int Gender
        {
            get { return _gender; }
            set { SetProperty(ref _gender, value); }
        }

        #endregion

        #region Validater 
        /// <summary>
        /// Runs lazily, checking rules in the order written against values read during enumeration;
        /// several messages can come back together, e.g. an unset region and an empty name give
        /// two, and an empty sequence means the input passed.
        /// </summary>
        internal IEnumerable<string> Validate()
        {
            // Ids are longs defaulting to 0, so a choice never made counts as missing, as does any
            // negative id.
            if (RegionId <= 0)
            {
                yield return "请选择行政区域";
            }
            if (DistributorId <= 0)
            {
                yield return "请选择所属公司";
            }
            if (DepartmentId <= 0)
            {
                yield return "请选择所在部门";
            }
            if (HasFoodBusiness && string.IsNullOrEmpty(PostTypeCode))
            {
                yield return "请选择岗位类型";
            }
            if (string.IsNullOrEmpty(EmployeeTypeCode))
            {
                yield return "请选择职员类型";
            }
            if (string.IsNullOrWhiteSpace(Name))
            {
                yield return "姓名不能为空";
            }
            else
            {
                // Length is measured after trimming, so " Li " counts 2 and passes while " A "
                // counts 1 and fails; whitespace-only names were already caught above.
                var nameLength = Name.Trim().Length;
                if (nameLength < 2 || nameLength > 50)
                {
                    yield return "姓名长度应为2-50个字";
                }
            }
            // Phone must be exactly 11 digits starting with 1, e.g. 13800000000; a +86 prefix,
            // spaces or dashes fail the pattern.
            if (string.IsNullOrEmpty(Phone))
            {
                yield return "手机号码不能为空！";
            }
            else if (!Regex.IsMatch(Phone, @"^1(\d{10})$"))
            {
                yield return "手机号码无效";
            }
            // The ID card number is optional; when given it must be 15 digits, or 17 digits
            // followed by a digit or an uppercase X, so a trailing lowercase x fails.
            if (!string.IsNullOrWhiteSpace(IdCardNumber))
            {
                if (!Regex.IsMatch(IdCardNumber, @"(^\d{15}$)|(^\d{17}([0-9]|X)$)"))
                {
                    yield return "身份证号码无效";
                }
            }
            // Email is optional too and is only pattern-checked when it has non-whitespace text;
            // the whole value must match, so surrounding spaces fail.
            if (!string.IsNullOrWhiteSpace(Email))
            {
                if (!Regex.IsMatch(Email, @"^(([^<>()\[\]\\.,;:\s@""]+(\.[^<>()\[\]\\.,;:\s@""]+)*)|("".+""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$"))
                {
                    yield return "邮箱格式错误";
                }
            }
        }
            #endregion

        #region Field 
        private bool _hasFoodBusiness;
        private string _regionName;
        private string _distributorName;
        private string _departmentName;
        private string _postTypeName;
        private string _employeeTypeName;
        private string _name;
        private string _phone;
        private string _email;
        private string _idCardNumber;

        #endregion
    }
}
