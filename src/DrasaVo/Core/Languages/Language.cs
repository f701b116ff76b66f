/*
 * Supplies every text the user interface shows, plus the date patterns and composite format
 * strings that build labels, as public read-write string properties on one flat object, with one
 * int for ordering. The property initializers run when an instance is built, so deserializing
 * starts from the English set and each element found in a file replaces exactly one property.
 * Texts that contain {0} or date specifiers are templates: a translation may move words around
 * them but must keep them intact.
 */
namespace DrasaVo.Core.Languages
{
    /// <summary>
    /// One user-interface language. A new instance holds the default English texts; LangManager
    /// also fills instances with XmlSerializer from the DrasaVo.Core.LangFiles.* resources, and
    /// an element a file leaves out keeps its English text.
    /// </summary>
    public class Language
    {
        /// <summary>
        /// XmlSerializer can only create types with a public parameterless constructor, and C#
        /// drops the implicit one once any other constructor is declared; this empty one keeps
        /// deserialization working if a constructor with parameters is added, and the initializers
        /// run before its body.
        /// </summary>
        public Language()
        {
        }

        /// <summary>
        /// The four identity fields default to a consistent English set: culture tag en-US, both
        /// names English, order 0. A language file that sets only some of them mixes its values
        /// with these defaults, so a translation should set all four.
        /// </summary>
        public string Language_CodeName { get; set; } = "en-US";
        public string Language_DisplayName { get; set; } = "English";
        public string Language_EnglishName { get; set; } = "English";
        /// <summary>
        /// XmlSerializer parses this element as an integer; text that is not a valid int makes
        /// deserialization throw InvalidOperationException instead of leaving 0.
        /// </summary>
        public int Language_Order { get; set; } = 0;

        /// <summary>
        /// XmlSerializer maps each property to an element of the same name, so renaming a property
        /// leaves its element unread in every language file and the English default appears
        /// instead; a new property likewise shows English until files gain it. After the Language_
        /// fields, groups and their members run in ordinal order of their names.
        /// </summary>
        public string ChartColorSchemeControl_lblBackground { get; set; } = "Background";
        public string ChartColorSchemeControl_lblBarDown { get; set; } = "Bar down";
        public string ChartColorSchemeControl_lblBarUp { get; set; } = "Bar up";
        public string ChartColorSchemeControl_lblBearCandle { get; set; } = "Bearish candle";
        public string ChartColorSchemeControl_lblBullCandle { get; set; } = "Bullish candle";
        public string ChartColorSchemeControl_lblCanvas { get; set; } = "Canvas";
        public string ChartColorSchemeControl_lblColorScheme { get; set; } = "Color Scheme";
        public string ChartColorSchemeControl_lblForeground { get; set; } = "Foreground";
        public string ChartColorSchemeControl_lblGrid { get; set; } = "Grid";
        public string ChartColorSchemeControl_lblLineGraph { get; set; } = "Line graph";
        public string ChartColorSchemeControl_lblLossOrder { get; set; } = "Loss order";
        public string ChartColorSchemeControl_lblProfitOrder { get; set; } = "Profit order";

        /// <summary>
        /// Combo_Folder and Term_Folder hold the same word as separate elements, so a translation
        /// must set both or one stays English; the same holds for the other repeated texts below.
        /// </summary>
        public string Combo_Currency { get; set; } = "Currency";
        public string Combo_Folder { get; set; } = "Folder";
        public string Combo_Instrument { get; set; } = "Instrument";

        // Formats: {0} is the file, "EURUSD 2012/03" (LangHelper.PriceDataFileState).
        public string DownloadState_Checking { get; set; } = "{0} - checking...";
        /// <summary>
        /// With a file label X this yields "X - downloading...", and the appended count text turns
        /// 12345 rows into " (12,345)" under en-US, or " (0)" for none, since #,##0 keeps one
        /// digit. The " - " separator sits inside each of the seven state texts, so a translation
        /// has to change it in all of them.
        /// </summary>
        public string DownloadState_Downloading { get; set; } = "{0} - downloading...";
        public string DownloadState_Error { get; set; } = "{0} - error";
        public string DownloadState_Installed { get; set; } = "{0} - installed";
        public string DownloadState_Installing { get; set; } = "{0} - installing...";
        public string DownloadState_Waiting { get; set; } = "{0} - waiting";
        /// <summary>
        /// The lower-case suffix is still the exact element name language files must use; its text
        /// keeps the same " - " shape as the other states.
        /// </summary>
        public string DownloadState_undefined { get; set; } = "{0} - unknown";

