/*
 * Holds one account field the user must supply for an account payment: a key and label, the track
 * and segment position it maps to, and a Value and IsSelected that raise property-changed
 * notifications so bound views refresh when either is set.
 */
using MvvmCross.ViewModels;
using MvvmCross;

namespace TaxiTabletUniversal.Core
{
    public class AccountFieldMetaData : MvxNotifyPropertyChanged
    {
        private string _Value = "";
        private bool _IsSelected;

        public string RequiredKey { get; set; } = "";
        public string Description { get; set; } = "";
        public int TrackIndex { get; set; }
        public int SegmentIndex { get; set; }
        public string Value
        {
            get => _Value;
            set
            {
                _Value = value;
                // Notifies on every assignment, even when the new value equals the old one.
                RaisePropertyChanged(() => Value);
            }
        }
        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                _IsSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public AccountFieldMetaData()
        {
        }
    }
}
