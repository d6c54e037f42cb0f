using Sybeno.RBA.SDK.Message;
using Sybeno.RBA.SDK.Workflow;

namespace Sybeno.RBA.SDK
{
    /// <summary>
    /// Base of the classes that drive a terminal through screens: holds the terminal, the screen
    /// on show and the display brightness.
    /// </summary>
    public abstract class RBATerminalBase
    {
        /// <summary>
        /// With TransArmor the card number is tokenised, so it is left out of the signed MAC data.
        /// </summary>
        public static bool IsTransArmorEnabled { get; set; }

        /// <summary>
        /// Configuration group and index of the backlight level (0 to 100).
        /// </summary>
        public const string BrightnessGroup = "13";
        public const string BrightnessIndex = "0002";

        protected Terminal _Terminal;

        protected Screen _CurrentScreen;

        protected int _lastScreenBrightness = 100;

        private int _screenBrightness = 100;

        protected RBATerminalBase(Terminal terminal)
        {
            _Terminal = terminal;
        }

        public Screen CurrentScreen => _CurrentScreen;

        /// <summary>
        /// Setting it writes the level to the terminal's configuration.
        /// </summary>
        public int ScreenBrightness
        {
            get => _screenBrightness;
            set
            {
                _screenBrightness = value;
                var write = new Configuration.x60_Write.Request();
                write.Add(BrightnessGroup, BrightnessIndex, value.ToString());
                _Terminal.Queue(write);
            }
        }

        /// <summary>
        /// Shows the screen; the one on show before is disposed (its handlers unhooked) unless
        /// keepPrevious.
        /// </summary>
        protected void Show(Screen screen, bool keepPrevious)
        {
            var previous = _CurrentScreen;
            _CurrentScreen = screen;
            if (!keepPrevious && previous != null && previous != screen)
                previous.Dispose();
            screen.Show();
        }
    }
}