        /// <summary>
        /// The Error_ texts are complete sentences with no placeholder, so they can be reworded
        /// freely without breaking any formatting.
        /// </summary>
        public string Error_Bar_Corrupted { get; set; } = "The bar data is corrupted.";
        public string Error_Certificate { get; set; } = "The server certificate could not be validated.";
        public string Error_Framework { get; set; } = "A framework error occurred.";
        public string Error_Login_WrongUsername { get; set; } = "Wrong username or password.";
        public string Error_Register_Disabled { get; set; } = "Registration is disabled.";
        public string Error_Register_EmailNotValid { get; set; } = "The e-mail address is not valid.";
        public string Error_Register_EmailRegistered { get; set; } = "This e-mail address is already registered.";
        public string Error_Register_EmailsNotMatch { get; set; } = "The e-mail addresses do not match.";
        public string Error_Register_PasswordMaxLength { get; set; } = "The password is too long.";
        public string Error_Register_PasswordMinLength { get; set; } = "The password is too short.";
        public string Error_Register_PasswordNumericChar { get; set; } = "The password must contain a digit.";
        public string Error_Register_PasswordUpperChar { get; set; } = "The password must contain an upper-case letter.";
        public string Error_ServerSide { get; set; } = "A server error occurred.";
        public string Error_ServicesDisabled { get; set; } = "The services are disabled.";
        public string Error_User_Deleted { get; set; } = "This user has been deleted.";
        public string Error_User_NotFound { get; set; } = "User not found.";
        public string Error_WebConnection { get; set; } = "Could not connect to the server.";
        public string Error_WrongSymbolForData { get; set; } = "The symbol does not match the account currency.";

        public string FormAbout_frmText { get; set; } = "About";
        public string FormAbout_lblContact { get; set; } = "Contact";
        public string FormAbout_lblWebsite { get; set; } = "Website";

        /// <summary>
        /// FormDataCenter_smiDeleteFile reads "Delete File" while FormInstruments_smiDelete and
        /// General_Delete read "Delete"; each is a separate element, so the wording can differ per
        /// place.
        /// </summary>
        public string FormDataCenter_btnGoToStore { get; set; } = "Go to Store";
        public string FormDataCenter_btnImportWizard { get; set; } = "Import Wizard";
        public string FormDataCenter_frmText { get; set; } = "Data Center";
        public string FormDataCenter_grpImported { get; set; } = "Imported";
        public string FormDataCenter_grpInstalled { get; set; } = "Installed";
        public string FormDataCenter_lblConnectionServer { get; set; } = "Connection server";
        public string FormDataCenter_smiDeleteFile { get; set; } = "Delete File";
        public string FormDataCenter_smiRebuildBars { get; set; } = "Rebuild Bars";

        /// <summary>
        /// "Spread (pip)" names its unit inside the text, unlike FormInstruments_txtSpread, which
        /// gives only "Spread".
        /// </summary>
        public string FormDataSourceEdit_txtFinishDate { get; set; } = "Finish date";
        public string FormDataSourceEdit_txtPipCorrection { get; set; } = "Pip correction";
        public string FormDataSourceEdit_txtSpreadPip { get; set; } = "Spread (pip)";
        public string FormDataSourceEdit_txtStartDate { get; set; } = "Start date";

        /// <summary>
        /// The same suffix under two prefixes is two texts: FormDialogBase_btnOK is "OK" while
        /// FormRegister_btnOK is "Register", so changing one leaves the other.
        /// </summary>
        public string FormDialogBase_btnCancel { get; set; } = "Cancel";
        public string FormDialogBase_btnClose { get; set; } = "Close";
        public string FormDialogBase_btnOK { get; set; } = "OK";

