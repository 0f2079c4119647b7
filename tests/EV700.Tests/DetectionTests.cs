/*
 * Drives the IPSettingCtrl dialog modally, the way the program shows it, while a WinForms timer
 * acts on it between messages until it closes. Show runs each test's step on every tick and
 * answers any message box first. It also closes the dialog after 90 seconds, so a stuck test fails
 * on its assertions instead of hanging. The tests cover three cases: a detection that returns the
 * found device's address, ports and version; an update of an older firmware; and an update that
 * ends with the no-reply error text.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.NetworkConfig;
using MELDARIA.NetworkConfig;
using Xunit;

namespace EV700.Tests
{
    /// <summary>001 with 002, 003 and 004: device detection and the firmware update through IPSettingCtrl.</summary>
    public class DetectionTests
    {
        /// <summary>
        /// Finds a control by name anywhere below the form; Single throws when no control or more
        /// than one has that name, so a renamed control fails the test at once.
        /// </summary>
        private static T Control<T>(Form form, string sName) where T : Control
        {
            return (T)form.Controls.Find(sName, true).Single();
        }

        /// <summary>
        /// Shows the dialog as the program does, with its dispatcher running, and acts on it every
        /// 100 ms until it closes; a message box is answered OK. A step that opens a modal window
        /// posts its click, so that the timer can go on.
        /// </summary>
        private static DialogResult Show(IPSettingCtrl dlg, Action<IPSettingCtrl> step)
        {
            EV700Manager.Main.DispatcherPump.Start();
            // A WinForms timer ticks through the message loop of ShowDialog, so each step runs on
            // the dialog's own thread between its messages.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Message boxes are matched by type name and handled before the step, so the step
                // never runs while one blocks the dialog.
                Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (message != null)
                {
                    message.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
                else
                {
                    // The step runs on every tick until the dialog closes, so each step checks the
                    // dialog's state before it acts.
                    step(dlg);
                }
            };
            timer.Start();
            // The limit timer checks once a second and closes the dialog after the 90-second
            // deadline; ShowDialog then returns and the assertion on OK reports the failure.
            DateTime end = DateTime.Now.AddSeconds(90);
            Timer limit = new Timer { Interval = 1000 };
            limit.Tick += (s, e) => { if (DateTime.Now > end) { dlg.Close(); } };
            limit.Start();
            DialogResult result = dlg.ShowDialog();
            // Both timers are stopped after the dialog returns, so they do not act on windows that
            // a later test shows on this thread.
            timer.Stop();
            limit.Stop();
            return result;
        }

        [Fact]
        public void DetectionFindsTheDeviceReadsItsVersionAndPortsAndReturnsIt()
        {
            DeviceStandIn device = DeviceStandIn.Instance;
            // Sets the local address that the detection uses to DeviceStandIn.Card.
            SelectLocalIPDlg.SetLocalIPAddress(DeviceStandIn.Card.ToString());
            IPSettingCtrl dlg = new IPSettingCtrl(new TCPIPSettingCollection(), new TCPIPSettingCollection());
            DialogResult result = Show(dlg, d =>
            {
                ListBox connectable = Control<ListBox>(d, "lstConnectable");
                // The first device is selected only while nothing is selected, so later ticks
                // leave the selection as it is.
                if (connectable.Items.Count > 0 && connectable.SelectedIndex < 0)
                {
                    connectable.SelectedIndex = 0;
                }
                Button connect = Control<Button>(d, "btnConnect");
                if (connect.Enabled)
                {
                    connect.PerformClick();
                }
            });
            // A connect that succeeds ends the dialog with OK. TargetResult then holds the
            // device's address, both of its ports, the expected version value and a target that is
            // not wide-area.
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(DeviceStandIn.Address, dlg.TargetResult.HostAddress);
            Assert.Equal(device.CmdPort, dlg.TargetResult.ControlPortNo);
            Assert.Equal(device.FtpPort, dlg.TargetResult.FTPControlPortNo);
            Assert.Equal(0x01040000u, dlg.TargetResult.VersionNo);
            Assert.False(dlg.TargetResult.IsWideArea);
        }

        [Fact]
        public void AnOlderFirmwareIsUpdatedAndTheNewVersionIsReturned()
        {
            using (DeviceStandIn device = DeviceStandIn.Another("--version 1.03.00 --update-version 1.04.00"))
            {
                // This constructor takes the device's address and command port directly, without a
                // search.
                IPSettingCtrl dlg = new IPSettingCtrl(DeviceStandIn.Address, (ushort)device.CmdPort);
                // Zero marks that the update has not been clicked yet; after the click it holds
                // the version the dialog showed before the update.
                uint before = 0;
                DialogResult result = Show(dlg, d =>
                {
                    Button update = Control<Button>(d, "btnUpdate");
                    if (update.Enabled && before == 0)
                    {
                        before = d.TargetResult.VersionNo;
                        // The click is posted rather than made inside the tick, because the update
                        // opens a modal window; a direct click would hold this tick until that
                        // window closed.
                        d.BeginInvoke(new Action(update.PerformClick));
                    }
                });
                Assert.Equal(DialogResult.OK, result);
                // The version before the update is below Identification.FirmVersion, and
                // afterwards the dialog reports the newer version value.
                Assert.True(before < Identification.FirmVersion);
                Assert.Equal(0x01040000u, dlg.TargetResult.VersionNo);
                Assert.Equal(device.CmdPort, dlg.TargetResult.ControlPortNo);
            }
        }

        [Fact]
        public void AnUpdateOfADeviceThatStopsAnsweringEndsWithItsError()
        {
            using (DeviceStandIn device = DeviceStandIn.Another("--mute-command 4"))
            {
                IPSettingCtrl dlg = new IPSettingCtrl(DeviceStandIn.Address, (ushort)device.CmdPort);
                // Guards the click so the update starts only once; after that, the step only
                // watches the status label.
                bool started = false;
                Show(dlg, d =>
                {
                    Button update = Control<Button>(d, "btnUpdate");
                    Label status = Control<Label>(d, "lblUpdateStatus");
                    if (update.Enabled && !started)
                    {
                        started = true;
                        d.BeginInvoke(new Action(update.PerformClick));
                    }
                    else if (started && status.Text == IPSettingCtrl.ErrorText(MELDARIA.FirmUpdate.ERRORCODE.NOREPLY))
                    {
                        // Closes the dialog as soon as the label shows the no-reply error text;
                        // otherwise the 90-second limit would close it.
                        d.Close();
                    }
                });
                // A form shown with ShowDialog is not disposed when it closes, so its label can
                // still be read here.
                Assert.Equal(IPSettingCtrl.ErrorText(MELDARIA.FirmUpdate.ERRORCODE.NOREPLY), Control<Label>(dlg, "lblUpdateStatus").Text);
            }
        }
    }
}
