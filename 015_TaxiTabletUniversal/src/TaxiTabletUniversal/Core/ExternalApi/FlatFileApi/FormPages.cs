/*
 * Defines the pages shown by the forms wizard view model: an abstract base that holds a question,
 * the entered value and display flags, plus text, numeric and defect report pages. The wizard
 * reads and writes Value through its ValueText property. It runs PreRenderAction just before a
 * page becomes current and calls Save when the driver moves forward. The defect report turns the
 * typed text into UTF-8 bytes with location metadata and hands them to the wizard's AddUpload,
 * which holds them until the wizard flushes its uploads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.ViewModels;
using LocationData = TaxiTabletUniversal.Core.State.LocationData;

namespace TaxiTabletUniversal.Core.ExternalApi.FlatFileApi
{
    /// <summary>
    /// The four Is...FormPage flags all default to false. A subclass turns on the one that matches
    /// its kind, so the wizard can choose which input to show.
    /// </summary>
    public abstract class FormPage
    {
        protected FormsWizardViewModel Parent { get; }
        public string Title { get; set; } = "";
        public string QuestionText { get; set; } = "";
        public virtual string Value { get; set; } = "";
        /// <summary>
        /// The wizard's Validate calls Save only when this is non-blank; otherwise it reports an
        /// error without saving.
        /// </summary>
        public string UploadMethod { get; set; } = "";
        public string LastError { get; protected set; } = "";

        public FormPage(FormsWizardViewModel parent)
        {
            Parent = parent;
        }

        public virtual bool IsTextFormPage { get { return false; } }
        public virtual bool IsNumericFormPage { get { return false; } }
        public virtual bool IsMultipleChoiceFormPage { get { return false; } }
        public virtual bool IsInformationFormPage { get { return false; } }
        public bool IsQueryKeypadVisible { get; set; }
        public bool IsNumericKeypadVisible { get; set; }
        public bool IsFreeFormatTextVisible { get; set; }
        public bool HasError { get; protected set; }
        /// <summary>
        /// Only subclasses can set this. When a failed Save leaves it true, the wizard offers a
        /// dialog whose Continue button saves again with Override set to true and then moves on.
        /// </summary>
        public bool Retry { get; protected set; }
        /// <summary>
        /// Set by the wizard when it moves onto a page; PreviousCommand stops only on pages with
        /// this flag.
        /// </summary>
        public bool HasBeenShown { get; set; }
        public virtual SaveResult Save(bool Override = false)
        {
            return new SaveResult(true, "");
        }
        /// <summary>
        /// Run by the wizard just before the page becomes current, for example to fill Value with a
        /// freshly built report.
        /// </summary>
        public Action PreRenderAction { get; set; }
    }

    public class TextFormPage : FormPage
    {
        public TextFormPage(FormsWizardViewModel parent) : base(parent) { }

        public override bool IsTextFormPage { get { return true; } }
    }

    public class DefectReport : TextFormPage
    {




        public DefectReport(FormsWizardViewModel parent) : base(parent)
        {
            UploadMethod = "VehicleMaintenanceReport";
        }

        /// <summary>
        /// Succeeds only when both the typed text and the upload base URI are non-blank. It only
        /// queues the upload; sending happens later. DefectReport never sets Retry, so a failure
        /// shows no dialog and leaves the driver on this page.
        /// </summary>
        public override SaveResult Save(bool Override = false)
        {
            SaveResult retValue;
            var now = DateTime.UtcNow;
            long nowTicks = now.Ticks;
            string baseURI = AppState.MidaFenSettings.UploadBaseURI;
            if (!string.IsNullOrWhiteSpace(Value) && !string.IsNullOrWhiteSpace(baseURI))
            {
                VehicleMaintenanceReportType reportType = VehicleMaintenanceReportType.InShiftDefectReport;
                if (FormsWizardViewModel.FormUsage == FormUsageType.PreShift)
                {
                    reportType = VehicleMaintenanceReportType.LogonDefectReport;

                }
                // The trailing {0} interpolates the constant 0, so the last segment is always 0,
                // giving
                // "<base>/UploadVehicleMaintenanceReport/<ticks>/VehicleMaintenanceReport/<vehicle
                // id>/<type number>/0".
                string fileName = $"{baseURI}/UploadVehicleMaintenanceReport/{nowTicks}/{UploadMethod}/{AppState.Vehicle.VehicleID}/{(int)reportType}/{0}";



                // Pass more location information in the request
                LocationData locationData = AppState.Location.Current;
                var latitude = locationData.GpsLocation.Latitude.ToString();
                var longitude = locationData.GpsLocation.Longitude.ToString();

                var argsMeta = new Dictionary<string, string>
                {
                    { "app_FileName", AppState.Vehicle.VehicleID.ToString() },
                    { "app_FileFormat", "Free Text" },
                    { "app_FileDateUTC", now.ToString() },
                    { "app_Latitude", latitude },
                    { "app_Longitude", longitude },
                    { "app_RenderTags", "true" },
                };

                const int numBytes = 1;
                var byteArrayList = new List<byte[]>(numBytes)
                        { 
                            Encoding.UTF8.GetBytes(Value ?? "")
                        };



                // Stored under the fixed key "defect", so a second save before a flush replaces
                // the earlier report instead of adding another.
                Parent.AddUpload("defect", new UploadData(byteArrayList[0], fileName, argsMeta, DateTime.UtcNow.AddDays(1)));


                retValue = new SaveResult(true, "");
            }
            else
            {
                // Both problems can be reported together: blank text with no URI gives "Value
                // missing. Upload URI missing.".
                string message = string.IsNullOrWhiteSpace(Value) ? "Value missing. " : "";

                if (string.IsNullOrWhiteSpace(baseURI))
                {
                    message = message + "Upload URI missing.";
                }

                retValue = new SaveResult(false, message);
            }
            return retValue;
        }
    }

    public class NumericFormPage : FormPage
    {
        public override bool IsNumericFormPage { get { return true; } }

        public NumericFormPage(FormsWizardViewModel parent) : base(parent) { }
    }

}
