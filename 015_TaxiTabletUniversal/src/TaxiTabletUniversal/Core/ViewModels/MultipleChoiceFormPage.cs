/*
 * A yes/no wizard form page with settable answer labels, a ContinueOnYes flag that defaults to
 * true, and the chosen Answer.
 */
using TaxiTabletUniversal.Core.ExternalApi.FlatFileApi;
using MvvmCross.Commands;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class MultipleChoiceFormPage : FormPage
    {
        /// <summary>
        /// Unknown is the first member, so it is Answer's value until one is set.
        /// </summary>
        public enum AnswerType
        {
            Unknown,
            No,
            Yes
        }

        public string AnswerYesText { get; set; } = AppState.Language.Yes;

        public string AnswerNoText { get; set; } = AppState.Language.No;

        public bool ContinueOnYes { get; set; } = true;

        public MultipleChoiceFormPage(FormsWizardViewModel parent) : base(parent)
        {
            
        }
            
        public override bool IsMultipleChoiceFormPage
        {
            get { return true; }
        }

        public AnswerType Answer { get; set; }

    }
}
