/*
 * Collects a start-of-shift or end-of-shift odometer reading in the forms wizard, checks it for
 * plausibility, stores it on the vehicle and queues an upload. Save parses Value and compares it
 * with earlier readings and, at end of shift, with the GPS distance travelled. A doubtful reading
 * sets Retry and returns a message, while the Override argument skips all checks. Once accepted,
 * the reading is put into the upload URI and added to the parent wizard under the key odometer.
 */
using TaxiTabletUniversal.Core.ExternalApi.FlatFileApi;
using System;
using MvvmCross.Commands;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class OdometerFormPage : NumericFormPage
    {
        private OdometerAction _odometerTime;

        /// <summary>
        /// Truncated to nine characters, so "1234567890" is kept as "123456789". Nine digits always
        /// fit in an int, so parsing in Save fails only for text that is not a number.
        /// </summary>
        public override string Value
        {
            get
            {
                return _OdometerValue;
            }
            set
            {
                _OdometerValue = value;
                if((_OdometerValue.Length > 9))
                {
                    _OdometerValue = _OdometerValue.Substring(0, 9);
                }
            }
        }

        private string _OdometerValue = "";

        /// <summary>
        /// The action chosen here decides which vehicle reading Save writes, and it is also sent as
        /// a number in the upload URI.
        /// </summary>
        public OdometerFormPage(FormsWizardViewModel parent, OdometerAction odometerTime = OdometerAction.StartOfShift) : base(parent)
        {
            UploadMethod = "VehicleMaintenanceReportOdometer";
            _odometerTime = odometerTime;
        }

        public override SaveResult Save(bool Override = false)
        {
            // Cleared on every call and set only by the checks that reject a reading.
            Retry = false;
            SaveResult nResult;
            int nEnteredOdometerValue;
            
            if(!int.TryParse(Value, out nEnteredOdometerValue))
            {
                nResult = new SaveResult(false, AppState.Language.Invalid_odometer_reading);
            }
            else if(!Override)
            {
                if(_odometerTime == OdometerAction.StartOfShift)
                {
                    // With no stored reading, or with a delta of zero or less, the start reading
                    // is accepted as entered.
                    if(!AppState.Vehicle.OdometerReadingPresent || AppState.ConfigModules.VehicleSettings.MaintenanceSettings.ShiftEndToStartOdometerDelta <= 0)
                    {
                        AppState.Vehicle.OdometerReadingBeginningOfShift = nEnteredOdometerValue;
                        nResult = new SaveResult(false, "");
                    }
                    else if(nEnteredOdometerValue >= AppState.Vehicle.OdometerReadingPreviousShift && nEnteredOdometerValue - AppState.Vehicle.OdometerReadingPreviousShift < AppState.ConfigModules.VehicleSettings.MaintenanceSettings.ShiftEndToStartOdometerDelta)
                    {
                        AppState.Vehicle.OdometerReadingBeginningOfShift = nEnteredOdometerValue;
                        nResult = new SaveResult(false, "");
                    }
                    else
                    {
                        nResult = new SaveResult(false, string.Format(AppState.Language.Possible_invalid_odometer_reading, AppState.Vehicle.OdometerReadingPreviousShift, nEnteredOdometerValue));
                        Retry = true;
                    }
                }
                else if(_odometerTime == OdometerAction.EndOfShift)
                {
                    // The baseline is the start-of-shift reading, else the previous shift's
                    // reading, else -1 when neither is above -1.
                    double nCheckAgainstLastKnownOdometerValue = -1;
                    if(AppState.Vehicle.OdometerReadingBeginningOfShift > -1)
                    {
                        nCheckAgainstLastKnownOdometerValue = AppState.Vehicle.OdometerReadingBeginningOfShift;
                    }
                    else if(AppState.Vehicle.OdometerReadingPreviousShift > -1)
                    {
                        nCheckAgainstLastKnownOdometerValue = AppState.Vehicle.OdometerReadingPreviousShift;
                    }
                    
                    // No baseline, or a delta of zero or less, accepts the end reading unchecked.
                    if(AppState.ConfigModules.VehicleSettings.MaintenanceSettings.ShiftStartToEndOdometerDelta <= 0 || nCheckAgainstLastKnownOdometerValue <= -1)
                    {
                        AppState.Vehicle.OdometerReadingEndOfShift = nEnteredOdometerValue;
                        nResult = new SaveResult(false, "");
                    }
                    else if(nEnteredOdometerValue >= nCheckAgainstLastKnownOdometerValue && nEnteredOdometerValue - nCheckAgainstLastKnownOdometerValue < AppState.ConfigModules.VehicleSettings.MaintenanceSettings.ShiftStartToEndOdometerDelta)
                    {
                        AppState.Vehicle.OdometerReadingEndOfShift = nEnteredOdometerValue;
                        nResult = new SaveResult(false, "");
                    }
                    else
                    {
                        nResult = new SaveResult(false, string.Format(AppState.Language.Possible_invalid_odometer_reading, nCheckAgainstLastKnownOdometerValue, nEnteredOdometerValue));
                        Retry = true;
                    }

                    // Check against actual meter distance
                    if( nEnteredOdometerValue > 0 
                        && nCheckAgainstLastKnownOdometerValue != -1
                        && AppState.ConfigModules.VehicleSettings.MaintenanceSettings.ShiftDistanceDiscrepancyWarningPercentage > 0
                        && AppState.Location.ShiftStartGpsOdometer > 0)
                    {
                        double checkAgainstLastKnownOdometerValueMeters = AppState.Location.OdometerToMeters(nCheckAgainstLastKnownOdometerValue);

                        double enteredOdometerValueDiffMeters = Math.Abs(AppState.Location.OdometerToMeters(nEnteredOdometerValue) - checkAgainstLastKnownOdometerValueMeters);
                        
                        double systemOdometerActualDiffMeters = Math.Abs(AppState.Location.OdometerMeters - AppState.Location.ShiftStartGpsOdometer);
                        
                        // Compares the distance the readings imply with the GPS distance, both in
                        // meters. GPS 100000 m at 10% gives a limit of 10000 m, so an implied
                        // 85000 m (15000 m off) is rejected, provided the gap is also over 2
                        // odometer units.
                        double enteredOdometerDiffMetersVariation = Math.Abs(systemOdometerActualDiffMeters - enteredOdometerValueDiffMeters);
                        double compareValue = systemOdometerActualDiffMeters * AppState.ConfigModules.VehicleSettings.MaintenanceSettings.ShiftDistanceDiscrepancyWarningPercentage / 100.0;

                        if(AppState.Location.MetersToOdometerUnits(enteredOdometerDiffMetersVariation) > 2 && enteredOdometerDiffMetersVariation > compareValue)
                        {
                            nResult = new SaveResult(false, string.Format(AppState.Language.Possible_invalid_odometer_reading, nCheckAgainstLastKnownOdometerValue, nEnteredOdometerValue));
                            Retry = true;
                            Logger.LogError("Odometer", $"Failing check because discrepancy({enteredOdometerDiffMetersVariation}) > comparevalue({compareValue}) checkAgainstLastKnownOdometerValue: {nCheckAgainstLastKnownOdometerValue} enteredOdometer: {nEnteredOdometerValue}");
                        }
                    }
                }
                else
                {
                    // Any other action is accepted without storing a reading.
                    nResult = new SaveResult(false, "");
                }
            }
            else
            {
                // Override skips every check and stores the reading as entered.
                if(_odometerTime == OdometerAction.StartOfShift)
                {
                    AppState.Vehicle.OdometerReadingBeginningOfShift = nEnteredOdometerValue;
                }
                else if(_odometerTime == OdometerAction.EndOfShift)
                {
                    AppState.Vehicle.OdometerReadingEndOfShift = nEnteredOdometerValue;
                }

                nResult = new SaveResult(false, "");
                Retry = false;
            }

            // Results for which HasError is true return here, before any upload is queued.
            if(nResult.HasError)
            {
                return nResult;
            }

            string baseURI = AppState.CityFleetSettings.UploadBaseURI;

            // The upload carries an empty body; the reading travels only in the URI path.
            byte[] mediaStreambytes = Array.Empty<byte>();

            //Upload Url
            if (!string.IsNullOrWhiteSpace(Value) && !string.IsNullOrWhiteSpace(baseURI))
            {
                string uploadURI = baseURI + string.Format("/UploadVehicleMaintenanceReportOdometer/{0}/{1}/{2}/{3}", AppState.Vehicle.VehicleID, UploadMethod, (int)_odometerTime, nEnteredOdometerValue);
                var headers = new System.Collections.Generic.Dictionary<string, string>();

                // Queued under the key odometer with empty headers and a UTC time one day ahead;
                // only here is the result built with true.
                Parent.AddUpload("odometer", new UploadData(mediaStreambytes, uploadURI, headers, DateTime.UtcNow.AddDays(1)));
                nResult = new SaveResult(true, "");

            }

            return nResult;

        }

        /// <summary>
        /// Values are cast to int for the upload URI, StartOfShift as 0 and EndOfShift as 1, so
        /// reordering the members changes what is sent.
        /// </summary>
        public enum OdometerAction
        {
            StartOfShift,
            EndOfShift
        }

    }
}