        /// <summary>
        /// These labels use lower case after the first word ("Max. lot"), while the LvInstruments_
        /// headers for the same values use title case ("Max. Lot"); the two sets are separate
        /// elements.
        /// </summary>
        public string FormInstruments_btnReloadFromServer { get; set; } = "Reload from Server";
        public string FormInstruments_btnSave { get; set; } = "Save";
        public string FormInstruments_frmText { get; set; } = "Instruments";
        public string FormInstruments_grpProperties { get; set; } = "Properties";
        public string FormInstruments_smiDelete { get; set; } = "Delete";
        public string FormInstruments_txtDigits { get; set; } = "Digits";
        public string FormInstruments_txtLotMax { get; set; } = "Max. lot";
        public string FormInstruments_txtLotMin { get; set; } = "Min. lot";
        public string FormInstruments_txtLotSize { get; set; } = "Lot size";
        public string FormInstruments_txtLotStep { get; set; } = "Lot step";
        public string FormInstruments_txtSpread { get; set; } = "Spread";
        public string FormInstruments_txtStopLevel { get; set; } = "Stop level";
        public string FormInstruments_txtSwapLong { get; set; } = "Swap long";
        public string FormInstruments_txtSwapShort { get; set; } = "Swap short";

        /// <summary>
        /// FormLogin_lblConnecting and FormUpdate_msgConnecting both hold "Connecting...", and
        /// FormLogin_btnLogin and FormRegister_lnkLogin both hold "Login"; each pair is two
        /// elements a translation must fill.
        /// </summary>
        public string FormLogin_btnLogin { get; set; } = "Login";
        public string FormLogin_frmText { get; set; } = "Log in with your account.";
        public string FormLogin_lblConnecting { get; set; } = "Connecting...";
        public string FormLogin_lnkRegister { get; set; } = "Register";
        public string FormLogin_txtPassword { get; set; } = "Password";
        public string FormLogin_txtUsername { get; set; } = "Username";

        // Format: {0} is the user's full name (MainForm.UpdateTitle).
        public string FormMain_LicensedTo { get; set; } = "Licensed to {0}";
        /// <summary>
        /// smiAbout holds "Help" while smiAboutApp holds the about item, so a translation should
        /// follow the value, not the property name.
        /// </summary>
        public string FormMain_smiAbout { get; set; } = "Help";
        public string FormMain_smiAboutApp { get; set; } = "About DrasaVo";
        public string FormMain_smiBrokerRefunds { get; set; } = "Broker Refunds";
        public string FormMain_smiCheckForUpdate { get; set; } = "Check for Update...";
        public string FormMain_smiDataCenter { get; set; } = "Data Center";
        public string FormMain_smiExit { get; set; } = "Exit";
        public string FormMain_smiFile { get; set; } = "File";
        public string FormMain_smiGoToWebsite { get; set; } = "Go to Website";
        public string FormMain_smiImport { get; set; } = "Import";
        public string FormMain_smiImportMTOrders { get; set; } = "MetaTrader Orders (HTML)...";
        public string FormMain_smiImportPriceData { get; set; } = "Price Data (Norm. Tick CSV)";
        public string FormMain_smiIndicators { get; set; } = "Indicators";
        public string FormMain_smiIndicatorsCalcTest { get; set; } = "Calculation Test";
        public string FormMain_smiInstruments { get; set; } = "Instruments";
        public string FormMain_smiLanguage { get; set; } = "Language";
        public string FormMain_smiLaunchMT4Runner { get; set; } = "Launch MT4/MT5 Runner";
        public string FormMain_smiOptions { get; set; } = "Options";
        public string FormMain_smiSettings { get; set; } = "Settings";
        public string FormMain_smiTools { get; set; } = "Tools";
        public string FormMain_smiUpdateNow { get; set; } = "New Version Available - Update Now";
        public string FormMain_smiView { get; set; } = "View";

        // Formats: {0} is the level 1, 2 or 3 (RefundRulesForm).
        public string FormRefundRules_btnAdd { get; set; } = "Add";
        public string FormRefundRules_btnUpdate { get; set; } = "Update";
        public string FormRefundRules_chkMonthly { get; set; } = "Monthly";
        public string FormRefundRules_frmText { get; set; } = "Broker Refund Rules";
        public string FormRefundRules_txtRuleName { get; set; } = "Rule name";
        /// <summary>
        /// With level 2 this gives "Level 2 min. lot"; because placeholders are matched by index, a
        /// translation may put {0} anywhere in the phrase.
        /// </summary>
        public string FormRefundRules_txtVerMinLot { get; set; } = "Level {0} min. lot";
        public string FormRefundRules_txtVerMoneyPerLot { get; set; } = "Level {0} money per lot";

