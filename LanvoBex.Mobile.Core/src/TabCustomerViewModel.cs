/*
 * Serves as the base for a customer tab that is also its own map view model, holding the tab's
 * title, icons and owning CustomerViewModel. Setting IsSelected also sets IsPageTop, and setting
 * IsPageTop calls the abstract OnPageChange. Through that chain, subclasses learn when their tab
 * becomes or stops being the visible page. Subclasses also supply the BusinessLine and may replace
 * the search hint, the create-button flag and the map model.
 */
using LanvoBex. Mobile. Core. Controls; 
using System. Collections. Generic; 
using System. Linq; 
using System. Text; 
using System. Threading. Tasks; 
using LanvoBex. Mobile. Core. ViewModels. Customer. Map; 
using LanvoBex. Mobile. Data. Enums; 
using LanvoBex. Mobile. Data. Models. Customer; 
using LanvoBex. Mobile. Data. Request. Customer; 
using LanvoBex. Mobile. Data. Request. Query; 
using LanvoBex. Mobile. Service. Interfaces; 
using MvvmCross. Commands; 
using MvvmCross. ViewModels; 
using Xamarin. Forms; 

namespace LanvoBex. Mobile. Core. ViewModels. Customer
{
public abstract class TabCustomerViewModel :CustomerAMapViewModel
    {
        /// <summary>
        /// Default search hint; subclasses may override it.
        /// </summary>
        public virtual string HintPlaceHolder  { get ; }="搜索客户名称/代码/地址";

        public TabCustomerViewModel (CustomerViewModel parent ,string tabTitle , ImageSource normalIcon ,ImageSource selectedIcon )
        {
            TabTitle =tabTitle ;

            NormalIcon =normalIcon ;

            SelectedIcon =selectedIcon ;

            Parent =parent ;
        }
        
        public string TabTitle  { get ; }

        public ImageSource NormalIcon  { get ; }

        public CustomerViewModel Parent  { get ; }

        public ImageSource SelectedIcon  { get ; }

        private bool _isSelected ;

        public bool IsSelected
        {
            get => _isSelected ;
            set
            {
                SetProperty (ref _isSelected ,value) ;
                // Runs on every assignment, even when SetProperty sees no change, so OnPageChange
                // fires again for a repeated value.
                IsPageTop =value ;
            }
            
        }

        public virtual bool ShowCreateButton  { get ; }


        private bool _isPageTop ;

        public bool IsPageTop
        {
            get =>_isPageTop ;
            set
            {
                SetProperty (ref _isPageTop ,value) ;

                // Called on every set, not only on changes; implementations should tolerate
                // repeated calls with the same value.
                OnPageChange (value );
            }
        }

        public abstract  void OnPageChange (bool isSelfTop );

        /// <summary>
        /// Defaults to this instance; a subclass can expose a different map model.
        /// </summary>
        public virtual CustomerAMapViewModel MapViewModel => this ;

        public abstract BusinessLineEnum BusinessLine { get ; }

        
    }
    
}
