/*
 * Binds one connectivity indicator icon: its SVG source, image ID and current IconState. The
 * visibility, the hex colour string and the accessibility description are all derived from that
 * state. Setting IconState raises change notification for every property, so the derived values
 * refresh together.
 */
namespace TaxiTabletUniversal.Core.ViewModels
{
    using MvvmCross.ViewModels;

    public class ConnectivityIcon : MvxNotifyPropertyChanged
    {
        private IconState _IconState;

        public ConnectivityIcon(string srcSvg, int imageId)
        {
            this.SrcSvg = srcSvg;
            this.ImageId = imageId;
        }

        public int ImageId { get; set; }

        public string SrcSvg { get; set; }

        public bool IsVisible
        {
            get
            {
                return IconState != IconState.invisible;
            }
        }
        
        public string ColorMapping
        {
            get
            {
                return GetColorMappingFromCurrentValue();
            }
        }

        public IconState IconState
        {
            get => _IconState;
            set
            {
                _IconState = value;
                // All properties are raised because IsVisible, ColorMapping and ContentDescription
                // are all computed from this state.
                this.RaiseAllPropertiesChanged();
            }
        }

        public string ContentDescription
        {
            get
            {
                var description = SrcSvg;
                // Uses the text after the last dot only when the dot is not the first character
                // and at least two characters follow it. For example, "icons.wifi" yields "wifi :
                // configured_connected", while "a.b" is kept whole.
                var lastIndex = SrcSvg.LastIndexOf(".");
                if (lastIndex > 0  && SrcSvg.Length > lastIndex + 2)
                {
                    description = SrcSvg.Substring(lastIndex + 1);
                }

                return $"{description} : {_IconState}";
            }
        }

        private string GetColorMappingFromCurrentValue()
        {
            System.Drawing.Color col;
            switch (IconState)
            {
                case IconState.invisible:
                    col = BaseViewModel.Color_Transparent;
                    break;
                case IconState.unconfigured:
                    col = BaseViewModel.Color_LightGrey;
                    break;
                case IconState.configured_connected:
                    col = BaseViewModel.Color_Confirm;
                    break;
                case IconState.configured_disconnected:
                    col = BaseViewModel.Color_AlertCritical;
                    break;

                case IconState.offline:
                    col = BaseViewModel.Color_AlertMinor;
                    break;

                // Any state not listed above maps to transparent, the same as invisible.
                default:
                    col = BaseViewModel.Color_Transparent;
                    break;
            }

            return MvxColToRGBString(col);
        }

        private string MvxColToRGBString(System.Drawing.Color col)
        {
            // Produces six hex digits RRGGBB and drops alpha; for example, R=255, G=0, B=16 gives
            // "FF0010".
            return col.R.ToString("X2") + col.G.ToString("X2") + col.B.ToString("X2");
        }
    }
}