        public string FormRegister_btnOK { get; set; } = "Register";
        public string FormRegister_frmText { get; set; } = "Register a new account.";
        public string FormRegister_lnkLogin { get; set; } = "Login";
        public string FormRegister_txtEmail { get; set; } = "E-mail";
        public string FormRegister_txtFirstName { get; set; } = "First name";
        public string FormRegister_txtLastName { get; set; } = "Last name";
        public string FormRegister_txtReemail { get; set; } = "Repeat e-mail";

        public string FormScriptCatRename_frmText { get; set; } = "Rename Category";
        public string FormScriptCatRename_txtNewCategory { get; set; } = "New category";
        public string FormScriptCatRename_txtOldCategory { get; set; } = "Old category";

        /// <summary>
        /// The largest group, kept in ordinal order of suffix, so entries sharing a prefix such as
        /// chk, grp or txt stand together and a new entry goes in by its name.
        /// </summary>
        public string FormScriptRuleEdit_chkDisableLastSL { get; set; } = "Disable last stop loss";
        public string FormScriptRuleEdit_chkDoubleLot { get; set; } = "Double lot";
        public string FormScriptRuleEdit_chkEndlessMargin { get; set; } = "Endless margin";
        public string FormScriptRuleEdit_chkFirstLimitInstantly { get; set; } = "First limit instantly";
        public string FormScriptRuleEdit_chkIncStartLot { get; set; } = "Increase start lot";
        public string FormScriptRuleEdit_chkInstantCloseStartIndicators { get; set; } = "Close on start indicators";
        public string FormScriptRuleEdit_chkLeaveToItsFortune { get; set; } = "Leave to its fortune";
        public string FormScriptRuleEdit_chkMartingaleMultiplierAsLot { get; set; } = "Multiplier as lot";
        public string FormScriptRuleEdit_chkOneBuyOneSell { get; set; } = "One buy, one sell";
        public string FormScriptRuleEdit_chkSameDirWhenLoss { get; set; } = "Same direction when loss";
        public string FormScriptRuleEdit_chkTradeDouble { get; set; } = "Trade double";
        public string FormScriptRuleEdit_chkTradeLong { get; set; } = "Trade long";
        public string FormScriptRuleEdit_chkTradeShort { get; set; } = "Trade short";
        public string FormScriptRuleEdit_chkUseTradingHours { get; set; } = "Use trading hours";
        public string FormScriptRuleEdit_chkWeekendProtection { get; set; } = "Weekend protection";
        public string FormScriptRuleEdit_cmbRefundRule { get; set; } = "Refund rule";
        /// <summary>
        /// The grp texts are title case while the chk and txt texts are sentence case; keeping that
        /// split in a translation keeps the form consistent.
        /// </summary>
        public string FormScriptRuleEdit_grpBrokerRefund { get; set; } = "Broker Refund";
        public string FormScriptRuleEdit_grpCategory { get; set; } = "Category";
        public string FormScriptRuleEdit_grpComment { get; set; } = "Comment";
        public string FormScriptRuleEdit_grpForexAccount { get; set; } = "Forex Account";
        public string FormScriptRuleEdit_grpGrouping { get; set; } = "Grouping";
        public string FormScriptRuleEdit_grpInstantClose { get; set; } = "Instant Close";
        public string FormScriptRuleEdit_grpMartingale { get; set; } = "Martingale";
        public string FormScriptRuleEdit_grpRegularWithdrawal { get; set; } = "Regular Withdrawal";
        public string FormScriptRuleEdit_grpStartingTrade { get; set; } = "Starting Trade";
        public string FormScriptRuleEdit_grpTargets { get; set; } = "Targets";
        public string FormScriptRuleEdit_grpTheaterStrategy { get; set; } = "Theater Strategy";
        public string FormScriptRuleEdit_grpTiming { get; set; } = "Timing";
        public string FormScriptRuleEdit_grpTradeVolume { get; set; } = "Trade Volume";
        public string FormScriptRuleEdit_grpTradingFouls { get; set; } = "Trading Fouls";
        public string FormScriptRuleEdit_lblCancelFoul { get; set; } = "Cancel foul";
        public string FormScriptRuleEdit_lblMartingaleContinueCondition { get; set; } = "Continue condition";
        public string FormScriptRuleEdit_txtCancelFoulAfterHour { get; set; } = "After hours";
        /// <summary>
        /// "Ecurie tosses" here and "By ecurie toss" in FoulCancelRules use the same term, which a
        /// translation should render the same way in both.
        /// </summary>
        public string FormScriptRuleEdit_txtCancelFoulEcurieToss { get; set; } = "Ecurie tosses";
        /// <summary>
        /// "Lot multiplier" is the text of both txtDoubleLotMultiplier and
        /// txtMartingaleMultiplierLot, and txtIncMaxLot repeats FormInstruments_txtLotMax; each is
        /// a separate element, so a translation may word them differently if they must be told
        /// apart.
        /// </summary>
        public string FormScriptRuleEdit_txtDoubleLotMultiplier { get; set; } = "Lot multiplier";
        public string FormScriptRuleEdit_txtFoulExecuteCount { get; set; } = "Execute count";
        public string FormScriptRuleEdit_txtFridayStopHour { get; set; } = "Friday stop hour";
        public string FormScriptRuleEdit_txtIncMaxLot { get; set; } = "Max. lot";
        public string FormScriptRuleEdit_txtInitialDeposit { get; set; } = "Initial deposit";
        public string FormScriptRuleEdit_txtInstantCloseWaitHour { get; set; } = "Wait hours";
        public string FormScriptRuleEdit_txtLeverage { get; set; } = "Leverage";
        public string FormScriptRuleEdit_txtMartingaleAfterToss { get; set; } = "After tosses";
        public string FormScriptRuleEdit_txtMartingaleGainPerc { get; set; } = "Gain %";
        public string FormScriptRuleEdit_txtMartingaleGainPip { get; set; } = "Gain pip";
        public string FormScriptRuleEdit_txtMartingaleLimitToss { get; set; } = "Limit tosses";
        public string FormScriptRuleEdit_txtMartingaleMultiplierLot { get; set; } = "Lot multiplier";
        public string FormScriptRuleEdit_txtMartingaleMultiplierSelf { get; set; } = "Multiplier";
        public string FormScriptRuleEdit_txtMaxAmount { get; set; } = "Max. amount";
        public string FormScriptRuleEdit_txtMaxLossPerDay { get; set; } = "Max. loss per day";
        public string FormScriptRuleEdit_txtMaxLossPerGroup { get; set; } = "Max. loss per group";
        public string FormScriptRuleEdit_txtMaxProfitPerDay { get; set; } = "Max. profit per day";
        public string FormScriptRuleEdit_txtMaxProfitPerGroup { get; set; } = "Max. profit per group";
        public string FormScriptRuleEdit_txtMinBalance { get; set; } = "Min. balance";
        public string FormScriptRuleEdit_txtMondayStartHour { get; set; } = "Monday start hour";
        public string FormScriptRuleEdit_txtRiskPerc { get; set; } = "Risk %";
        public string FormScriptRuleEdit_txtSL { get; set; } = "Stop loss";
        /// <summary>
        /// Start hour, Stop hour, Friday stop hour and Monday start hour are separate labels that
        /// share words; parallel wording keeps them reading as a set.
        /// </summary>
        public string FormScriptRuleEdit_txtStartHour { get; set; } = "Start hour";
        public string FormScriptRuleEdit_txtStartLot { get; set; } = "Start lot";
        public string FormScriptRuleEdit_txtStopHour { get; set; } = "Stop hour";
        public string FormScriptRuleEdit_txtTP { get; set; } = "Take profit";
        public string FormScriptRuleEdit_txtTrailingStop { get; set; } = "Trailing stop";

