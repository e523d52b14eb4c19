/*
 * Flat record for one person in a list, holding identity and contact data, dates, department and
 * distributor links, assessment and grade values, and validity flags. Many coded values come
 * paired with a ready-made display string, such as Gender with GenderName or Type with TypeName.
 * The members of each pair are independent properties, so changing a code does not update its
 * name. The class has no logic or validation.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Personnel
{
    public class PersonnelListItemDto
    {
        public String EmployeeNo { get; set; }
        public String Position { get; set; }
        /// <summary>
        /// These dates are nullable, so an unknown date stays null rather than becoming
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? InGroupDate { get; set; }
        public DateTime? InCompanyDate { get; set; }
        public String RecruitmentAddress { get; set; }
        public String LastYearAssessment { get; set; }
        public String LastYearAssessmentName { get; set; }
        public String BeforeLastYearAssessment { get; set; }
        public String BeforeLastYearAssessmentName { get; set; }
        public String InfoRemark { get; set; }
        public String Department { get; set; }
        public String DepartmentName { get; set; }
        public String StandardPosition { get; set; }
        public String StandardPositionName { get; set; }
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// Age is stored next to BirthDate rather than derived from it, so the two can disagree.
        /// </summary>
        public int? Age { get; set; }
        public String Qualification { get; set; }
        public String QualificationName { get; set; }
        public String WorkAddress { get; set; }
        /// <summary>
        /// These eight scores are non-nullable ints, so an unset score reads as 0 and cannot be
        /// told apart from a real 0.
        /// </summary>
        public int Personality { get; set; }
        public int ThinkDeeply { get; set; }
        public int UsingPeople { get; set; }
        public int Excellence { get; set; }
        public int MakePolicy { get; set; }
        public int TeamWork { get; set; }
        public int PlanImplement { get; set; }
        public int StudyUnderstand { get; set; }
        public String GradeRemark { get; set; }
        public String Name { get; set; }
        public String Code { get; set; }
        public int BelongType { get; set; }
        public DateTime? HireDate { get; set; }
        public int? Gender { get; set; }
        public String GenderName { get; set; }
        public String MobilePhone { get; set; }
        public String Telphone { get; set; }
        public String IdCard { get; set; }
        public String EMail { get; set; }
        public String Address { get; set; }
        public int? Type { get; set; }
        /// <summary>
        /// TypeList holds several type codes while Type holds one nullable code, and nothing here
        /// ties them together.
        /// </summary>
        public int[] TypeList { get; set; }
        public String TypeName { get; set; }
        public long? DeptId { get; set; }
        public String DeptName { get; set; }
        public String DeptTypeName { get; set; }
        public String Remark { get; set; }
        public Int64? OrgDistributorId { get; set; }
        public String OrgDistributorName { get; set; }
        public Int64? DistributorContractId { get; set; }
        public String DistributorContractName { get; set; }
        public Int64 CompanyId { get; set; }
        public String CompanyName { get; set; }
        public String IsValidName { get; set; }
        public bool? IsSubsidy { get; set; }
        public string IsSubsidyName { get; set; }
        public Int64? SubsidiaryId { get; set; }
        public string SubsidiaryName { get; set; }
        public int? SmallType { get; set; }
        public string SmallTypeName { get; set; }
        /// <summary>
        /// Each nullable validity flag has its own display string. A null flag means no value was
        /// set, and the string is never derived from the flag.
        /// </summary>
        public bool? InfoIsValid { get; set; }
        public string InfoIsValidName { get; set; }
        public bool? GradeIsValid { get; set; }
        public string GradeIsValidName { get; set; }
        public bool? ResumeIsValid { get; set; }
        public string ResumeIsValidName { get; set; }
        public bool? StudyIsValid { get; set; }
        public string StudyIsValidName { get; set; }
        public bool? TeachIsValid { get; set; }
        public string TeachIsValidName { get; set; }
        /// <summary>
        /// Unlike the flags above, IsValid is non-nullable and reads as false when unset.
        /// </summary>
        public bool IsValid { get; set; }
        public long? CreateUserId { get; set; }
        public DateTime? CreateTime { get; set; }
        public long? ModifyUserId { get; set; }
        public DateTime? ModifyTime { get; set; }
        public string CreateUserName { get; set; }
        public String ModifyUserName { get; set; }
        public Int64 Id { get; set; }
    }
}
