/*
 * Hosts the loader's main window. The constructor builds the language list, wires the startup
 * control's deviceSelected event and restores the saved language. On load, a modal server-check
 * dialog decides whether to open the main control at once, exit, or leave the startup control up
 * for the user's device choice. Activate_UserControlMain is the single entry to the main control.
 * It is reached from Window_Loaded or from deviceSelected, and it shows update notices based on
 * release dates and the stored exit reason. Closing saves settings, and changing the language sets
 * the UI culture and persists it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Threading;
using System.Windows;
using System.Windows.Input;

using DalteMex.LoaderAppLayer;
using DalteMex.LoaderUICommon;
using DalteMex.LoaderUICommon.Dialogs;
using DalteMex.Utilities;
using App.Singletons;

namespace DalteMex.LoaderUI
{
    /// <summary>
    /// Interaction logic for WindowMain.xaml
    /// </summary>
    public partial class WindowMain : Window
    {
        /// <summary>
        /// This reads a static field, so every instance reports the same value; the constructor
        /// passes it to the first log startup call.
        /// </summary>
        public string AppVersion
        {
            get { return _appVersion; }
        }

        /// <summary>
        /// This returns the same list instance as _languageList, so callers see and can change the
        /// entries built in the constructor.
        /// </summary>
        public List<LanguageInfo> LanguageList
        {
            get
            {
                return _languageList;
            }
        }

        public List<LanguageInfo> _languageList;
        private WindowDownloadSoftwareDialog showDownloadDialog;
        private static string _appVersion;
        /// <summary>
        /// The list is filled before InitializeComponent, and the event wiring and combo setup come
        /// after it, because startupControl and languageComboBox exist only once it has run.
        /// </summary>
        public WindowMain()
        {
            _languageList = new List<LanguageInfo>();
            InitializeLanguageList();
            InitializeComponent();

            UsbInterfaceBootloader.LogWritingStartup(AppPaths.PATH_LOGS, AppVersion);
            UsbInterfaceBootloader.LogWritingStartup(this, AppPaths.FILE);
            UsbInterfaceBootloader.LogWritingStartup(this, AppPaths.FUNC);
            UsbInterfaceBootloader.LogWritingStartup(this, AppPaths.MODEL);
            UsbInterfaceBootloader.LogWritingStartup(this, AppPaths.METHOD);
            this.Icon = this.GetIconImage();
            UsbInterfaceBootloader.LogWritingStartup(this, AppPaths.UPDATE);

            Logging.AppPath = AppPaths.GetAppDirectory(this);
            // Picking a device on the startup control calls Activate_UserControlMain through this
            // subscription.
            startupControl.deviceSelected += new UserControlStartup.DeviceSelectedCallback(this.Activate_UserControlMain);

            IntializeLanguageCombo();
        }

        /// <summary>
        /// Appends entries in a fixed order. Twelve are added unconditionally, then Korean, Chinese
        /// (traditional) and a final Language entry are each added on every path. The list
        /// therefore always ends with 15 entries.
        /// </summary>
        private void InitializeLanguageList()
        {
            string resourceNamespace = "DalteMex.LoaderUI";
            // English (US) must stay first, because IntializeLanguageCombo falls back to index 0.
            // Resource names are namespace + ".img." + file, e.g.
            // "DalteMex.LoaderUI.img.USstates.tiff".
            _languageList.Add(
                new LanguageInfo(
                    "English (US)",
                    "en-US",
                    resourceNamespace + ".img.USstates.tiff"));

            _languageList.Add(
                new LanguageInfo(
                   "French",
                    "fr-FR",
                    resourceNamespace + ".img.FrEnflag.tiff"));

            _languageList.Add(
                new LanguageInfo(
                    "German",
                    "de-DE",
                    resourceNamespace + ".img.DEflag.tiff"));

            _languageList.Add(
                new LanguageInfo(
                    "Spanish",
                    "es-ES",
                    resourceNamespace + ".img.ESflag.tiff"));

            _languageList.Add(
                new LanguageInfo(
                    "Italian",
                    "it-IT",
                    resourceNamespace + ".img.ITAflag.tiff"));

            _languageList.Add(
                new LanguageInfo(
                    "Dutch",
                    "nl-NL",
                    resourceNamespace + ".img.Dutchflag.tiff"));

            _languageList.Add(
                new LanguageInfo(
                    "Portuguese",
                    "pt-PT",
                    resourceNamespace + ".img.Portu.tiff"));

            _languageList.Add(
                new LanguageInfo(
                    "Polish",
                    "pl-PL",
                    resourceNamespace + ".img.Polish.tiff"));

            _languageList.Add(
                new LanguageInfo(
                    "Chinese (simplified)",
                    "zh-CN",
                    resourceNamespace + ".img.Zhflag.tiff"));
            _languageList.Add(
                new LanguageInfo(
                    "Japanese",
                    "ja-JP",
                    resourceNamespace + ".img.Jpanflag.tiff"));
            _languageList.Add(
                new LanguageInfo(
                    "Russian",
                    "ru-RU",
                    resourceNamespace + ".img.Russian.tiff"));
            _languageList.Add(
                new LanguageInfo(
                    "Greek",
                    "el-GR",
                    resourceNamespace + ".img.ell.tiff"));

            // Each probe creates System.Drawing.Font objects for a requested family and compares
            // the resulting Name with that request.
            System.Drawing.Font fontKoreanFirst = new System.Drawing.Font(
                "戻る", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            System.Drawing.Font fontKoreanSecond = new System.Drawing.Font(
                "すべて実行", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            // Both branches add the identical Korean entry, so Korean follows Greek whichever way
            // the check goes.
            if (fontKoreanFirst.Name == "戻る" ||
                fontKoreanSecond.Name == "すべて実行")
            {
                _languageList.Add(
                    new LanguageInfo(
                        "Korean",
                        "ko-KR",
                        resourceNamespace + ".img.Koreanflag.tiff"));
            }
            else
            {
                _languageList.Add(
                    new LanguageInfo(
                        "Korean",
                        "ko-KR",
                        resourceNamespace + ".img.Koreanflag.tiff"));
            }
            // The fonts are disposed right after the check because they hold GDI+ handles.
            fontKoreanFirst.Dispose();
            fontKoreanSecond.Dispose();

            System.Drawing.Font fontTaiwanFirst = new System.Drawing.Font(
                "回復出廠設定", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            System.Drawing.Font fontTaiwanSecond = new System.Drawing.Font(
                "燒錄", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            System.Drawing.Font fontTaiwanThird = new System.Drawing.Font(
                "執行全部", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            // As with Korean, both branches add the same Chinese (traditional) entry.
            if (fontTaiwanFirst.Name == "▲" ||
                fontTaiwanSecond.Name == "▲" ||
                fontTaiwanThird.Name == "▲")
            {
                _languageList.Add(
                    new LanguageInfo(
                        "Chinese (traditional)",
                        "zh-TW",
                        resourceNamespace + ".img.Zh_TW.tiff"));
            }
            else
            {
                _languageList.Add(
                    new LanguageInfo(
                        "Chinese (traditional)",
                        "zh-TW",
                        resourceNamespace + ".img.Zh_TW.tiff"));
            }
            fontTaiwanFirst.Dispose();
            fontTaiwanSecond.Dispose();
            fontTaiwanThird.Dispose();

            System.Drawing.Font fontLastFirst = new System.Drawing.Font(
                "FontName1", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            System.Drawing.Font fontLastSecond = new System.Drawing.Font(
                "FontName2", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            // The early-return branch disposes both fonts itself before returning, so the fonts
            // are released on either path.
            if (fontLastFirst.Name == "FontName1" ||
                fontLastSecond.Name == "FontName2")
            {
                fontLastFirst.Dispose();
                fontLastSecond.Dispose();
                // This last entry reuses the en-US code and the US image, so two entries share the
                // code en-US.
                _languageList.Add(
                    new LanguageInfo(
                        "Language",
                        "en-US",
                        resourceNamespace + ".img.USstates.tiff"));
                return;
            }
            fontLastFirst.Dispose();
            fontLastSecond.Dispose();
            _languageList.Add(
                new LanguageInfo(
                    "Language",
                    "en-US",
                    resourceNamespace + ".img.USstates.tiff"));
        }

        /// <summary>
        /// The loop does not stop at a match, so the last entry with the saved code wins. For en-US
        /// this selects the final Language entry at index 14, not English (US) at index 0. A null
        /// or unknown code matches nothing, and the fallback below applies.
        /// </summary>
        private void IntializeLanguageCombo()
        {
            string lang = Properties.Settings.Default.LanguageCode;
            bool bFoundLang = false;

            foreach (LanguageInfo li in _languageList)
            {
                if (li.Code.Equals(lang))
                {
                    languageComboBox.SelectedValue = li;
                    bFoundLang = true;
                }
            }
            // if code is new (not in list) set default to us-en
            if (!bFoundLang)
            {
                languageComboBox.SelectedValue = _languageList[0];
            }
        }

        /// <summary>
        /// Entered from Window_Loaded and through startupControl.deviceSelected after a target is
        /// picked.
        /// </summary>
        private void Activate_UserControlMain()
        {
            // mainControl is shown and startupControl hidden before the notices, which are modal
            // and block until dismissed.
            mainControl.Visibility = Visibility.Visible;
            startupControl.Visibility = Visibility.Hidden;
            mainControl.SetCurrentAppLanguage();

            // This holds the result of ReadFirmwareVersionAppMode, where 0 is taken as a
            // successful read into the 512-byte buffer.
            int flag = 0;
            byte[] buffer = new byte[512];
            // This latches true after the first successful read, so later branches skip the call.
            // A failed read is tried again by the exit-reason branch.
            bool firmwareExists = false;

            DateTime parentReleaseDate, childReleaseDate;

            // The release-date comparison is skipped entirely when the registration data has no
            // parent release date.
            if (BootloaderData.RegData.ParentReleaseDate != null)
            {
                // DateTime.Parse uses the current culture and throws FormatException on text it
                // can't parse; nothing in this method catches it.
                parentReleaseDate = DateTime.Parse(BootloaderData.RegData.ParentReleaseDate);
                childReleaseDate = DateTime.Parse(BootloaderData.ReleaseDate);

                // The old-app notice appears only when the parent's date is strictly later than
                // this build's date; equal dates show nothing.
                if (parentReleaseDate > childReleaseDate)
                {
                    if (firmwareExists == false)
                    {
                        // Call to get firmware version
                        flag = UsbCommunication.ReadFirmwareVersionAppMode(buffer);

                        if (flag == 0)
                        {
                            firmwareExists = true;
                        }
                    }

                    if (firmwareExists == true)
                    {
                        // A successful firmware read selects the Error_ string with true, and a
                        // failed one selects the Str_ string with false.
                        WindowMessageBoxDialog dialog =
                         new WindowMessageBoxDialog(
                             Properties.Strings.Title_AppUpdate,
                             Properties.Strings.Error_OldAppVersion, true);
                        dialog.Owner = Window.GetWindow(this);
                        dialog.ShowDialog();
                    }
                    else
                    {
                        WindowMessageBoxDialog dialog =
                            new WindowMessageBoxDialog(
                                Properties.Strings.Title_AppUpdate,
                                Properties.Strings.Str_Error_OldAppVersion, false);
                        dialog.Owner = Window.GetWindow(this);
                        dialog.ShowDialog();
                    }
                }
            }

            // This check is independent of the date check above, so two notices can appear in a
            // row. The silent and non-silent exit reasons are handled the same way here.
            if (AppSettingsProvider.Default.ExitReason.Equals(ExitReason.OLD_FIRMWARE) ||
                AppSettingsProvider.Default.ExitReason.Equals(ExitReason.OLD_FIRMWARE_SILENT))
            {
                if (firmwareExists == false)
                {
                    // Call to get firmware version
                    flag = UsbCommunication.ReadFirmwareVersionAppMode(buffer);

                    if (flag == 0)
                    {
                        firmwareExists = true;
                    }
                }

                if (firmwareExists == true)
                {
                    WindowMessageBoxDialog dialog =
                    new WindowMessageBoxDialog(
                        Properties.Strings.Title_AppUpdate,
                        Properties.Strings.Error_OldFirmwareVersion, true);
                    dialog.Owner = Window.GetWindow(this);
                    dialog.ShowDialog();
                }
                else
                {
                    WindowMessageBoxDialog dialog =
                    new WindowMessageBoxDialog(
                        Properties.Strings.Title_AppUpdate,
                        Properties.Strings.Str_Error_OldFirmwareVersion, false);
                    dialog.Owner = Window.GetWindow(this);
                    dialog.ShowDialog();
                }
            }
            else if (AppSettingsProvider.Default.ExitReason.Equals(ExitReason.OLD_APP) ||
                     AppSettingsProvider.Default.ExitReason.Equals(ExitReason.OLD_APP_SILENT))
            {
                if (firmwareExists == false)
                {
                    // Call to get firmware version
                    flag = UsbCommunication.ReadFirmwareVersionAppMode(buffer);

                    if (flag == 0)
                    {
                        firmwareExists = true;
                    }
                }

                if (firmwareExists == true)
                {
                    WindowMessageBoxDialog dialog =
                        new WindowMessageBoxDialog(
                            Properties.Strings.Title_AppUpdate,
                            Properties.Strings.Error_OldAppVersion, true);
                    dialog.Owner = Window.GetWindow(this);
                    dialog.ShowDialog();
                }
                else
                {
                    WindowMessageBoxDialog dialog =
                       new WindowMessageBoxDialog(
                           Properties.Strings.Title_AppUpdate,
                           Properties.Strings.Str_Error_OldAppVersion, false);
                    dialog.Owner = Window.GetWindow(this);
                    dialog.ShowDialog();
                }
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // This is overwritten by Window_Select when the user later picks a target on the
            // startup control.
            BootloaderData.RegData.AppParam = AppPaths.PARAM_OPERATION_LOADER;

            // On the UI thread this runs inline. The wait cursor stays until something clears
            // Mouse.OverrideCursor, for example UserControlStartup.ChangeState(Idle).
            Dispatcher.Invoke((Action)(() =>
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            }));

            startupControl.SetProgressVisible(true);
            WindowCheckServerDialog checkServerDialog = new WindowCheckServerDialog();
            checkServerDialog.Owner = Window.GetWindow(this);
            // ShowDialog blocks until the check dialog closes and sets DialogResult.
            checkServerDialog.ShowDialog();

            // A DialogResult of null or false opens the main control at once. If the check returns
            // true and the version check passes, neither branch runs and the startup control stays
            // up for the user's choice.
            if (checkServerDialog.DialogResult != true)
            {
                startupControl.SetProgressVisible(false);
                Activate_UserControlMain();
            }
            else if (checkServerDialog.IsServerDLLVersionCheckFailed())
            {
                // A mandatory-update notice: answering false exits the app, while true or null
                // goes on to the main control.
                WindowMessageBoxDialog dialog =
                    new WindowMessageBoxDialog(
                        Properties.Strings.Title_AppUpdate,
                        Properties.Strings.Str_Error_AppUpdateRequired, false);
                dialog.Owner = Window.GetWindow(this);
                dialog.ShowDialog();
                if (dialog.DialogResult == false)
                {
                    ExitApp();
                }
                else
                {
                    startupControl.SetProgressVisible(false);
                    Activate_UserControlMain();
                }
            }
            // This hides the progress indicator on every path, including after ExitApp has run.
            startupControl.SetProgressVisible(false);
        }

        /// <summary>
        /// Close raises Window_Closing, which saves the settings before Shutdown(0) ends the
        /// application with exit code 0.
        /// </summary>
        private void ExitApp()
        {
            Close();

            try
            {
                Application.Current.Shutdown(0);
            }
            catch { /* don't do anything more in this */ }
        }

        /// <summary>
        /// e.Cancel is never set, so the window closes even when saving or the temp-port cleanup
        /// throws.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                AppSettingsProvider.Save();
                SessionProvider.DeleteTempSerialPort();
            }
            catch { /* don't do anything more in this */ }
        }

        #region control_events
        /// <summary>
        /// The chosen code sets the UI thread's CurrentUICulture for later localized lookups. It is
        /// also saved so that IntializeLanguageCombo selects it on the next start.
        /// </summary>
        private void comboBoxLanguage_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var li = languageComboBox.SelectedValue as LanguageInfo;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(li.Code);
            Properties.Settings.Default.LanguageCode = li.Code;
            Properties.Settings.Default.Save();
        }
        #endregion
    }
}
