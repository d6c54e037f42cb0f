/*
 * Describes one configured driver alert read from an XML element, and repeats it on a timer while
 * it runs. LoadFrom fills the settings and the job-condition filter and reports whether the alert
 * is usable. The manager then calls MeetsConditions to choose an alert, and Restart or Stop to
 * drive its timer. Each timer tick shows the message as an immediate notification and/or speaks
 * it, and acknowledging the notification can send an event back to the base. Dispose stops and
 * releases the timer once.
 */
using System;
using System.Xml.Linq;
using TaxiTabletUniversal.Shared;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using System.Xml;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class DriverAlert : IDisposable
    {
        public bool DisplayToDriver { get; private set; }
        public bool TextToSpeech { get; private set; }
        public bool SendAckToBase { get; private set; }
        public int FleetID { get; private set; }
        public ConditionsMatchType ConditionsMatch { get; private set; }

        public string Folder { get; private set; } = "";
        public string Message { get; private set; } = "";
        public string Sound { get; private set; } = "";
        public string Trigger { get; private set; } = "";

        public uint ID { get; private set; }

        /// <summary>
        /// Replaced by LoadFrom; an empty set means the alert applies to any job.
        /// </summary>
        public Conditions JobConditions { get; private set; } = new Conditions();

        public bool IsDisposed { get; private set; }
        public bool HasConditions => JobConditions.HasAnyConditions;

        private const string XmlDisplayToDriverElement = "DisplaytoDriver";
        private const string XmlTextToSpeechElement = "TextToSpeech";
        private const string XmlSoundElement = "Sound";
        private const string XmlSendAckToBaseElement = "SendAckToBase";
        private const string XmlFleetIDElement = "FleetID";
        private const string XmlFolderElement = "Folder";
        private const string XmlMessageElement = "Message";
        private const string XmlDelayElement = "DelayTicks";
        private const string XmlTriggerElement = "Trigger";
        private const string XmlIDElement = "ID";
        private const string XmlRepeatElement = "Repeat";
        private const string XmlJobConditionsElement = "JobConditions";
        private const string XmlExtendedJobConditionIdsElement = "ExtendedJobConditionIds";
        private const string XmlConditionsMatchElement = "ConditionsMatch";

        private readonly PCLTimer _AlertTimer;
        /// <summary>
        /// Lower bound applied to the period read from DelayTicks.
        /// </summary>
        private readonly TimeSpan _MinimumTimerPeriod = TimeSpan.FromSeconds(5);

        public DriverAlert()
        {
            // The timer drives Alert through the tick callback; LoadFrom later overrides its
            // period and repeat limit.
            _AlertTimer = new PCLTimer(AlertTimerTickCallback, null, 1000, 1);
        }

        /// <summary>
        /// Reads child elements by local name. Unknown names are ignored, and a value that fails to
        /// parse leaves its property unchanged. The two job-condition fields are collected and
        /// turned into Conditions only after the loop. Returns false when a required field is
        /// missing, but every property read so far stays set.
        /// </summary>
        public bool LoadFrom(XElement driverAlertElement)
        {
            ulong jobConditions = 0;
            string extendedJobConditions = "";

            foreach (var element in driverAlertElement.Elements())
            {
                if (element.NodeType == XmlNodeType.Element)
                {
                    switch (element.Name.LocalName)
                    {
                        case XmlDisplayToDriverElement:
                            if (bool.TryParse(element.Value, out bool displayToDriver))
                                DisplayToDriver = displayToDriver;
                            break;

                        case XmlTextToSpeechElement:
                            if (bool.TryParse(element.Value, out bool textToSpeech))
                                TextToSpeech = textToSpeech;
                            break;

                        case XmlSendAckToBaseElement:
                            if (bool.TryParse(element.Value, out bool sendAckToBase))
                                SendAckToBase = sendAckToBase;
                            break;

                        case XmlFleetIDElement:
                            if (int.TryParse(element.Value, out int fleetId))
                                FleetID = fleetId;
                            break;

                        case XmlFolderElement:
                            Folder = element.Value;
                            break;

                        case XmlMessageElement:
                            Message = element.Value;
                            break;

                        case XmlSoundElement:
                            Sound = element.Value;
                            break;

                        case XmlDelayElement:
                            // A value that does not parse leaves delayAsTicks at 0. TimeSpan ticks
                            // are 100 ns, so 10000000 is one second, which is raised to the
                            // 5-second minimum of 50000000.
                            long.TryParse(element.Value, out long delayAsTicks);
                            delayAsTicks = Math.Max(delayAsTicks, _MinimumTimerPeriod.Ticks);
                            _AlertTimer.Period = TimeSpan.FromTicks(delayAsTicks);
                            break;

                        case XmlTriggerElement:
                            Trigger = element.Value;
                            break;

                        case XmlIDElement:
                            if (uint.TryParse(element.Value, out uint id))
                                ID = id;
                            break;

                        case XmlRepeatElement:
                            // A value that does not parse gives 0, which the next step turns into
                            // int.MaxValue.
                            int.TryParse(element.Value, out int repeat);
                            if (repeat <= 0)
                                repeat = int.MaxValue; // Setting zero or negative to basically infinite number of repeats.                            

                            _AlertTimer.MaxTicks = repeat;
                            break;

                        case XmlJobConditionsElement:
                            ulong.TryParse(element.Value, out jobConditions);
                            break;

                        case XmlExtendedJobConditionIdsElement:
                            extendedJobConditions = element.Value;
                            break;

                        case XmlConditionsMatchElement:
                            // A value that does not parse, or is not a defined member of the enum,
                            // falls back to 0.
                            ConditionsMatch = (ConditionsMatchType)(int.TryParse(element.Value, out int matchType) && Enum.IsDefined(typeof(ConditionsMatchType), matchType) ? matchType : 0);
                            break;
                    }
                }
            }

            JobConditions = new Conditions(jobConditions, extendedJobConditions);

            // A displayed alert needs a folder, a displayed or spoken alert needs message text,
            // and every alert needs a trigger.
            if (DisplayToDriver && string.IsNullOrEmpty(Folder))
                return false;

            if ((DisplayToDriver || TextToSpeech) && string.IsNullOrEmpty(Message))
                return false;

            if (string.IsNullOrEmpty(Trigger))
                return false;

            return true;
        }

        /// <summary>
        /// Returns true without checking when matching is set to None, when the alert has no
        /// conditions, or when the caller passes no job conditions. Any delegates to
        /// Conditions.MeetsAnyConditions, and All to Conditions.MeetsConditions. Any other match
        /// value, or an exception thrown by those checks, yields false.
        /// </summary>
        public bool MeetsConditions(Conditions jobConditions = null)
        {
            try
            {
                if (ConditionsMatch == ConditionsMatchType.None || !JobConditions.HasAnyConditions || (jobConditions == null))
                    return true;

                if (ConditionsMatch == ConditionsMatchType.Any)
                    return Conditions.MeetsAnyConditions(jobConditions, JobConditions);

                if (ConditionsMatch == ConditionsMatchType.All)
                    return Conditions.MeetsConditions(jobConditions, JobConditions);
            }
            catch { }            

            return false;
        }

        public void Restart()
        {
            // StartAlerts calls this on the single alert it selects.
            _AlertTimer.Restart(true);
        }

        public void Stop()
        {
            _AlertTimer.Stop();
        }

        /// <summary>
        /// Calls after the first do nothing. Exceptions from stopping or disposing the timer are
        /// swallowed, and the alert is marked disposed either way.
        /// </summary>
        public void Dispose()
        {
            if (!IsDisposed)
            {
                try
                {
                    _AlertTimer.Stop();
                    _AlertTimer.Dispose();
                }
                catch { }
                IsDisposed = true;
            }
        }

        /// <summary>
        /// Passed to the notification as its acknowledge callback. The uint ID is cast to int, so
        /// values above int.MaxValue wrap to negative numbers.
        /// </summary>
        private void AlertAcknowledgeAction()
        {
            if (SendAckToBase)
                AppState.CommsUdp.SendEventNotificationWithObjectID(EventNotification.EventType.DriverAlert, EventNotification.ActionType.Acknowledgement, (int)ID);
        }

        /// <summary>
        /// ticksRemaining is not read; each tick raises the alert once.
        /// </summary>
        private void AlertTimerTickCallback(int ticksRemaining)
        {
            Alert();
        }

        private void Alert()
        {
            if (DisplayToDriver)
            {
                var displayMessage = $"{DateTime.Now:dd-MMM HH:mm:ss}\n{Message}";

                AppState.Messages.DisplayImmediateNotification("", displayMessage, Array.Empty<MessagePacket.MessageResponse>(), -1, null, PriorityMessageType.None, false, Folder, AlertAcknowledgeAction, false);
            }
            // Speech also depends on the vehicle's passenger-announcement setting, which is
            // checked on every tick rather than at load time.
            if (TextToSpeech && AppState.ConfigModules.VehicleSettings.AudioSettings.ArePassengerAnnouncementsEnabled)
            {
                AppState.Devices.SpeakText(Message);
            }
        }
    }
}
