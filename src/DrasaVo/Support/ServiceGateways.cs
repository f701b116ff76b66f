namespace DrasaVo.Support
{
    /// <summary>
    /// Start-up step that connects the price data and update services at the session's server
    /// address.
    /// </summary>
    public static class ServiceGateways
    {
        public static void Initialize()
        {
            PriceDataServiceGateway.Initialize(App.AppSession.ServerAddress);
            UpdateServiceGateway.Initialize(App.AppSession.ServerAddress);
        }
    }
}
