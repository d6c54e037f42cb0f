/*
 * Applies a TAG manifest to a terminal in a fixed order. It checks the stored manifest id if one
 * is tracked, writes the pre-load settings, downloads and uploads the files, writes the post-load
 * settings, and stores the new id last. Every step talks to the terminal through RequestAsync with
 * TimeoutMilliseconds, and a null result counts as no answer. Helpers return an (ok, message)
 * pair; a failure stops the run only when the action says Abort, and otherwise the next action
 * runs. An exception from any step ends the run as Error with the exception's message.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Sybeno.RBA.SDK.Message;
using Sybeno.RBA.SDK.TAG;

namespace Sybeno.RBA.SDK
{
    /// <summary>
    /// Loads files and configuration into the terminal as a TAG manifest says. The manifest id
    /// installed is kept in the terminal's configuration parameter the manifest names, so a
    /// manifest already applied reports Unchanged.
    /// </summary>
    public class SybenoFileManager
    {
        public enum UpdateResult { Updated, Unchanged, Error }

        private Terminal _terminal;
        private readonly x62_FileWrite.Request.EncodingFormatEnum _encoding;
        /// <summary>
        /// One HttpClient, shared by all instances, for downloading the files to load.
        /// </summary>
        private static readonly HttpClient _http = new HttpClient();

        public int TimeoutMilliseconds { get; set; } = 30000;

        public SybenoFileManager(Terminal terminal, x62_FileWrite.Request.EncodingFormatEnum encoding)
        {
            _terminal = terminal;
            _encoding = encoding;
        }

        /// <summary>
        /// After a reconnect the terminal object is new; the manager carries on with it.
        /// </summary>
        public void SetTerminal(Terminal terminal)
        {
            _terminal = terminal;
        }

        public async Task<(UpdateResult, string)> ProcessManifestAsync(TAGManifest manifest)
        {
            try
            {
                // Tracking needs both the group and the index; if either is negative, the id check
                // and the final id write are skipped.
                bool tracked = manifest.ManifestConfigParameterGroupId >= 0 && manifest.ManifestConfigParameterIndexId >= 0;
                string group = manifest.ManifestConfigParameterGroupId.ToString();
                // The index is sent as four digits: 7 becomes "0007".
                string index = manifest.ManifestConfigParameterIndexId.ToString("D4");
                if (tracked)
                {
                    var read = new Configuration.x61_Read.Request();
                    read.Add(group, index);
                    var current = await _terminal.RequestAsync<Configuration.x61_Read.Response>(read, TimeoutMilliseconds);
                    if (current == null)
                        return (UpdateResult.Error, "No answer reading the manifest parameter");
                    // The manifest id is compared with the Param values read back; a match means
                    // this manifest is already installed, and nothing is sent.
                    if (current.Configs.Any(c => c.Param == manifest.ManifestParameterId.ToString()))
                        return (UpdateResult.Unchanged, "");
                }

                foreach (var action in manifest.PreLoadConfiguration ?? new())
                {
                    var (ok, message) = await WriteConfigAsync(action.GroupNumber, action.IndexNumber, action.ParameterValue);
                    if (!ok && action.OnActionFailure == ActionFailureProcess.Abort)
                        return (UpdateResult.Error, message);
                }

                foreach (var action in manifest.FileLoadActions ?? new())
                {
                    var (ok, message) = await UploadAsync(action, manifest.FileTransmissionBlockSize);
                    if (!ok && action.OnActionFailure == ActionFailureProcess.Abort)
                        return (UpdateResult.Error, message);
                    if (ok && action.PostLoad == PostLoadAction.AutoReboot)
                        _terminal.Queue(new x10_HardReset.Request());
                }

                foreach (var action in manifest.PostLoadConfiguration ?? new())
                {
                    var (ok, message) = await WriteConfigAsync(action.GroupNumber, action.IndexNumber, action.ParameterValue);
                    if (!ok && action.OnActionFailure == ActionFailureProcess.Abort)
                        return (UpdateResult.Error, message);
                }

                // Without tracking the result is Unchanged, even when files and settings were
                // loaded.
                if (!tracked)
                    return (UpdateResult.Unchanged, "");

                // The id is written last, so a run that stopped earlier is not marked as installed
                // and will be tried again.
                var (written, error) = await WriteConfigAsync(group, index, manifest.ManifestParameterId.ToString());
                return written ? (UpdateResult.Updated, "") : (UpdateResult.Error, error);
            }
            catch (Exception ex)
            {
                return (UpdateResult.Error, ex.Message);
            }
        }

        /// <summary>
        /// Writes one parameter with message x60; it succeeds only when the terminal reports
        /// Successful.
        /// </summary>
        private async Task<(bool, string)> WriteConfigAsync(string group, string index, string value)
        {
            var write = new Configuration.x60_Write.Request();
            write.Add(group, index, value);
            var response = await _terminal.RequestAsync<Configuration.x60_Write.Response>(write, TimeoutMilliseconds);
            if (response == null)
                return (false, $"No answer writing parameter {group}/{index}");
            return response.Status == Configuration.StatusEnum.Successful
                ? (true, "")
                : (false, $"Writing parameter {group}/{index}: {response.Status}");
        }

        private async Task<(bool, string)> UploadAsync(DeviceUploadFileAction action, int blockSize)
        {
            // A failed download throws, which bypasses OnActionFailure and ends the whole run
            // through ProcessManifestAsync's catch.
            byte[] content = await _http.GetByteArrayAsync(action.URI);
            var (sent, message) = await SendFileAsync(action.Filename, content, action.IsPackage, action.IsFastDownload, blockSize);
            if (!sent || !action.Verify)
                return (sent, message);

            // Verification asks the terminal for the file just written and, when the action gives
            // a CRC, compares it ignoring case.
            var found = await _terminal.RequestAsync<x63_FindFile.Response>(new x63_FindFile.Request { FileName = action.Filename }, TimeoutMilliseconds);
            if (found == null || found.Status != x63_FindFile.Response.StatusEnum.Found)
                return (false, $"{action.Filename} not found after loading");
            if (!string.IsNullOrEmpty(action.CRC) && !string.Equals(found.CRC, action.CRC, StringComparison.OrdinalIgnoreCase))
                return (false, $"{action.Filename} CRC {found.CRC} differs from {action.CRC}");
            return (true, "");
        }

        /// <summary>
        /// Sends the stream as the named file in blocks of 4064 bytes.
        /// </summary>
        public async Task<bool> SendHostFileAsync(string fileName, Stream stream, bool unpack)
        {
            // The whole stream is buffered, since SendFileAsync needs the total length for every
            // block.
            using var ms = new MemoryStream();
            await stream.CopyToAsync(ms);
            var (sent, _) = await SendFileAsync(fileName, ms.ToArray(), unpack, false, 4064);
            return sent;
        }

        private async Task<(bool, string)> SendFileAsync(string fileName, byte[] content, bool unpack, bool fast, int blockSize)
        {
            int offset = 0;
            // The do-while sends at least one block, so an empty file still goes out as one
            // zero-length write.
            do
            {
                // Blocks go in order, each carrying the full length and its own offset: 10000
                // bytes in blocks of 4064 go as 4064 at 0, 4064 at 4064 and 1872 at 8128.
                int length = Math.Min(blockSize, content.Length - offset);
                var block = new x62_FileWrite.Request
                {
                    EncodingFormat = _encoding,
                    Unpack = unpack,
                    FastDownload = fast,
                    FileName = fileName,
                    FileLength = content.Length,
                    Offset = offset,
                    Block = content.Skip(offset).Take(length).ToArray()
                };
                var response = await _terminal.RequestAsync<x62_FileWrite.Response>(block, TimeoutMilliseconds);
                if (response == null)
                    return (false, $"No answer writing {fileName} at {offset}");
                // Any status other than Successful stops the transfer at that offset.
                if (response.Status != x62_FileWrite.Response.StatusEnum.Successful)
                    return (false, $"Writing {fileName} at {offset}: {response.Status}");
                offset += length;
            }
            while (offset < content.Length);
            return (true, "");
        }
    }
}
