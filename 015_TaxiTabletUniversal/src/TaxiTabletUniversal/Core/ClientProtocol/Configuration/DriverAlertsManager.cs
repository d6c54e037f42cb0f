/*
 * Holds the driver alerts parsed from an XML configuration payload and picks which one to run when
 * a trigger fires. Parse disposes and drops every current alert before loading the new document,
 * so no alert carries over between payloads. Only DriverAlert elements under an ArrayOfDriverAlert
 * root are read, and alerts that fail validation are dropped. StartAlerts restarts at most one
 * matching alert, while the Stop methods halt timers without removing any alert.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class DriverAlertsManager : IConfigPacket
    {
        private const string XmlDriverAlertsElement = "ArrayOfDriverAlert";
        private const string XmlDriverAlertElement = "DriverAlert";

        private readonly object _driverAlertsLock = new object();
        /// <summary>
        /// Added to and cleared under _driverAlertsLock; the selection and stop methods enumerate
        /// it without taking the lock.
        /// </summary>
        private readonly ConcurrentBag<DriverAlert> _driverAlerts = [];

        public DriverAlertsManager()
        { }

        public DriverAlertsManager(byte[] data)
        {
            Parse(data);
        }

        public void Parse(byte[] buffer)
        {
            RemoveAllAlerts();

            using (MemoryStream stream = new MemoryStream(buffer))
            {
                DeserializeOne(stream);
            }
        }

        /// <summary>
        /// Filters by trigger name ignoring case, then by MeetsConditions, then by fleet. An alert
        /// without conditions must belong to the vehicle's primary fleet; one with conditions must
        /// belong to the booking's fleet. Ordering by !HasConditions puts conditional alerts first,
        /// since false sorts before true, so a job-specific alert wins over a general one for the
        /// same trigger. A null jobConditions lets every alert pass MeetsConditions.
        /// </summary>
        public void StartAlerts(string trigger, int? bookingFleetSequenceNumber = -1, Conditions? jobConditions = null)
        {
            if (!AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDriverAlertsEnabled)
                return;

            DriverAlert? jobSpecificDriverAlert = _driverAlerts.Where(x => x.Trigger.Equals(trigger, StringComparison.CurrentCultureIgnoreCase))
                .Where(x => x.MeetsConditions(jobConditions))
                .Where(x =>
                    !x.HasConditions && x.FleetID == AppState.Vehicle.PrimaryFleetSequenceNumber ||
                    x.HasConditions && x.FleetID == bookingFleetSequenceNumber)
                .OrderBy(x => !x.HasConditions)
                .FirstOrDefault();
            
            // can only process one alert at a time - This prevents multiple alerts from happening simultaneously
            if (jobSpecificDriverAlert != null)
            {
                jobSpecificDriverAlert.Restart();
                return;
            }
        }

        public void StopAlerts(string trigger)
        {
            foreach (DriverAlert alert in _driverAlerts.Where(x => x.Trigger.Equals(trigger, StringComparison.CurrentCultureIgnoreCase)))
            {
                alert.Stop();
            }
        }

        public void StopAllAlerts()
        {
            foreach (DriverAlert alert in _driverAlerts)
            {
                alert.Stop();
            }
        }

        public void RemoveAllAlerts()
        {
            // Each alert is disposed before the bag is cleared, so its timer is stopped and
            // released.
            lock (_driverAlertsLock)
            {
                foreach (DriverAlert alert in _driverAlerts)
                {
                    alert.Dispose();
                }

                _driverAlerts.Clear();
            }
        }
        
        private void SerializeOne(Stream stream)
        {
        }

        private void DeserializeOne(Stream stream)
        {
            string xmlData = string.Empty;
            // Any exception from reading or parsing is logged with the raw XML and not rethrown.
            // Because Parse has already cleared the alerts, a document that fails to parse leaves
            // none loaded.
            try
            {
                using (StreamReader sr = new StreamReader(stream))
                {
                    xmlData = sr.ReadToEnd();

                    XDocument doc = XDocument.Parse(xmlData);
                    LoadFromDocument(doc);

                    Logger.LogTrace("DriverAlerts",
                        $"Loaded DriverAlerts XML with PrimaryFleetSeq: {AppState.Vehicle.PrimaryFleetSequenceNumber}",
                        new() { ["Data"] = xmlData });
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(nameof(DriverAlertsManager), "Error on parsing DriverAlerts XML", ex, new Dictionary<string, object>() { ["Data"] = xmlData });
            }
        }

        private void LoadFromDocument(XDocument doc)
        {
            // Any other root name, or a root with no child elements, loads nothing.
            if (doc.Root?.NodeType == XmlNodeType.Element && doc.Root.Name.LocalName == XmlDriverAlertsElement && doc.Root.HasElements)
            {
                foreach (var element in doc.Root.Elements())
                {
                    if (element.NodeType == XmlNodeType.Element && element.Name.LocalName == XmlDriverAlertElement)
                    {
                        ParseXmlDriverAlertElement(element);
                    }
                }
            }
        }

        private void ParseXmlDriverAlertElement(XElement driverAlertElement)
        {
            // Only alerts that pass LoadFrom's validation are kept.
            DriverAlert alert = new DriverAlert();
            if (alert.LoadFrom(driverAlertElement))
            {
                lock (_driverAlertsLock)
                {
                    _driverAlerts.Add(alert);
                }
            }
        }
    }
}