        /// <summary>
        /// The in-progress messages end in "..." while the finished one ends in a full stop
        /// ("Downloaded."), a difference a translation should keep.
        /// </summary>
        public string FormUpdate_frmText { get; set; } = "Update";
        public string FormUpdate_msgChecking { get; set; } = "Checking...";
        public string FormUpdate_msgConnecting { get; set; } = "Connecting...";
        public string FormUpdate_msgDownloaded { get; set; } = "Downloaded.";
        public string FormUpdate_msgDownloading { get; set; } = "Downloading...";

        // Date format of the MSChart X axis labels (PriceChart).
        public string Format_MarketBarChartXLabelDateTime { get; set; } = "dd MMM HH:mm";

        /// <summary>
        /// Four choice texts with no placeholder; "By indicators" is repeated as
        /// MartingaleConditions_ByIndicators, a separate element.
        /// </summary>
        public string FoulCancelRules_ByEcurieToss { get; set; } = "By ecurie toss";
        public string FoulCancelRules_ByIndicators { get; set; } = "By indicators";
        public string FoulCancelRules_HoursAfter { get; set; } = "Hours after";
        public string FoulCancelRules_OnTomorrow { get; set; } = "On tomorrow";

        /// <summary>
        /// Generic action words; General_Delete repeats FormInstruments_smiDelete as its own
        /// element, and the paired "All" texts such as "Copy All" use the same title case.
        /// </summary>
        public string General_Add { get; set; } = "Add";
        public string General_CloseAll { get; set; } = "Close All";
        public string General_Copy { get; set; } = "Copy";
        public string General_CopyAll { get; set; } = "Copy All";
        public string General_Cut { get; set; } = "Cut";
        public string General_CutAll { get; set; } = "Cut All";
        public string General_Delete { get; set; } = "Delete";
        public string General_DeleteAll { get; set; } = "Delete All";
        public string General_Edit { get; set; } = "Edit";
        public string General_Loading { get; set; } = "Loading...";
        public string General_Paste { get; set; } = "Paste";

