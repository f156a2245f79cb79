/*
 * Shows the first screen, where the user picks one of three device targets. Each target button
 * builds a parameter string and stores it as AppParam on BootloaderData.RegData. It then raises
 * deviceSelected, which WindowMain handles by switching to its main control. ChangeState marks the
 * UI busy around that call and idle after it. While the control is loaded, a USB monitor watches
 * the device interface and opens or closes a disconnected notice on the control's dispatcher
 * thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shell;
using System.Windows.Threading;

using DalteMex.DataTypes;
using DalteMex.LoaderAppLayer;
using DalteMex.LoaderUICommon;
using DalteMex.LoaderUICommon.Dialogs;
using App.Singletons;
using Singletons;

namespace DalteMex.LoaderUI
{
    /// <summary>
    /// Interaction logic for UserControlStartup.xaml
    /// </summary>
    public partial class UserControlStartup : UserControl
    {
        /// <summary>
        /// Idle enables the panel and hides the progress indicator; Active disables the panel and
        /// shows a wait cursor and indeterminate taskbar progress.
        /// </summary>
        private enum StartupState
        {
            Idle,
            Active
        }

        internal delegate void DeviceSelectedCallback();
        /// <summary>
        /// Raised synchronously by Window_Select; WindowMain subscribes Activate_UserControlMain to
        /// it.
        /// </summary>
        internal event DeviceSelectedCallback deviceSelected;

        /// <summary>
        /// Written only by ChangeState, whose switch then reads it to update the UI.
        /// </summary>
        private StartupState state;
        private AppSettingsProvider settings;
        private RegistrationData registrationData;
        private WindowRebootingPleaseWait windowRebootingDialog;
        private UsbDeviceMonitor deviceMonitor;
        /// <summary>
        /// This field is static, so one disconnected-notice window is shared by every instance. It
        /// is reused while set and cleared when that window closes.
        /// </summary>
        private static WindowSmartProDisconnected windowDeviceDisconnected = null;

        /// <summary>
        /// The progress indicator can be hidden only after InitializeComponent, because the named
        /// controls exist only from then on.
        /// </summary>
        public UserControlStartup()
        {
            settings = AppSettingsProvider.Default;

            InitializeComponent();

            progress.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The Active state lasts only while the deviceSelected handlers run, since they are called
        /// synchronously. If a handler throws, ChangeState(Idle) is skipped and the panel stays
        /// disabled.
        /// </summary>
        private void Window_Select(string appParam)
        {
            ChangeState(StartupState.Active);
            registrationData = BootloaderData.RegData;
            registrationData.AppParam = appParam;
            RaiseDeviceSelectedEvent();
            ChangeState(StartupState.Idle);
        }

        /// <summary>
        /// The device is watched while the control is loaded: its removal shows the disconnected
        /// warning, and its return closes a warning that is up.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            deviceMonitor = new UsbDeviceMonitor(UsbCommunication.DeviceInterfaceGuid);
            deviceMonitor.AddDeviceChangedHandler(new EventHandler<DeviceChangeEventArgs>(DeviceMonitor_DeviceChanged));
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The monitor is disposed on unload and rebuilt in UserControl_Loaded, so each load
            // gets a fresh one.
            deviceMonitor.Dispose();
            deviceMonitor = null;
        }

        private void DeviceMonitor_DeviceChanged(object sender, DeviceChangeEventArgs e)
        {
            // A removal always shows the notice, while an attach closes it only when one is open.
            if (!e.IsAttach)
            {
                ShowDeviceDisconnectedWarning();
            }
            else if (windowDeviceDisconnected != null)
            {
                CloseDeviceDisconnectedWarning();
            }
        }

        private void Button_Select_AD100Classic(object sender, RoutedEventArgs e)
        {
            // The parameter is a target constant followed by the idle-operation constant; the
            // three buttons differ only in the target part.
            Window_Select(AppPaths.PARAM_DATA_TARGET_NORMAL + AppPaths.PARAM_OPERATION_IDLE);
        }

        private void Button_Select_AD100Pro(object sender, RoutedEventArgs e)
        {
            Window_Select(AppPaths.PARAM_DATA_TARGET_PRO + AppPaths.PARAM_OPERATION_IDLE);
        }

        private void Button_Select_SmartPro(object sender, RoutedEventArgs e)
        {
            Window_Select(AppPaths.PARAM_DATA_TARGET_SPICEWORK + AppPaths.PARAM_OPERATION_IDLE);
        }

        private void BeginShowRebootingDialog(bool show)
        {
            // BeginInvoke queues the call and returns at once, so the caller is not blocked by the
            // modal ShowDialog that follows.
            Dispatcher.BeginInvoke(new Action(ShowRebootingDialog));
        }

        private void BeginCloseRebootingDialog()
        {
            Dispatcher.BeginInvoke(new Action(CloseRebootingDialog));
        }

        private void ShowDeviceDisconnectedWarning()
        {
            // Invoke blocks the calling thread until the notice has been shown on the UI thread.
            Dispatcher.Invoke(new Action(ShowDeviceDisconnectedWindow));
        }

        private void CloseDeviceDisconnectedWarning()
        {
            Dispatcher.Invoke((Action)delegate()
            {
                // Clearing the field here as well as in the Closed handler leaves it null, so a
                // later removal builds a new window.
                windowDeviceDisconnected.Close();
                windowDeviceDisconnected = null;
            });
        }

        private void ShowRebootingDialog()
        {
            windowRebootingDialog = new WindowRebootingPleaseWait();
            windowRebootingDialog.Owner = Window.GetWindow(this);
            // ShowDialog blocks but keeps the dispatcher pumping, so a CloseRebootingDialog queued
            // by BeginCloseRebootingDialog can still run and end it.
            windowRebootingDialog.ShowDialog();
        }

        private void CloseRebootingDialog()
        {
            if (windowRebootingDialog != null)
            {
                windowRebootingDialog.Close();
            }
        }

        private void ShowDeviceDisconnectedWindow()
        {
            if (windowDeviceDisconnected == null)
            {
                windowDeviceDisconnected = new WindowSmartProDisconnected();
                // A closed window can't be shown again, so closing it, by the user too, clears
                // the field.
                windowDeviceDisconnected.Closed += delegate { windowDeviceDisconnected = null; };
            }
            // The owner is reset on every call, and Show is non-modal; repeated removals re-show
            // the one existing window instead of opening more.
            windowDeviceDisconnected.Owner = Window.GetWindow(this);
            windowDeviceDisconnected.Show();
        }

        /// <summary>
        /// Internal method to sync the UI with the control state
        /// </summary>
        /// <param name="state">the control state</param>
        private void ChangeState(StartupState state)
        {
            // The host window must have a TaskbarItemInfo, because both branches dereference it.
            this.state = state;

            switch (this.state)
            {
            case StartupState.Idle:
                {
                    rootPanel.IsEnabled = true;
                    progress.Visibility = Visibility.Hidden;
                    Mouse.OverrideCursor = null;
                    Window.GetWindow(this).TaskbarItemInfo.ProgressState =
                        TaskbarItemProgressState.Normal;
                    // Resetting the value to 0 clears any progress left from earlier runs.
                    Window.GetWindow(this).TaskbarItemInfo.ProgressValue = 0.0;

                    break;
                }
            case StartupState.Active:
                {
                    rootPanel.IsEnabled = false;
                    progress.Visibility = Visibility.Visible;
                    // Mouse.OverrideCursor applies across the whole application, so the Idle
                    // branch must set it back to null.
                    Mouse.OverrideCursor = Cursors.Wait;
                    Window.GetWindow(this).TaskbarItemInfo.ProgressState =
                        TaskbarItemProgressState.Indeterminate;
                    break;
                }
            }
        }

        private void RaiseDeviceSelectedEvent()
        {
            // The null check covers the case where nothing has subscribed yet.
            if (deviceSelected != null)
            {
                deviceSelected();
            }
        }

        internal void SetProgressVisible(bool visible)
        {
            // Invoke lets this be called from any thread; on the UI thread, such as from
            // WindowMain.Window_Loaded, it runs inline.
            Dispatcher.Invoke((Action)delegate()
            {
                progress.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            });
        }
    }
}
