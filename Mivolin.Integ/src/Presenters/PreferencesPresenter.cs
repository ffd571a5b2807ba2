/*
 * Loads settings from the configuration provider into the preferences view and writes them back
 * when pairing, verifying or closing. Writing uses reflection: each setting is copied by property
 * name from the view to the configuration, and only a changed value is set and logged. The file
 * watcher setting is shown and saved only for administrators. A change to it starts or stops the
 * watcher before the settings are written. Log upload runs on a BackgroundWorker whose string
 * result goes back to the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using log4net;
using Mivolin.Common.Utility;
using Mivolin.Integ.Domain.Utilities;

namespace Mivolin.Integ.Presenters
{
    public class PreferencesPresenter : IPreferencesPresenter
    {
        private readonly IMivolinConfigurationProvider _config;
        private readonly IPreferences_View _view;
        private readonly IFileWatcherManager _fileWatcherManager;
        private readonly ILogUploader _logUploader;
        private readonly IUserPermissions _userPermissions;
        /// <summary>
        /// Never set to false in this class, so each FileWatcherAvailableOnPlatform check reduces
        /// to its other conditions.
        /// </summary>
        private readonly bool FileWatcherAvailableOnPlatform = true;

        private ILog _logger = NullLogger.Instance;

        public PreferencesPresenter(IPreferences_View view, IMivolinConfigurationProvider config, IFileWatcherManager fileWatcherManager,
            ILogUploader logUploader, IUserPermissions userPermissions)
        {
            _view = view;
            _config = config;
            _fileWatcherManager = fileWatcherManager;
            _logUploader = logUploader;
            _userPermissions = userPermissions;
        }

        public ILog Logger { set { _logger = value; } }

        /// <summary>
        /// A non-admin sees a warning, and the view's file watcher setting is not loaded from the
        /// configuration. An empty configured PosName falls back to the view's default name.
        /// </summary>
        public void FormLoaded()
        {
            UpdateKeyStatus();
            _view.DefaultMerchantID = _config.DefaultMerchantID;
            _view.DefaultTerminalID = _config.DefaultTerminalID;
            _view.PrinterType = _config.PrinterType;
            if (FileWatcherAvailableOnPlatform)
            {
                if (AdminUser())
                    _view.FileWatcherInterfaceEnabled = _config.FileWatcherInterfaceEnabled;
                else
                    _view.DisplayWarningAboutNotBeingAdmin();
            }

            string posName = _config.PosName;
            if (posName != String.Empty)
                _view.PosName = posName;
            else
                _view.PosName = _view.GetDefaultPosName();

            EnableVerifyKeyButtonIfNeccesary();
        }

        /// <summary>
        /// Both IDs must be non-empty in the view, or only a message is shown. Settings are saved
        /// before pairing starts, and the key status and verify button are refreshed afterwards.
        /// </summary>
        public void StartPairingClicked()
        {
            if (_view.DefaultMerchantID == String.Empty || _view.DefaultTerminalID == String.Empty)
                _view.ShowMessage("Please enter a MerchantID and a TerminalID before Pairing");
            else
            {
                SaveConfiguration();
                _view.StartPairing();
                UpdateKeyStatus();
                EnableVerifyKeyButtonIfNeccesary();
            }
        }

        public void VerifyPairingClicked()
        {
            SaveConfiguration();
            _view.VerifyPairing();
        }

        public void CloseClicked()
        {
            SaveConfiguration();
        }

        /// <summary>
        /// The watcher is started or stopped before FileWatcherInterfaceEnabled is saved, because
        /// the comparison is between the view and the still unsaved configuration value. The shared
        /// MID/TID value is built last, from the configuration's MerchantID and TerminalID.
        /// </summary>
        private void SaveConfiguration()
        {
            if (FileWatcherAvailableOnPlatform && AdminUser() && _view.FileWatcherInterfaceEnabled != _config.FileWatcherInterfaceEnabled)
                StartStopFileWatcher();

            SaveConfigItem("DefaultTerminalID");
            SaveConfigItem("DefaultMerchantID");
            SaveConfigItem("PosName");
            SaveConfigItem("PrinterType");
            if (FileWatcherAvailableOnPlatform && AdminUser())
                SaveConfigItem("FileWatcherInterfaceEnabled");

            CheckIfFileWatcherStartNeeded();
            SaveMidTidToSharedRegistryLocation(GetConfigValue("MerchantID"), GetConfigValue("TerminalID"));
        }

        /// <summary>
        /// Starts the watcher only when it is enabled and MerchantID, TerminalID and TerminalKey
        /// are all set. It runs after every save, so StartFileWatcher can be called here even right
        /// after StartStopFileWatcher called it.
        /// </summary>
        private void CheckIfFileWatcherStartNeeded()
        {
            if (FileWatcherAvailableOnPlatform && _config.FileWatcherInterfaceEnabled
                     && !String.IsNullOrEmpty(_config.MerchantID) && !String.IsNullOrEmpty(_config.TerminalID) && !String.IsNullOrEmpty(_config.TerminalKey))
                _fileWatcherManager.StartFileWatcher();
        }

        private void StartStopFileWatcher()
        {
            if (_view.FileWatcherInterfaceEnabled)
                _fileWatcherManager.StartFileWatcher();
            else
                _fileWatcherManager.StopFileWatcher();
        }

        /// <summary>
        /// Stores "mid,tid", e.g. mid 123 and tid 45 give "123,45". If either is null or empty, an
        /// empty string is stored instead.
        /// </summary>
        public void SaveMidTidToSharedRegistryLocation(string mid, string tid)
        {
            string midTid = string.Empty;
            if (!String.IsNullOrEmpty(mid) && !String.IsNullOrEmpty(tid))
                midTid = string.Format("{0},{1}", mid, tid);
            SaveConfigItem("SharedMidTid", midTid);
        }

        /// <summary>
        /// The view and the configuration must both expose a public property with this name. The
        /// view's value is read by reflection and passed on as object.
        /// </summary>
        public void SaveConfigItem(string propertyName)
        {
            PropertyInfo viewInfo = _view.GetType().GetProperty(propertyName);
            object newValue = viewInfo.GetValue(_view, null);
            SaveConfigItem(propertyName, newValue);
        }

        /// <summary>
        /// Compares the configuration's current value with the new one using the default equality
        /// comparer. Called from the overload above, T is object, so this falls back to
        /// object.Equals, and an unchanged value is neither set nor logged.
        /// </summary>
        private void SaveConfigItem<T>(string propertyName, T newValue)
        {
            PropertyInfo configInfo = _config.GetType().GetProperty(propertyName);
            T oldValue = (T) configInfo.GetValue(_config, null);

            if (!EqualityComparer<T>.Default.Equals(newValue, oldValue))
            {
                configInfo.SetValue(_config, newValue, null);
                LogConfigSettingChanged(propertyName, oldValue.ToString(), newValue.ToString());
            }
        }

        private void LogConfigSettingChanged(string memberName, string oldSetting, string newSetting)
        {
            _logger.InfoFormat("Config: {0} changed from '{1}' to '{2}'", memberName, oldSetting, newSetting);
        }

        /// <summary>
        /// The merchant and terminal IDs are read from the view, not the saved configuration, while
        /// the key is read from the configuration.
        /// </summary>
        private void EnableVerifyKeyButtonIfNeccesary()
        {
            _view.VerifyButtonEnabled = !String.IsNullOrEmpty(_view.DefaultMerchantID) && !String.IsNullOrEmpty(_view.DefaultTerminalID)
                                        && !String.IsNullOrEmpty(_config.TerminalKey);
        }

        public void PairingTabClicked()
        {
            EnableVerifyKeyButtonIfNeccesary();
        }

        /// <summary>
        /// Uses a local worker, and LogUploadUpdateComplete casts its Result to String for the
        /// view.
        /// </summary>
        public void UploadLogsClicked()
        {
            _view.ShowUploadingLogs();
            BackgroundWorker bgLogUploader = new BackgroundWorker();
            bgLogUploader.DoWork += _logUploader.UploadLogs;
            bgLogUploader.RunWorkerCompleted += LogUploadUpdateComplete;
            bgLogUploader.RunWorkerAsync();
        }

        private void LogUploadUpdateComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            _view.UploadingLogsComplete((String) e.Result);
        }

        private void UpdateKeyStatus()
        {
            _view.KeyStatus = String.IsNullOrEmpty(_config.TerminalKey) ? "No key set" : "Pairing key set";
        }

        public void WarnToPairTerminalAgainMID()
        {
            if (HasSettingBeenChanged(_view.DefaultMerchantID, _config.DefaultMerchantID))
                _view.ShowMessage("Please remember to pair with the terminal after changing the Merchant ID.");
        }

        public void WarnToPairTerminalAgainTID()
        {
            if (HasSettingBeenChanged(_view.DefaultTerminalID, _config.DefaultTerminalID))
                _view.ShowMessage("Please remember to pair with the terminal after changing the Terminal ID.");
        }

        /// <summary>
        /// A null or empty configured value never counts as changed. For example, configured "" and
        /// view "123" returns false, while configured "100" and view "123" returns true.
        /// </summary>
        private bool HasSettingBeenChanged(string viewSetting, string configSetting)
        {
            bool theSettingHasChanged = false;
            if (!String.IsNullOrEmpty(configSetting))
                theSettingHasChanged = viewSetting != configSetting;
            return theSettingHasChanged;
        }

        /// <summary>
        /// Reads a configuration property by name and casts it to string; SaveConfiguration uses it
        /// for MerchantID and TerminalID.
        /// </summary>
        public string GetConfigValue(string propertyName)
        {
            PropertyInfo configInfo = _config.GetType().GetProperty(propertyName);
            return (string) configInfo.GetValue(_config, null);
        }

        private bool AdminUser()
        {
            return _userPermissions.IsAdministrator;
        }
    }
}
