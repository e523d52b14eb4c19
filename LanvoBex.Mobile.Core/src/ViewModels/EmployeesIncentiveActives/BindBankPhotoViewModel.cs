/*
 * Photo picker for incentive contract bank documents: it turns each upload result into a contract
 * photo DTO and uses that DTO's full URL both to show and to delete remote photos, with location
 * capture turned off.
 */
using LanvoBex.Mobile.Core.Rx;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.EmployeesIncentiveActives;
using System.Reactive.Subjects;

namespace LanvoBex.Mobile.Core.ViewModels.EmployeesIncentiveActives
{
    public class BindBankPhotoViewModel : OptionPhotoViewModel<EmployeeIncentiveContractPhotoDto>
    {
        public BindBankPhotoViewModel(ISubject<ViewModelLife> subject)
            : base(subject)
        {
            //不需要位置信息
            Location = false;
        }

        /// <summary>
        /// RelativePath becomes PhotoKey and FullUrl becomes PhotoUrl.
        /// </summary>
        protected override EmployeeIncentiveContractPhotoDto CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            return new EmployeeIncentiveContractPhotoDto
            {
                PhotoKey = uploadResult.RelativePath,
                PhotoUrl = uploadResult.FullUrl
            };
        }

        protected override string GetRemoteDeletePath(EmployeeIncentiveContractPhotoDto remote)
        {
            return remote.PhotoUrl;
        }

        protected override string GetRemoteShowPath(EmployeeIncentiveContractPhotoDto remote)
        {
            return remote.PhotoUrl;
        }
    }
}
