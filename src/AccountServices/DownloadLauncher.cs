#region using

using App.Security;
using DrasaVo.Core.Languages;
using DrasaVo.Support;
using Text;

#endregion

namespace AccountServices
{
    /// <summary>initialization of paths, caches and stores.</summary>
    public static class DownloadLauncher
    {
        #region Methods
        /// <summary>sets the default root folder.</summary>
        public static void Startup()
        {
            // Only sets the root folder; no caches are loaded here.
            AppPaths.SetRootFolder(StringTable.GetString265());
        }
        /// <summary>initializes all caches and stores.</summary>
        public static void LoadStores()
        {
            // The order is kept as written, since later stores may read what earlier ones load.
            App.AppSession.Initialize();
            LicenseManager.Initialize();
            RootFolder.Create();
            // The true flag loads the full set of price data files; StartWithKey passes false.
            DrasaVo.Support.PriceDataStore.LoadFiles(true);
            ScriptRuleStore.ReloadRules();
            DataSourceStore.Load();
            DrasaVo.Support.ServiceGateways.Initialize();
            App.Security.ScriptPlayStore.Load();
            RefundRuleCache.Load();
            OrderFileStore.Initialize();
            ExportFileManager.InitializeDirectory();
            // The known types of the indicator lists that saved rules and settings hold.
            DrasaVo.BLL.IndicatorBase.SerializationTypes.GetKnownTypes();
        }
        /// <summary>sets the given root folder and initializes the basic caches.</summary>
        /// <param name="_RootFolder">root folder.</param>
        public static void StartWithKey(string _RootFolder)
        {
            // The root folder must be set before any cache is loaded, because the stores build
            // their paths from it.
            AppPaths.SetRootFolder(_RootFolder);
            LangManager.Initialize();
            RootFolder.Create();
            DrasaVo.Support.PriceDataStore.LoadFiles(false);
            RefundRuleCache.Load();
            // The known types of the indicator lists that saved rules and settings hold.
            DrasaVo.BLL.IndicatorBase.SerializationTypes.GetKnownTypes();
        }
        #endregion
    }
}
