// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
using System;
using System.Threading.Tasks;
using Verifone.Vim.Api.Configuration;
using Verifone.Vim.Api.Events;
using Verifone.Vim.Api.Listeners;

namespace Verifone.Vim.Api
{
    public enum CurrencyType { AUD, NZD, USD, EUR, GBP, DKK, SEK, NOK, CAD }

    public enum VimLogLevel { TRACE, DEBUG, INFO, WARN, ERROR }

    public enum LanguageType { EN, DA, FI, SV, NO, DE }

    public interface IVim
    {
        void SetTerminalConnectListener(ITerminalConnectListener listener);
        void RemoveTerminalConnectListener();
        void AddVimListener(IVimListener listener);
        void RemoveVimListener(IVimListener listener);
        void Initialise();
        void UnInitialise();
    }

    public interface ITerminal
    {
        IVimApi GetVimApi(IVimApiListener listener);
    }

    public static class VimFactory
    {
        /// <summary>
        /// The VIM of this stand-in finds one terminal: the one it holds, which answers every
        /// request from what the request carries.
        /// </summary>
        public static IVim CreateVim(VimConfig config)
        {
            if (config == null)
                throw new VimConfigException("No configuration");
            return new Vim(config);
        }
    }

    internal class Vim : IVim
    {
        private readonly VimConfig _config;
        private ITerminalConnectListener _connectListener;
        private IVimListener _vimListener;
        private StandInTerminal _terminal;

        public Vim(VimConfig config)
        {
            _config = config;
        }

        public void SetTerminalConnectListener(ITerminalConnectListener listener) => _connectListener = listener;
        public void RemoveTerminalConnectListener() => _connectListener = null;
        public void AddVimListener(IVimListener listener) => _vimListener = listener;
        public void RemoveVimListener(IVimListener listener) { if (_vimListener == listener) _vimListener = null; }

        /// <summary>
        /// Offers the terminal to the connect listener; once accepted, reports it ready.
        /// </summary>
        public void Initialise()
        {
            if (_terminal != null)
                throw new InvalidOperationException("Already initialised");
            _terminal = new StandInTerminal(_config);
            var listener = _connectListener;
            Task.Run(() =>
            {
                var connect = new TerminalConnectEvent(_terminal.Information);
                listener?.OnTerminalConnect(connect);
                if (connect.Accepted)
                    listener?.OnTerminalReady(new TerminalReadyEvent(_terminal));
                else
                    _vimListener?.OnVimError(new VimErrorEvent("Terminal not accepted"));
            });
        }

        public void UnInitialise()
        {
            _terminal = null;
        }
    }
}
