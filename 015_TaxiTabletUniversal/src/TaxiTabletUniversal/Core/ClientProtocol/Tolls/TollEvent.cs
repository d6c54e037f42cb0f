/*
 * Models one toll passage as a serializable, bindable record of the gantry, trigger, road and root
 * road involved, its prices in cents and a timestamp. Changing whether the event is enabled
 * triggers a toll recalculation through the app's job state, while changing selection only
 * notifies bound views. Display values are derived from the current culture.
 */
using MvvmCross.ViewModels;
using System;
using System.Runtime.Serialization;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    [DataContract]
    public class TollEvent : MvxNotifyPropertyChanged, ITollEvent
    {
        [DataMember]
        public bool SendToBase { get; set; } = false;

        /// <summary>
        /// Starts true, so a new event counts toward tolls unless it is disabled.
        /// </summary>
        private bool _IsEnabled = true;

        [DataMember]
        public virtual bool IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                _IsEnabled = value;
                // Recalculation runs on every assignment, even when the value is unchanged, and no
                // property-changed notice is raised here.
                AppState.Jobs.RecalculateTolls(this);
            }
        }

        [DataMember]
        public virtual ITollGantry TollGantry { get; set; } = new TollGantry();

        [DataMember]
        public virtual ITollTrigger TollTrigger { get; set; } = new TollTrigger();

        [DataMember]
        public virtual ITollRoad TollRoad { get; set; } = new TollRoad();

        [DataMember]
        public virtual ITollRoad RootTollRoad { get; set; } = new TollRoad();

        /// <summary>
        /// Being ushort, each price is limited to 0 to 65535 cents.
        /// </summary>
        [DataMember]
        public ushort ExtraPriceCents { get; set; }

        [DataMember]
        public ushort TotalPriceCents { get; set; }

        [DataMember]
        public DateTime TimeStamp { get; set; }

        private bool _IsSelected = false;

        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                _IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        public virtual string CurrencySymbol
        {
            get
            {
                return AppState.CurrentCulture.NumberFormat.CurrencySymbol;
            }
        }

        public virtual string ExtraPriceFormatted
        {
            get
            {
                return Money.CentsToCurrencyString((decimal)ExtraPriceCents, AppState.CurrentCulture, false);
            }
        }

        public string TollGantryName
        {
            get
            {
                return TollGantry.Name;
            }
        }
        public TollInfo TollEventInfo
        {
            get
            {
                // A new TollInfo is built on each read and carries only the gantry name and extra
                // price, not the total price.
                return new TollInfo()
                {
                    Name = TollGantryName,
                    PriceCents = ExtraPriceCents,
                };
            }
        }
    }
}