        // Date formats of the ZedGraph X axes; point formats: {0} the date, then the value
        // (Tick) or Open, High, Low, Close (Bar); title: {0} the time frame (BalanceChart).
        public string Graph_DateFormat_DateTime { get; set; } = "dd MMM yy HH:mm";
        /// <summary>
        /// ShortDate uses yyyy for a four-digit year while the date-time pattern uses yy for two;
        /// MMM takes its abbreviated month name from the formatting culture, not from the Month_
        /// texts. Letters such as d, M, H, m, s and y are specifiers, so a translated word inside a
        /// pattern must be quoted, as in 'de'.
        /// </summary>
        public string Graph_DateFormat_ShortDate { get; set; } = "dd MMM yyyy";
        public string Graph_Menu_DefaultScale { get; set; } = "Default Scale";
        public string Graph_Menu_ShowValues { get; set; } = "Show Values";
        /// <summary>
        /// Only {0} has a format after its colon; the other placeholders use the values' default
        /// string. As with any composite format string, an index past the supplied arguments makes
        /// String.Format throw FormatException, and a literal brace must be doubled.
        /// </summary>
        public string Graph_PointFormat_Bar { get; set; } = "{0:dd MMM yyyy HH:mm}  O: {1}  H: {2}  L: {3}  C: {4}";
        /// <summary>
        /// Tick adds seconds (ss) to the date and separates the value with two spaces, the same gap
        /// the Bar pattern leaves between its fields.
        /// </summary>
        public string Graph_PointFormat_Tick { get; set; } = "{0:dd MMM yyyy HH:mm:ss}  {1}";
        /// <summary>
        /// The Initial titles have no placeholder; BalanceTimed wraps its argument in parentheses,
        /// so a time-frame text T gives "Balance (T)".
        /// </summary>
        public string Graph_Title_BalanceInitial { get; set; } = "Balance";
        public string Graph_Title_BalanceTimed { get; set; } = "Balance ({0})";
        public string Graph_Title_ForexInitial { get; set; } = "Forex";

        /// <summary>
        /// Full sentences with no placeholder, unlike the short labels around them.
        /// </summary>
        public string IndicatorContainer_lblStartTip { get; set; } = "Double-click or right-click here to add an indicator.";
        public string IndicatorContainer_msgNoOnClipboard { get; set; } = "There is no indicator on the clipboard.";

        /// <summary>
        /// Column headers in title case; ListView_MoneyBox and Term_MoneyBox hold the same "Money
        /// Box" as separate elements.
        /// </summary>
        public string ListView_Balance { get; set; } = "Balance";
        public string ListView_Comment { get; set; } = "Comment";
        public string ListView_CreatedDate { get; set; } = "Created";
        public string ListView_Duration { get; set; } = "Duration";
        public string ListView_Empty { get; set; } = "Empty";
        public string ListView_Lot { get; set; } = "Lot";
        public string ListView_MoneyBox { get; set; } = "Money Box";
        public string ListView_Orders { get; set; } = "Orders";
        public string ListView_Profit { get; set; } = "Profit";
        public string ListView_Swap { get; set; } = "Swap";
        public string ListView_Symbol { get; set; } = "Symbol";
        public string ListView_TotalSpread { get; set; } = "Total Spread";
        public string ListView_Type { get; set; } = "Type";
        public string ListView_UsePeriod { get; set; } = "Use Period";

