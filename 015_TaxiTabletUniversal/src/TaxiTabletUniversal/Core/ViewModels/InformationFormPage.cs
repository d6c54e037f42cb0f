/*
 * A wizard form page that differs from FormPage only by reporting itself as an information page.
 */
using TaxiTabletUniversal.Core.ExternalApi.FlatFileApi;
using MvvmCross.Commands;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class InformationFormPage : FormPage
    {

        public InformationFormPage(FormsWizardViewModel parent) : base(parent)
        {
           
        }

        public override bool IsInformationFormPage
        {
            get { return true; }
        }
    }
}
