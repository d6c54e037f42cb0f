/*
 * Adds a file upload to the pending list in storage, then tries every pending upload through the
 * resolved web client, one run at a time under a lock. Uploads that succeed or have expired are
 * dropped. The rest are written back to storage for the next run.
 */
using System.Collections.Concurrent;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core;

/// <summary>
/// Uploads files through the platform's web client. Uploads that fail are kept in local storage and
/// tried again with the next upload, until they expire.
/// </summary>
public class FileUploadService
{
    private const string EventName = nameof(FileUploadService);
    private readonly SemaphoreSlim _Lock = new SemaphoreSlim(1, 1);

    public void Upload(UploadData uploadData)
    {
        // Runs fire-and-forget: the caller does not wait, and the semaphore makes overlapping runs
        // take turns.
        _ = TryUploadPendingAsync(uploadData);
    }

    private async Task TryUploadPendingAsync(UploadData uploadData)
    {
        await _Lock.WaitAsync();
        try
        {
            var pending = AppState.Storage.UploadServiceMessages;
            pending.Add(uploadData);
            // The new item is stored before any attempt, so it stays queued even when no web
            // client can be resolved.
            AppState.Storage.UploadServiceMessages = pending;
            if (!AppState.TryResolveIoCProvider<IWebClient>(out var webClient))
            {
                return;
            }

            var remaining = new ConcurrentBag<UploadData>();
            foreach (var upload in pending)
            {
                if (upload.Expiry_Utc < DateTime.UtcNow)
                {
                    Logger.LogWarning(EventName, $"Upload to {upload.Uri} expired");
                    continue;
                }

                bool uploaded;
                try
                {
                    uploaded = await webClient.UploadFile(upload.Payload, upload.Uri, upload.FileMetaData);
                }
                catch (Exception ex)
                {
                    Logger.LogException(EventName, $"Upload to {upload.Uri} failed", ex);
                    uploaded = false;
                }

                // An upload is kept for a later run both when UploadFile returns false and when it
                // throws.
                if (!uploaded)
                {
                    remaining.Add(upload);
                }
            }
            AppState.Storage.UploadServiceMessages = remaining;
        }
        finally
        {
            _Lock.Release();
        }
    }
}
