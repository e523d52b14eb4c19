/*
 * Collects a distributor branch, one salesman of that branch's distributor and an optional remark,
 * then submits them as a distributor for a subsidiary customer. Init must store the subsidiary id
 * before a commit, or the request carries id 0. The branch picker clears any salesman already
 * chosen, and the salesman picker refuses to open until a branch exists. OnCommitClick validates
 * with CheckFilled, builds the request with CreateCommitParam, calls the customer service behind a
 * loading dialog, and invokes CommitSuceedCallback only when the call returns without throwing.
 */
using System; 
using System. Collections. Generic; 
using System. Linq; 
using System. Text; 
using System. Threading. Tasks; 
using LanvoBex. Mobile. Core. Helpers; 
using LanvoBex. Mobile. Core. Localizations; 
using LanvoBex. Mobile. Core. Views; 
using LanvoBex. Mobile. Core. Views. Customer. Distributor; 
using LanvoBex. Mobile. Data. Models. Customer; 
using LanvoBex. Mobile. Data. Models. Customer. Distributor; 
using LanvoBex. Mobile. Data. Request. Customer; 
using LanvoBex. Mobile. Data. Request. Customer. Subsidiary; 
using LanvoBex. Mobile. Service. Interfaces; 
using MvvmCross. Commands; 
using MvvmCross. ViewModels; 
using Xamarin. Forms; 

namespace LanvoBex. Mobile. Core. ViewModels. Customer. Subsidiary
{
public class AddSubsidiaryDistributorViewModel :ViewModelBase
    {
 private  DistributorBranchResultDto _distributorBranch ;

        private string _distributorBranchName ;

        /// <summary>
        /// Null until a salesman is picked and reset to null whenever the branch changes; the
        /// picker only ever stores a one-element list.
        /// </summary>
        private List <long >  _employeeIds ;

        private string _employeeName ;

        ICustomerService _customerService ;

        /// <summary>
        /// Set by Init and sent as the request Id; it keeps the default 0 if Init is never called.
        /// </summary>
        private long _subsidiaryCustomerId ;
        public AddSubsidiaryDistributorViewModel ()
        {
            _customerService =this.GetService <ICustomerService >();
        }

        public string DistributorBranchName
        {
            get => _distributorBranchName ;
            set => SetProperty (ref _distributorBranchName ,value );
        }

        public string EmployeeName
        {
            get => _employeeName ;
            set => SetProperty (ref _employeeName ,value );
        }

        public string Remark  { get ; set ; }

        
        /// <summary>
        /// Invoked only after AddSubsidiaryDistributorAsync completes without an exception, and
        /// before the loading dialog is hidden.
        /// </summary>
        public Action  CommitSuceedCallback { get ; set ; }

        public System.Windows.Input.ICommand SelectDistributorBranchCommand
        {
            get { return new Command (async () =>
                {
                    // Passes the current branch id, or 0 when no branch is chosen yet.
                    await NavigationHelper.PushPageAsync (new SelectDistributorBranchListPage (_distributorBranch?.Id ??0,(result )=>{

                        _distributorBranch  =result ;

                        DistributorBranchName  =result .Name ;

                        // Salesmen are looked up through the branch's DistributorId, so a new
                        // branch drops the old salesman and CheckFilled will demand a fresh
                        // choice.
                        _employeeIds =null ;
                        EmployeeName  ="";
                    }));
                }); }
        }

        public System.Windows.Input.ICommand SelectEmployeeCommand
        {
            get { return new Command (async () =>
                {
                    // Without a branch there is no DistributorId to list salesmen for, so only a
                    // toast is shown.
                    if(_distributorBranch ==null )
                    {
                        DialogService .Toast (Resource .TextPleaseSelectDistributorBranch );

                        return ;
                    }
                    // Passes the first selected employee id, or 0 when none is chosen.
                    await NavigationHelper.PushPageAsync (new SelectSalesmanPage (_distributorBranch.DistributorId ,_employeeIds?.FirstOrDefault () ??0, (salesmans )=>{

                        // Replaces any earlier choice, so the list holds exactly one id.
                        _employeeIds =new List < long >(){salesmans .Id };

                        EmployeeName =salesmans .Name ;

                    }));
                }); }
        }

        public void Init (long subsidiaryCustomerId )
        {
            _subsidiaryCustomerId =subsidiaryCustomerId ;
        }
        /// <summary>
        /// HideLoading follows the try/catch, so the loading dialog is closed after both success
        /// and a caught failure.
        /// </summary>
        protected override async void OnCommitClick ()
        {
            if(!CheckFilled ())
            {
                return ;
            }

            DialogService .ShowLoading ();

            try
            {
                await _customerService .AddSubsidiaryDistributorAsync (CreateCommitParam () );

                CommitSuceedCallback ?.Invoke ();

            }
            catch (Exception ex)
            {
               DialogService .Toast (GetMessageForHttpException(ex) );
            }

             DialogService .HideLoading ();
        }

        private AddSusidiaryDistributorParam CreateCommitParam ()
        {

           // CheckFilled must pass first: it ensures the branch and employee list are non-null and
           // non-empty.
           var param =new AddSusidiaryDistributorParam()
            {
                Id =_subsidiaryCustomerId ,
                CompBranchId =_distributorBranch .Id ,
                EmpIds =_employeeIds .ToArray(),
                Remark =Remark 
            };

            return param ;
        }


        /// <summary>
        /// Checks run in order and toast only the first missing field; a non-null but empty
        /// employee list also fails.
        /// </summary>
        bool CheckFilled ()
        {
            if(_distributorBranch ==null )
            {
                DialogService .Toast (Resource .TextPleaseSelectDistributorBranch );

                return  false ;
            }

            if(_employeeIds ==null ||_employeeIds .Count==0 )
            {
                DialogService .Toast (Resource .ToastSelectEmployee );

                return false ;
            }

            return true ;
        }
    }
}
