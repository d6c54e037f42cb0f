using MvvmCross.ViewModels;

namespace TaxiTabletUniversal.Core.Entities
{
    /// <summary>
    /// An extra the Vellazo meter can add to the fare, as configured ("name-price-id"). IsSelected
    /// is the driver's pick in the extras dialog; IsConfirmed is what has been applied.
    /// </summary>
    public class VellazoExtra : MvxNotifyPropertyChanged
    {
        private bool _IsSelected;

        public string ExtraName { get; set; } = "";
        public string Price { get; set; } = "";
        public int ExtraId { get; set; }
        public bool IsConfirmed { get; set; }

        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                _IsSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }
    }
}
