// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
using System;

namespace Verifone.Vim.Api.Configuration
{
    public class VimConfigException : Exception
    {
        public VimConfigException(string message) : base(message) { }
    }

    public class VimConfig
    {
        public string LogLocation { get; private set; }
        public VimLogLevel LogLevel { get; private set; }
        public CurrencyType DefaultCurrency { get; private set; }

        public class Builder
        {
            private readonly VimConfig _config = new VimConfig();
            public Builder LogLocation(string location) { _config.LogLocation = location; return this; }
            public Builder LogLevel(VimLogLevel level) { _config.LogLevel = level; return this; }
            public Builder DefaultCurrency(CurrencyType currency) { _config.DefaultCurrency = currency; return this; }

            public VimConfig Build()
            {
                if (string.IsNullOrWhiteSpace(_config.LogLocation))
                    throw new VimConfigException("LogLocation is required");
                return _config;
            }
        }
    }
}