        // Format: {0} is the imported row count, appended to the state text.
        public string LvDownloadManager_Downloading { get; set; } = " ({0:#,##0})";

        public string LvImportedPriceDataFiles_Content { get; set; } = "Content";
        public string LvImportedPriceDataFiles_DataCount { get; set; } = "Data Count";
        public string LvImportedPriceDataFiles_ImportedDate { get; set; } = "Imported";
        public string LvImportedPriceDataFiles_YearMonth { get; set; } = "Year / Month";

        /// <summary>
        /// Headers for the same values as the FormInstruments_txt labels, but in title case; a
        /// translation has to fill both sets.
        /// </summary>
        public string LvInstruments_Digits { get; set; } = "Digits";
        public string LvInstruments_Instrument { get; set; } = "Instrument";
        public string LvInstruments_LotMax { get; set; } = "Max. Lot";
        public string LvInstruments_LotMin { get; set; } = "Min. Lot";
        public string LvInstruments_LotSize { get; set; } = "Lot Size";
        public string LvInstruments_LotStep { get; set; } = "Lot Step";
        public string LvInstruments_Spread { get; set; } = "Spread";
        public string LvInstruments_StopLevel { get; set; } = "Stop Level";
        public string LvInstruments_SwapLong { get; set; } = "Swap Long";
        public string LvInstruments_SwapShort { get; set; } = "Swap Short";

        // Formats: {0} is the level 1, 2 or 3 (RefundRuleListView).
        public string LvRefundRules_Name { get; set; } = "Name";
        public string LvRefundRules_Period { get; set; } = "Period";
        /// <summary>
        /// With level 3 this gives "L3 Min. Lot", the short form of FormRefundRules_txtVerMinLot's
        /// "Level 3 min. lot"; {0} follows the letter directly, so a translation keeps it next to
        /// its abbreviation.
        /// </summary>
        public string LvRefundRules_VerMinLot { get; set; } = "L{0} Min. Lot";
        public string LvRefundRules_VerMoneyPerLot { get; set; } = "L{0} Money per Lot";

        public string LvUserPriceDataFiles_State { get; set; } = "State";

        /// <summary>
        /// The Bar point format writes fixed O:, H:, L: and C: letters rather than these words, so
        /// translating these labels leaves those letters unchanged; they must be edited in
        /// Graph_PointFormat_Bar.
        /// </summary>
        public string MarketLabel_Close { get; set; } = "Close";
        public string MarketLabel_DateOf { get; set; } = "Date";
        public string MarketLabel_High { get; set; } = "High";
        public string MarketLabel_Low { get; set; } = "Low";
        public string MarketLabel_Open { get; set; } = "Open";

        /// <summary>
        /// "Gain % to target" and "Gain pip from minimum" share wording with the Gain % and Gain
        /// pip labels of FormScriptRuleEdit, each a separate element.
        /// </summary>
        public string MartingaleConditions_Always { get; set; } = "Always";
        public string MartingaleConditions_ByIndicators { get; set; } = "By indicators";
        public string MartingaleConditions_GainPercToTarget { get; set; } = "Gain % to target";
        public string MartingaleConditions_GainPipFromMin { get; set; } = "Gain pip from minimum";

        /// <summary>
        /// The two-digit number in each name makes ordinal order match calendar order:
        /// Month_09_September sorts before Month_10_October, whereas an unpadded Month_9 would sort
        /// after Month_10. These are whole names, separate from the abbreviations MMM produces.
        /// </summary>
        public string Month_01_January { get; set; } = "January";
        public string Month_02_February { get; set; } = "February";
        public string Month_03_March { get; set; } = "March";
        public string Month_04_April { get; set; } = "April";
        public string Month_05_May { get; set; } = "May";
        public string Month_06_June { get; set; } = "June";
        public string Month_07_July { get; set; } = "July";
        public string Month_08_August { get; set; } = "August";
        public string Month_09_September { get; set; } = "September";
        public string Month_10_October { get; set; } = "October";
        public string Month_11_November { get; set; } = "November";
        public string Month_12_December { get; set; } = "December";

