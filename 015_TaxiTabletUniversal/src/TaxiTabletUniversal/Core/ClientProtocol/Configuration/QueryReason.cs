/*
 * Represents one configured query reason: a flags word, a one-byte reason number and a
 * null-terminated message text, written by ToStream and read back by Parse in that same order. It
 * also exposes UI state built from the global AppState: job availability, VoIP support and whether
 * the VoIP client is free. Its QueryCommand either opens a job query page for pickup-related
 * reasons or shows a confirmation that sends the query over UDP.
 */
using System.Windows.Input;
using MvvmCross.Commands;
using Newtonsoft.Json;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class QueryReason
    {
        public string MessageText { get; private set; } = "";

        public int VoiceRequestReasonNumber { get; private set; }

        public bool JobRelated { get; private set; }

        public bool JobPickupRelated { get; private set; }

        public int LevelOfImportance { get; private set; }

        /// <summary>
        /// A reason that is not job-related is always enabled; a job-related one is enabled only
        /// while on a job.
        /// </summary>
        public bool IsEnabled => !JobRelated || AppState.Jobs.IsOnJob;

        public bool IsDisabled => !IsEnabled;

        public bool ShowOperator => AppState.Vehicle.BaseSupportsVoip;

        /// <summary>
        /// Without VoIP support the reason is always clickable; with it, a VoIP client must be
        /// obtainable and free.
        /// </summary>
        public bool CanBeClicked
        {
            get
            {
                if (!ShowOperator)
                {
                    return true;
                }

                return AppState.NativeSystem.TryGetVoipClient(out var voipClient) && voipClient.IsFree;
            }
        }

        public void ToStream(Stream stream)
        {
            // Flags layout: bit 0 is JobRelated, bits 1-4 are LevelOfImportance masked to 0-15,
            // and bit 5 is JobPickupRelated. For example, job-related with importance 3 and pickup
            // set gives 1 | 6 | 32 = 39.
            var moreFlags = new MoreFlags((uint)((JobPickupRelated ? 1 : 0) << 5 | ((LevelOfImportance & 0xF) << 1) | (JobRelated ? 1 : 0)));
            moreFlags.ToStream(stream);

            // The reason number is written as a single byte, so values above 255 wrap.
            stream.WriteByte((byte)VoiceRequestReasonNumber);

            var messageText = new NullTerminatedText(MessageText);
            messageText.ToStream(stream);
        }

        public byte[] ToBytes()
        {
            using (var memoryStream = new MemoryStream())
            {
                ToStream(memoryStream);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Reads the flags, then the reason byte, then the text, advancing byteIndex past all
        /// three, so the next entry in the buffer can be parsed right after it.
        /// </summary>
        public void Parse(byte[] bytes, ref int byteIndex)
        {
            var moreFlags = new MoreFlags();                       
            moreFlags.Parse(bytes, ref byteIndex);
            var moreFlagsValue = moreFlags.ToUInt32();
            JobRelated = (moreFlagsValue & 1) != 0;
            LevelOfImportance = ((int)moreFlagsValue >> 1) & 0xF;

            VoiceRequestReasonNumber = bytes[byteIndex++];

            // Decoded from the flags already read, so its position after the reason byte does not
            // affect the byte order.
            JobPickupRelated = ((moreFlagsValue >> 5) & 1) != 0;

            var text = new NullTerminatedText();
            text.Parse(bytes, ref byteIndex);
            MessageText = text.Text;
        }

        /// <summary>
        /// JsonIgnore keeps the commands out of Newtonsoft JSON output. Every get returns a new
        /// command that does nothing.
        /// </summary>
        [JsonIgnore]
        public ICommand EmptyClick
        {
            get
            {
                var ret = new MvxCommand(() =>
                {
                });
                return (MvxCommand)ret;
            }
        }

        [JsonIgnore]
        public ICommand QueryCommand
        {
            get
            {
                // Every get builds a new command. Nothing happens when the reason cannot be
                // clicked.
                var ret = new MvxCommand(() =>
                {
                    if (CanBeClicked)
                    {
                        // The selected active job is preferred, with the current job as the
                        // fallback; both may be absent.
                        var queryJob = AppState.Jobs.SelectedActiveJob;

                        if (queryJob == null && AppState.Jobs.TryGetCurrentJob(out var job))
                        {
                            queryJob = job;
                        }

                        // A pickup-related reason with a job navigates to the job query page and
                        // returns without the dialog. Without a job, it falls through to the
                        // confirmation below.
                        if (JobPickupRelated)
                        {
                            if (queryJob != null)
                            {
                                AppState.PageNav.NavigateAsync<NoJobLegQueryViewModel, JobQueryParameter>(new JobQueryParameter(queryJob.JobNumber, VoiceRequestReasonNumber), false);
                                return;
                            }
                        }

                        // Cancel does nothing; confirm sends the query.
                        MessageResponse[] responses =
                        [
                            new MessageResponse (AppState.Language.Cancel, BaseViewModel.Color_DefaultButton, () => { }),
                            new MessageResponse (AppState.Vehicle.BaseSupportsVoip ? AppState.Language.Call_Operator : AppState.Language.Send_Message, BaseViewModel.Color_Confirm, () =>
                            {
                                int reasonNumber = VoiceRequestReasonNumber;
                                int querySectionId = 0;
                                int stationaryWaitTime = 0;

                                // The job index and stationary time are sent only when a job is
                                // known; otherwise both go out as 0.
                                if (queryJob != null)
                                {
                                    querySectionId = queryJob.JobIndex;
                                    stationaryWaitTime = (int)AppState.Location.StationaryTime_Seconds;
                                }

                                AppState.CommsUdp.SendQuery(reasonNumber, querySectionId, stationaryWaitTime, 0, false, false);

                                // After sending over VoIP-capable bases, the VoIP dialog is hidden
                                // if a client is available.
                                if (AppState.Vehicle.BaseSupportsVoip)
                                {
                                    if (AppState.NativeSystem.TryGetVoipClient(out var voipClient))
                                    {                                      
                                        voipClient.HideVoipDialog(false, true, false, null);
                                    }
                                }
                            })
                        ];

                        // The title is the confirm button's label followed by "?", and the body is
                        // this reason's message text.
                        AppState.Messages.DisplayImmediateNotification((AppState.Vehicle.BaseSupportsVoip ? AppState.Language.Call_Operator : AppState.Language.Send_Message) + "?", MessageText, responses, -1, null);
                    }
                });

                return (MvxCommand)ret;
            }
        }
    } // End of QueryReason class
}
