/*
 * Holds a bindable description of one dispatch system, with its server address and port, web API
 * base URL, and system and city IDs, and tracks whether it is selected in a list. Setting
 * IsSelected notifies both that property and BackgroundColor, because the colour is derived from
 * the selection.
 */
using System;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core.ViewModels;
using System.Drawing;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class DispatchSystemInfo : MvxNotifyPropertyChanged
    {
        public UInt16 dispatchServerPort { get; set; }
        public string name { get; set; } = "";
        public string dispatchServerUri { get; set; } = "";
        public String webAPIBaseUrl { get; set; } = "";
        public String systemID { get; set; } = "";
        public int cityID { get; set; }

        /// <summary>
        /// Validity depends only on name, so the URI, port and IDs may still be empty or zero.
        /// </summary>
        public bool IsValid { get { return !string.IsNullOrEmpty(name); } }

        #region IsSelected

        private bool _IsSelected;
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                // The notifications are raised on every set, even when the value does not change.
                _IsSelected = value;
                RaisePropertyChanged(() => IsSelected);
                // BackgroundColor has no setter, so without this notification bound views would
                // keep the old colour.
                RaisePropertyChanged(() => BackgroundColor);
            }
        }

        #endregion  //  IsSelected

        public Color BackgroundColor
        {
            get
            {
                if (IsSelected)
                {
                    return BaseViewModel.Color_MidGreyBlue;
                }
                else
                {
                    return BaseViewModel.Color_StandardBackground;
                }
            }
        }  //  Property BackgroundColor: Color


    }
}
