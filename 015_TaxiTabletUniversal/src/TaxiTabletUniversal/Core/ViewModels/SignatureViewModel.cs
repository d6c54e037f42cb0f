using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;

using TaxiTabletUniversal.Core.Entities;

namespace TaxiTabletUniversal.Core.ViewModels;

/// <summary>
/// The View Model for the signature on glass capture view.
/// This is the 'old' signature capture before combined payment.
/// </summary>
public class SignatureViewModel : BasePageViewModel
{
    #region Presentation Properties

    /// <summary>
    /// Shown above the drawing area, independent of the current job.
    /// </summary>
    public string PromptText => AppState.Language.Sign_Here;

    public string CaptionText
    {
        get
        {
            // Job number 0 or below is treated as no real job, so only the plain prompt is shown.
            if (AppState.Jobs.TryGetCurrentJob(out JobData data) && data.JobNumber > 0)
            {
                // The charge caption appears only when an account number or name exists; the
                // amount is the pending payment plus the requested tip, e.g. 20.00 + 3.00 shows as
                // 23.00 in the current culture's currency.
                return (!string.IsNullOrWhiteSpace(data.AccountNumber) || !string.IsNullOrWhiteSpace(data.AccountName))
                    ? new StringBuilder()
                        .Append(AppState.Language.Charge_Account).Append(" ").Append(data.AccountName).Append(" ")
                        .Append(AppState.CityFleetSettings.HideAccountNumber ? "" : data.AccountNumber + " ")
                        .Append((data.PendingPayment + data.PendingRequestedTip).ToString("C", AppState.CurrentCulture)).ToString()
                    : AppState.Language.Sign_Here;
            }
            else
            {
                return AppState.Language.Sign_Here;
            }
        }
    }

    public string ClearSignatureText => AppState.Language.Clear_Signature;
    public string SaveSignatureText => AppState.Language.Save_Signature;

    bool _HasSignature;
    public bool HasSignature
    {
        get => _HasSignature;
        set
        {
            // Raises the change notification only on an actual change, so repeated resets to false
            // stay silent.
            if (_HasSignature != value)
            {
                _HasSignature = value;
                RaisePropertyChanged(() => HasSignature);
            }
        }
    }

    #endregion Presentation Properties

    /// <summary>
    /// Invoked in order to instruct the current UI element (view)
    /// to save the drawn signature image to the given file path.
    /// Note: UploadPath is only provided for implementations
    /// that need or support uploading images to a predefined folder.
    /// </summary>
    public event EventHandler<string> SaveSignature;

    /// <summary>
    /// Method invoked when user requests clearing current drawing.
    /// </summary>
    public event EventHandler ClearSignature;

    public SignatureViewModel() : base() { }

    public override void Prepare()
    {
        base.Prepare();
        // Each visit starts with no signature, so the save action is not offered for a stale
        // drawing.
        HasSignature = false;
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        HasSignature = false;
        base.ViewDestroy(viewFinishing);
    }

    /// <summary>
    /// Always returns true; the view handles the save, and the result does not show whether it
    /// succeeded.
    /// </summary>
    public bool SaveImage(string path)
    {
        SaveSignature?.Invoke(this, path);
        return true;
    }

    /// <summary>
    /// Called once the view has written the image; the payment runs whether or not an upload URI is
    /// set.
    /// </summary>
    public async System.Threading.Tasks.Task ContinueAfterSaveAsync(byte[] payload, string fileName, DateTime creationTime_Utc)
    {
        if (!AppState.Jobs.TryGetCurrentJob(out JobData jobData))
        {
            AppState.PageNav.GoHomeAsync();
            return;
        }

        // Upload the photograph if upload provider URL is available
        if (!string.IsNullOrWhiteSpace(jobData.JobPacket.SignOnGlassUploadURI))
        {
            // Spaces and slashes are trimmed from both ends of the URI so the joined path has
            // exactly one slash before UploadSignature.
            string uploadPath = jobData.JobPacket.SignOnGlassUploadURI.Trim(' ', '/') + "/UploadSignature/" + jobData.JobNumber.ToString() + "/BookingSignature";
            string Latitude = AppState.Location.Current.GpsLocation.Latitude.ToString();
            string Longitude = AppState.Location.Current.GpsLocation.Longitude.ToString();
            Dictionary<string, string> parameters = new() {
                                    {"app_SerialNumber", AppState.Vehicle.VehicleID.ToString() },
                                    {"app_FileName", fileName },
                                    {"app_FileFormat", "Jpg" },
                                    {"app_FileDateUTC", creationTime_Utc.ToString("yyyy.MM.ddTHH:mm:ss") },
                                    {"app_Latitude", Latitude },
                                    {"app_Longitude",  Longitude},
                                    {"app_RenderTags", "true" }
                                };
            // The upload is queued with an expiry seven days from now, and payment does not wait
            // for it.
            AppState.CityFleetSettings.FileUploadService.Upload(new UploadData(payload, uploadPath, parameters, DateTime.UtcNow.AddDays(7)));
        }

        // Flagged before the payment runs, so the pending payment sees the signature as captured.
        jobData.IsSignOnGlassCaptured = true;
        await AppState.Jobs.ExecutePendingPaymentAsync();
    }

    public ICommand SaveCommand => new AsyncRelayCommand(SaveCommandAsync);
    private Task SaveCommandAsync()
    {
        if (!AppState.Jobs.TryGetCurrentJob(out JobData jobData))
        {
            AppState.PageNav.GoHomeAsync();
            return Task.CompletedTask;
        }

        // Upload image
        if (jobData.JobNumber > 0 && !string.IsNullOrWhiteSpace(jobData.AccountNumber) && !string.IsNullOrWhiteSpace(jobData.AccountName))
        {
            // Cleared before the save request so the command cannot be triggered again for the
            // same drawing.
            HasSignature = false;
            // The file name is made from job number, account number and account name, e.g.
            // "1234-AC9-Smith.jpg".
            var path = new StringBuilder(jobData.JobNumber.ToString());
            path.Append("-").Append(jobData.AccountNumber);
            path.Append("-").Append(jobData.AccountName);
            path.Append(".jpg");
            SaveSignature?.Invoke(this, path.ToString());
            // We will have to wait for the signature to be saved
            // before continuing (even though the image capture UI is still on)
        }
        else
        {
            string message = $"Unable to capture sign-on-glass signature, missing required job information: Job #{jobData.JobNumber}, Account #{jobData.AccountNumber}, Account Name: {jobData.AccountName}";
            Logger.LogError("SignOnGlass", message);
            // Proceed with payment as this was not a mandatory signature
            jobData.IsSignOnGlassCaptured = true;
            // The payment task is started but not awaited, so the command completes at once.
            _ = AppState.Jobs.ExecutePendingPaymentAsync();
        }
        return Task.CompletedTask;
    }

    public ICommand ClearCommand => new RelayCommand(ClearCommandImplAsync);
    private async void ClearCommandImplAsync()
    {
        ClearSignature?.Invoke(this, new());
    }
}
