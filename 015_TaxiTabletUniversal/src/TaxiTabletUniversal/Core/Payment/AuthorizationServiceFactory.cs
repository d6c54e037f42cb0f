namespace TaxiTabletUniversal.Core.Payment
{
    /// <summary>
    /// Builds the card gateway the city settings name, handing it the settings' positional
    /// parameters (URLs, credentials, ...) in the order each gateway's constructor documents.
    /// </summary>
    public static class AuthorizationServiceFactory
    {
        public static AuthorizationService Create(AuthorizationServiceType serviceType, params string[] parameters)
        {
            parameters ??= new string[0];
            return serviceType switch
            {
                AuthorizationServiceType.MelbeMexSybeno => new AuthorizationMelbemexSybeno(parameters),
                AuthorizationServiceType.MJM => new AuthorizationMjm(parameters),
                AuthorizationServiceType.CardOne => new AuthorizationCardOne(parameters),
                AuthorizationServiceType.NBB => new AuthorizationNBB(parameters),
                AuthorizationServiceType.ACE => new AuthorizationACE(parameters),
                // ACE_NBB reads its last parameter, so it needs at least one.
                AuthorizationServiceType.ACE_NBB when parameters.Length > 0 => new AuthorizationACE_NBB(parameters),
                AuthorizationServiceType.MelbeMexAccount => new AccountAuthorization(parameters),
                _ => new AuthorizationNotImplemented(serviceType),
            };
        }
    }
}
