namespace DrasaVo.Support
{
    /// <summary>
    /// Start-up step that connects the price data and update services at the session's server
    /// address.
    /// </summary>
    public static class u
    {
        public static void a()
        {
            PriceDataServiceGateway.Initialize(App.AppSession.ServerAddress);
            UpdateServiceGateway.Initialize(App.AppSession.ServerAddress);
        }
    }
}