        /// <summary>
        /// OlvOrderGroups_StartDate repeats "Start Date" and FormDataSourceEdit uses sentence case
        /// "Start date", each as its own element.
        /// </summary>
        public string OlvDataSources_EndDate { get; set; } = "End Date";
        public string OlvDataSources_StartDate { get; set; } = "Start Date";
        /// <summary>
        /// The msgEmptyList texts are full sentences ending in a full stop, unlike the headers
        /// beside them.
        /// </summary>
        public string OlvDataSources_msgEmptyList { get; set; } = "There are no data sources.";

        public string OlvOrderGroups_Group { get; set; } = "Group";
        public string OlvOrderGroups_StartDate { get; set; } = "Start Date";
        public string OlvOrderGroups_StopDate { get; set; } = "Stop Date";

        /// <summary>
        /// OlvScriptRules_Orders repeats ListView_Orders and OlvScriptRules_Indicators repeats
        /// FormMain_smiIndicators, each as a separate element.
        /// </summary>
        public string OlvScriptRules_Category { get; set; } = "Category";
        public string OlvScriptRules_CurrentDate { get; set; } = "Current Date";
        public string OlvScriptRules_DailyProfit { get; set; } = "Daily Profit";
        public string OlvScriptRules_Deposit { get; set; } = "Deposit";
        public string OlvScriptRules_Drawdown { get; set; } = "Drawdown";
        public string OlvScriptRules_EADesc { get; set; } = "EA Description";
        public string OlvScriptRules_Equity { get; set; } = "Equity";
        public string OlvScriptRules_Error { get; set; } = "Error";
        public string OlvScriptRules_Indicators { get; set; } = "Indicators";
        public string OlvScriptRules_Loaded { get; set; } = "Loaded";
        public string OlvScriptRules_MaxEquity { get; set; } = "Max. Equity";
        public string OlvScriptRules_OnQueue { get; set; } = "On Queue";
        public string OlvScriptRules_Orders { get; set; } = "Orders";
        public string OlvScriptRules_Play { get; set; } = "Play";
        public string OlvScriptRules_Played { get; set; } = "Played";
        public string OlvScriptRules_Status { get; set; } = "Status";
        public string OlvScriptRules_msgEmptyList { get; set; } = "There are no script rules.";

        /// <summary>
        /// The tip texts are sentences in sentence case while the tsb texts are short title-case
        /// labels; tsbLines and tipLines describe the same item at two lengths.
        /// </summary>
        public string ScriptRuleChartControl_tipLines { get; set; } = "Show the order lines";
        public string ScriptRuleChartControl_tipMoneyBox { get; set; } = "Show the money box";
        public string ScriptRuleChartControl_tsbDetailList { get; set; } = "Detail List";
        public string ScriptRuleChartControl_tsbLines { get; set; } = "Lines";

        /// <summary>
        /// Term_Instrument_All carries a second underscore but is still one element named exactly
        /// so.
        /// </summary>
        public string Term_Bars { get; set; } = "Bars";
        public string Term_Clipboard { get; set; } = "Clipboard";
        public string Term_Folder { get; set; } = "Folder";
        public string Term_Instrument_All { get; set; } = "All";
        public string Term_MoneyBox { get; set; } = "Money Box";
        public string Term_Ticks { get; set; } = "Ticks";

        /// <summary>
        /// Only four period names are given, all capitalised words with no placeholder.
        /// </summary>
        public string TimeFrame_Daily { get; set; } = "Daily";
        public string TimeFrame_Monthly { get; set; } = "Monthly";
        public string TimeFrame_Weekly { get; set; } = "Weekly";
        public string TimeFrame_Yearly { get; set; } = "Yearly";

        // Format: {0} is a duration, "2 days 3 hours" (LangHelper.Ago); the units are words.
        public string Time_Ago { get; set; } = "{0} ago";
        /// <summary>
        /// The unit words are plurals and Time_MiliSecs is an abbreviation; since {0} can move, a
        /// Spanish file could set Time_Ago to "hace {0}" to put its word before the duration.
        /// </summary>
        public string Time_Days { get; set; } = "days";
        public string Time_Hours { get; set; } = "hours";
        public string Time_MiliSecs { get; set; } = "ms";
        public string Time_Minutes { get; set; } = "minutes";
        public string Time_Now { get; set; } = "Just now";
        public string Time_Seconds { get; set; } = "seconds";
    }
}
