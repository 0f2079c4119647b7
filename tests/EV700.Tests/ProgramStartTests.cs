/*
 * Runs the whole program through its private Program.Main on an STA thread of its own and plays
 * the user from WinForms timers on that thread. Some timers answer file dialogs, message boxes,
 * logins and the detection dialog for as long as the program runs; others act once when a given
 * window shows. Each test's action runs on the GUI thread after the main window is visible and
 * ends by closing that window, and any error inside it is carried back to the test thread. Between
 * runs the static MainController and Program._MainForm are replaced, so no closed window stays
 * attached. The online tests connect to DeviceStandIn, either its shared Instance or a separate
 * one made by Another with its own options, and check the files the device ends up with.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EV700Manager;
using EV700Manager.Common;
using Xunit;

namespace EV700.Tests
{
    /// <summary>001: the program starts through Program.Main, shows its main window and ends.</summary>
    public class ProgramStartTests
    {
        /// <summary>
        /// Runs Program.Main on a GUI thread of its own until its main window shows, does the action
        /// there, and waits for the program to end.
        /// </summary>
        private static void Run(string[] args, Action<MainForm> act)
        {
            // The program's data files are installed before each start.
            ProgramFiles.InstallData();
            // A program runs in one mode, and the controller starts in the screens of that mode;
            // this process may have run the other one already.
            EV700Manager.Main.MainController.Instance.dispMode = args.Length > 0 ? EV700Manager.Main.MainController.DispMode.SimpleSetting : EV700Manager.Main.MainController.DispMode.Setting;
            // The start-up notice was switched off, as its "do not show again" box does.
            string config = Path.Combine(Identification.USER_APPDATA, "config");
            // File.WriteAllText does not create folders, so the config folder is made first.
            Directory.CreateDirectory(config);
            File.WriteAllText(Path.Combine(config, "initconfig.xml"), "<INITCONFIG><STARTPOPUP>true</STARTPOPUP></INITCONFIG>");
            // An exception thrown in a timer tick would not reach xUnit. It is kept here, the
            // window is closed so Main returns, and the exception is thrown again on the test
            // thread below.
            Exception error = null;
            Thread gui = new Thread(() =>
            {
                // The timer is made on the GUI thread before Main runs, so its ticks run in the
                // message loop that Main starts on this same thread.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    MainForm form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                    // Waits until the main window exists and is visible, so the action never sees
                    // a half-built form.
                    if (form == null || !form.Visible)
                    {
                        return;
                    }
                    // Stopped before the action so the action runs only once. The action's own
                    // waits pump messages, and without the stop this tick could run again inside
                    // them.
                    timer.Stop();
                    try { act(form); }
                    catch (Exception ex) { error = ex; form.Close(); }
                };
                timer.Start();
                // Main is private and static, so it is called by reflection; its string array goes
                // in as the single element of the argument array.
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            });
            // A window that hangs fails the test below and does not keep the runner's process alive.
            gui.IsBackground = true;
            // WinForms and its common dialogs need a single-threaded apartment.
            gui.SetApartmentState(ApartmentState.STA);
            gui.Start();
            // Fails if the program has not ended within 90 seconds; the background thread is then
            // left behind rather than holding the test process open.
            Assert.True(gui.Join(90000), "the program did not end");
            // The program's process would end here; the tests that follow get a controller that
            // no closed window listens to.
            EV700Manager.Main.MainController.Instance = new EV700Manager.Main.MainController();
            // The static main-form field is cleared as well, so the next Main starts without the
            // closed window.
            typeof(Program).GetField("_MainForm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            if (error != null)
            {
                // Wrapped so the failure from inside the window keeps its own stack trace as the
                // inner exception.
                throw new Exception("in the main window", error);
            }
        }

        /// <summary>Answers the next file dialog with the path, as a user types it and presses Save or Open.</summary>
        private static void AnswerFileDialog(string path)
        {
            // A one-shot answerer. It must be armed before the click that opens the dialog,
            // because that click blocks in the dialog's modal loop until the dialog closes.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // A file dialog is recognised as a visible form whose type name contains
                // CommonDialog. Its name box is the combo box level with the File name label,
                // within 10 pixels.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.Contains("CommonDialog") && f.Visible);
                Label label = dialog?.Controls.OfType<Label>().FirstOrDefault(l => l.Text == "File name:");
                ComboBox name = label == null ? null : dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => Math.Abs(c.Top - label.Top) < 10);
                Button save = dialog?.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Save" || b.Text == "Open");
                // Until the dialog and all three controls are present, the tick waits for the next
                // one.
                if (name == null || save == null)
                {
                    return;
                }
                timer.Stop();
                // Typing the full path lets the dialog take both the folder and the name from one
                // box.
                name.Text = path;
                save.PerformClick();
            };
            timer.Start();
        }

        /// <summary>Answers the next message box of the program (a Confirm1Dialog) with its button.</summary>
        private static void AnswerMessage()
        {
            // Waits for the next visible Confirm1Dialog and clicks its OK. It has to be armed
            // before the step that shows the message.
            WhenShown<EV700Manager.UI.Confirm1Dialog>(dialog => ((Button)Find(dialog, "btnOK")).PerformClick());
        }

        /// <summary>Makes the stand-in the device that Connection > Connect connects to.</summary>
        private static void ConnectTo(DeviceStandIn device)
        {
            // The given device's address and its command, FTP and web ports become the target that
            // the connection uses.
            EV700Manager.DataManagementUnit.TargetList.instance.TargetInfo = new EV700Manager.DataManagementUnit.TargetInfo
            {
                IpAddress = DeviceStandIn.Address,
                ControlPort = device.CmdPort,
                FtpControlPort = device.FtpPort,
                HttpPort = device.WebPort,
            };
        }

        /// <summary>
        /// Answers the program's windows as a user would, every 200 ms until the program ends: a
        /// confirmation with OK, a Yes/No message box with Yes, an OK message box with OK, the login
        /// with the stand-in's user; the detection dialog connects to the first connectable device,
        /// the version-up dialog starts the update; a recording goes on until the test stops it. The
        /// list gets the text of each confirmation answered.
        /// </summary>
        private static System.Collections.Generic.List<string> AnswerAsUser()
        {
            // Collects the message text of each confirmation answered; tests read its last entry
            // to see which confirmation appeared.
            var seen = new System.Collections.Generic.List<string>();
            // Set once the update in the detection dialog has been started, so a later tick does
            // not start it again.
            bool updating = false;
            // This timer is never stopped; it keeps answering windows until the program's thread
            // ends.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // ToList takes a copy, since answering a window can close it while the loop is
                // still running.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Looked up on every form; forms without a btnOK give null here.
                    Button ok = form.Controls.Find("btnOK", true).OfType<Button>().FirstOrDefault();
                    if (form is EV700Manager.UI.ConnectionAuthenticationForm)
                    {
                        Find(form, "txtUserName").Text = DeviceStandIn.User;
                        Find(form, "txtPassword").Text = DeviceStandIn.Password;
                        // Clicks are posted with BeginInvoke, so the tick ends before the click
                        // runs and opens or closes windows.
                        form.BeginInvoke(new Action(ok.PerformClick));
                    }
                    else if (form is EV700Manager.UI.ConfirmDialog && !(form is EV700Manager.UI.WordRecDialog) && ok.Visible && form.Tag == null)
                    {
                        // The Tag marks a confirmation as answered, so one still open on the next
                        // tick is not counted twice. A WordRecDialog is left out; the recording
                        // test handles it itself.
                        form.Tag = seen;
                        seen.Add(Find(form, "lblMessage").Text);
                        form.BeginInvoke(new Action(ok.PerformClick));
                    }
                    else if (form.GetType().Name == "MessageBoxForm")
                    {
                        // The first button reading Yes or OK is clicked, so a Yes/No box is
                        // answered Yes.
                        Button answer = form.Controls.OfType<Button>().First(b => b.Text == "Yes" || b.Text == "OK");
                        form.BeginInvoke(new Action(answer.PerformClick));
                    }
                    else if (form is EV700Manager.NetworkConfig.IPSettingCtrl)
                    {
                        ListBox connectable = (ListBox)Find(form, "lstConnectable");
                        Button connect = (Button)Find(form, "btnConnect");
                        Button update = (Button)Find(form, "btnUpdate");
                        // Selects the first connectable device once, then clicks Connect whenever
                        // that button is shown and enabled.
                        if (connectable.Items.Count > 0 && connectable.SelectedIndex < 0)
                        {
                            connectable.SelectedIndex = 0;
                        }
                        if (connect.Visible && connect.Enabled)
                        {
                            connect.PerformClick();
                        }
                        // The update is posted rather than clicked in place, as the detection
                        // tests do, because it opens a modal window that would hold this tick.
                        if (update.Visible && update.Enabled && !updating)
                        {
                            updating = true;
                            form.BeginInvoke(new Action(update.PerformClick));
                        }
                    }
                }
            };
            timer.Start();
            return seen;
        }

        /// <summary>Does the action on the next window of the type once it shows, as a user would.</summary>
        private static void WhenShown<T>(Action<T> act) where T : Form
        {
            // Stopped before the action runs, so the action is done only once, on the first
            // visible window of that type.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>Runs the window's messages until the condition holds or the seconds pass.</summary>
        private static bool WaitFor(Func<bool> done, int seconds = 20)
        {
            // Twenty rounds of 50 ms make one second, so the default of 20 seconds allows up to
            // 400 rounds. DoEvents lets the program's timers, invokes and events run while the
            // test waits on the window's thread.
            for (int i = 0; i < seconds * 20 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // The condition is checked once more, so one that holds after the last round still
            // counts.
            return done();
        }

        /// <summary>
        /// Offline from the connection menu, then waits until the operation screen shows the disconnect:
        /// the socket's reader reports the close to the screen with Invoke, which fails on a closed window.
        /// </summary>
        private static void GoOffline(ToolStripMenuItem connection, Control operation)
        {
            // Item 1 of the connection menu is Offline.
            connection.DropDownItems[1].PerformClick();
            // Done when the status display shows the not-connected colour; the default 20-second
            // limit applies.
            Assert.True(WaitFor(() => Find(operation, "lblStatusDisplay").BackColor == EV700Manager.Common.Identification.COLOR_MODE_NOT_CONNECTED));
        }

        /// <summary>Selects the item of a menu list and clicks it.</summary>
        private static void Choose(ListBox list, int index)
        {
            list.SelectedIndex = index;
            // Setting SelectedIndex does not raise the Click event, so the protected OnClick is
            // invoked through reflection to raise it the way a mouse click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
        }

        /// <summary>Clicks the cell of a grid, as a user does with the mouse.</summary>
        private static void ClickCell(DataGridView grid, int row, int column)
        {
            // The current cell and the row selection are set first, as a mouse click sets them;
            // then the protected OnCellClick raises CellClick for that column and row.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.Rows[row].Selected = true;
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        private static Control Find(Control form, string sName)
        {
            // Single makes a missing or repeated control name fail the test at once.
            return form.Controls.Find(sName, true).Single();
        }

        [Fact]
        public void NormalModeShowsTheSettingScreensAndExitRemovesTheTempFolder()
        {
            // The program's temp folder: the product name under the system temp path. Exiting is
            // expected to remove it.
            string temp = Path.Combine(Path.GetTempPath(), Application.ProductName);
            Run(new string[0], form =>
            {
                Assert.Equal(MainForm.WindowSizeX, form.Width);
                // Normal mode shows four top-level menus and the three mode buttons, and it hides
                // the simple-mode panel.
                Assert.Equal(4, form.MainMenuStrip.Items.Count);
                Assert.True(Find(form, "btnSetting").Visible && Find(form, "btnOperationMonitoring").Visible && Find(form, "btnMaintenance").Visible);
                Assert.False(Find(form, "pnlBaseSimple").Visible);
                ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                string folder = ProgramFiles.NewFolder();
                // File > New, first item, creates a setting file at this path.
                AnswerFileDialog(Path.Combine(folder, "EV700.cfg"));
                ((ToolStripMenuItem)file.DropDownItems[0]).DropDownItems[0].PerformClick();
                Assert.True(File.Exists(Path.Combine(folder, "EV700.cfg")));
                // A new setting file opens on the broadcasting-system screen.
                Assert.True(Find(form, "BroadcastingSystem").Visible);
                // Creates the temp folder, so there is one for the exit to remove.
                Assert.NotNull(Program.CreateTempDirectory());
                // The last File item is Exit; the program then ends and Run returns.
                file.DropDownItems[file.DropDownItems.Count - 1].PerformClick();
            });
            Assert.False(Directory.Exists(temp));
        }

        [Fact]
        public void DeviceSettingsAreSavedOpenedAndWrittenAsCsvAndHelpShowsTheVersion()
        {
            Run(new string[0], form =>
            {
                // The save of the edit and the messages are answered.
                var answered = AnswerAsUser();
                // File menu items used below: New (0), Open (1), Save (3), Save As (4) and the CSV
                // output (5).
                ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                string first = ProgramFiles.NewFolder(), second = ProgramFiles.NewFolder();
                AnswerFileDialog(Path.Combine(first, "EV700.cfg"));
                ((ToolStripMenuItem)file.DropDownItems[0]).DropDownItems[0].PerformClick();
                // Item 1 of the equipment menu is the network screen.
                Choose((ListBox)Find(form, "listEquipMenu"), 1);
                TextBox address = (TextBox)Find(Find(form, "NetworkSetting"), "txtIPAddress");
                address.Text = "192.168.14.21";
                // Saving in place writes the first address to the first file; the second address
                // goes only to the file made by Save As.
                file.DropDownItems[3].PerformClick();
                address.Text = "192.168.14.22";
                AnswerFileDialog(Path.Combine(second, "EV700.cfg"));
                file.DropDownItems[4].PerformClick();
                // The file saved with Save As holds the saved form of the second address.
                Assert.Contains("C0A80E16", File.ReadAllText(Path.Combine(second, "EV700.cfg")));

                AnswerFileDialog(Path.Combine(first, "EV700.cfg"));
                ((ToolStripMenuItem)file.DropDownItems[1]).DropDownItems[0].PerformClick();
                // Opening the first file again brings back the address saved in it.
                Assert.Equal("192.168.14.21", address.Text);

                string csv = Path.Combine(first, MainForm.settingFileCSVDefaultFileName);
                AnswerFileDialog(csv);
                ((ToolStripMenuItem)file.DropDownItems[5]).DropDownItems[0].PerformClick();
                // The CSV export ends with the MSG_00142 confirmation, and the CSV holds the first
                // address.
                Assert.Equal(EV700Manager.Language.Resource.MSG_00142, answered.Last());
                Assert.Contains("192.168.14.21", File.ReadAllText(csv));

                ((ToolStripMenuItem)form.MainMenuStrip.Items[3]).DropDownItems[0].PerformClick();
                // The first Help item shows the version in a confirmation that AnswerAsUser
                // answers and records.
                Assert.Contains("Version " + Application.ProductVersion, answered.Last());
                form.Close();
            });
        }

        [Fact]
        public void ThePriorityOrderAndTheControlOutputsAreSavedAndOpened()
        {
            Run(new string[0], form =>
            {
                AnswerAsUser();
                ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                string folder = ProgramFiles.NewFolder();
                AnswerFileDialog(Path.Combine(folder, "EV700.cfg"));
                ((ToolStripMenuItem)file.DropDownItems[0]).DropDownItems[0].PerformClick();
                ListBox equip = (ListBox)Find(form, "listEquipMenu");
                Choose(equip, 0);
                DataGridView priority = (DataGridView)Find(form, "dgvPriority");
                // The value in row 2, column 3 before the move; after Top, it is expected in row
                // 1.
                object last = priority.Rows[2].Cells[3].Value;
                ClickCell(priority, 2, 3);
                ((Button)Find(form, "btnTop")).PerformClick();
                Assert.Equal(last, priority.Rows[1].Cells[3].Value);

                // Item 2 of the equipment menu is the control setting screen.
                Choose(equip, 2);
                DataGridView outputs = (DataGridView)Find(form, "dgvControlOut");
                outputs.Rows[0].Cells[2].Value = true;
                // A trigger type other than 0 or 1 is refused with its message.
                DataGridView activation = (DataGridView)Find(form, "dgvActivation");
                // A trigger type of 5 makes DispDataSave refuse; the cell is then set to 1 so the
                // save goes through.
                activation.Rows[0].Cells[1].Value = "5";
                Assert.False(((EV700Manager.UI.SubCtrlBase)Find(form, "ControlSettingForm")).DispDataSave(true, true));
                activation.Rows[0].Cells[1].Value = "1";
                file.DropDownItems[3].PerformClick();

                // A second new file shows the output unset, so the values checked after the open
                // below come from the saved file.
                AnswerFileDialog(Path.Combine(ProgramFiles.NewFolder(), "EV700.cfg"));
                ((ToolStripMenuItem)file.DropDownItems[0]).DropDownItems[0].PerformClick();
                Choose(equip, 2);
                Assert.False((bool)outputs.Rows[0].Cells[2].Value);
                AnswerFileDialog(Path.Combine(folder, "EV700.cfg"));
                ((ToolStripMenuItem)file.DropDownItems[1]).DropDownItems[0].PerformClick();
                // Opening the first file restores the output, the trigger type and the priority
                // order.
                Assert.True((bool)outputs.Rows[0].Cells[2].Value);
                Assert.Equal("1", activation.Rows[0].Cells[1].Value.ToString());
                Choose(equip, 0);
                Assert.Equal(last, priority.Rows[1].Cells[3].Value);
                form.Close();
            });
        }

        [Fact]
        public void AProjectIsListedGetsASoundAndItsProgramsAndOpensAgain()
        {
            Run(new string[0], form =>
            {
                AnswerAsUser();
                ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                string folder = ProgramFiles.NewFolder();
                // Item 2 of File > New makes a project named EV700T in this folder.
                AnswerFileDialog(Path.Combine(folder, "EV700T"));
                ((ToolStripMenuItem)file.DropDownItems[0]).DropDownItems[2].PerformClick();
                ListBox project = (ListBox)Find(form, "listProjectMenu");
                // Project menu item 0 is the listing screen; btnSavelisting writes its values into
                // the EV700T file.
                Choose(project, 0);
                Find(form, "txtPropertyName").Text = "Station";
                Find(form, "txtAuthor").Text = "Operator";
                Find(form, "rtxtDescription").Text = "Platform 1";
                ((RadioButton)Find(form, "rdoFortyFour")).Checked = true;
                ((Button)Find(form, "btnSavelisting")).PerformClick();
                Assert.Contains("Station", File.ReadAllText(Path.Combine(folder, "EV700T")));

                // A WAV at the project's rate goes into the first slot, plays, stops and is registered.
                Choose(project, 1);
                // A 3-second WAV at 44100 Hz, made in a folder of its own.
                string wave = ProgramFiles.Wave(Path.Combine(ProgramFiles.NewFolder(), "chime.wav"), 44100, nMilliseconds: 3000);
                DataGridView words = (DataGridView)Find(form, "dgvList");
                // Selects the file cell of slot 0 before the reference button asks for a file.
                ClickCell(words, 0, 2);
                AnswerFileDialog(wave);
                ((Button)Find(form, "btnReference")).PerformClick();
                ((Button)Find(form, "btnSet")).PerformClick();
                Assert.Equal("chime.wav", words.Rows[0].Cells[2].Value);
                // A click on column 0 toggles playing: column 5 is true while the sound plays and
                // false after the second click.
                ClickCell(words, 0, 0);
                Assert.True((bool)words.Rows[0].Cells[5].Value);
                ClickCell(words, 0, 0);
                Assert.False((bool)words.Rows[0].Cells[5].Value);
                ((Button)Find(form, "btnRegistration")).PerformClick();
                // Registration copies the sound somewhere under the project folder.
                Assert.True(Directory.GetFiles(folder, "chime.wav", SearchOption.AllDirectories).Any());

                // A program plays the sound as a chime; the emergency and the repeated program get names.
                Choose(project, 2);
                Control programs = Find(form, "ProgramForm");
                Control editor = Find(programs, "EditProgramForm");
                ((DataGridView)Find(programs, "dgvProgram")).Rows[0].Selected = true;
                Find(editor, "txtPgName").Text = "Arrival";
                ComboBox method = (ComboBox)Find(editor, "cmbPlaySystem");
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
                // handler is raised through reflection, as a user's choice would raise it.
                method.SelectedIndex = 3;
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(method, new object[] { EventArgs.Empty });
                ClickCell((DataGridView)Find(editor, "dgvSoundlist"), 0, 1);
                ((Button)Find(editor, "btnSave")).PerformClick();
                ((Button)Find(programs, "btnEmergencyPlay")).PerformClick();
                Control emergency = Find(programs, "EmgPlayItemSettingForm");
                Find(emergency, "txtPgName").Text = "Evacuation";
                ((Button)Find(emergency, "btnSave")).PerformClick();
                ((Button)Find(programs, "btnRem")).PerformClick();
                Control repeated = Find(programs, "EmgRepeatItemSettingForm");
                Find(repeated, "txtPgName").Text = "Reminder";
                ((Button)Find(repeated, "btnSave")).PerformClick();
                // The emergency and repeated programs are written under EVEMG, as EVPRG_EMG.xml
                // and EVPRG_REM.xml.
                Assert.Contains("Evacuation", File.ReadAllText(Path.Combine(folder, "EVEMG", "EVPRG_EMG.xml")));
                Assert.Contains("Reminder", File.ReadAllText(Path.Combine(folder, "EVEMG", "EVPRG_REM.xml")));

                // A new project elsewhere comes first, so the values checked below come only from
                // opening the saved project.
                AnswerFileDialog(Path.Combine(ProgramFiles.NewFolder(), "EV700T"));
                ((ToolStripMenuItem)file.DropDownItems[0]).DropDownItems[2].PerformClick();
                AnswerFileDialog(Path.Combine(folder, "EV700T"));
                ((ToolStripMenuItem)file.DropDownItems[1]).DropDownItems[2].PerformClick();
                Choose(project, 0);
                Assert.Equal("Station", Find(form, "txtPropertyName").Text);
                Assert.True(((RadioButton)Find(form, "rdoFortyFour")).Checked);
                Choose(project, 1);
                Assert.Equal("chime.wav", words.Rows[0].Cells[2].Value);
                Choose(project, 2);
                // Column 2 of the program list shows the program name.
                Assert.Equal("Arrival", ((DataGridView)Find(programs, "dgvProgram")).Rows[0].Cells[2].Value);
                form.Close();
            });
        }

        [Fact]
        public void AProgramIsCopiedAndPastedAndTheProjectSavedAsAndOpened()
        {
            Run(new string[0], form =>
            {
                AnswerAsUser();
                ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                // In the Edit menu, item 0 copies the selected program and item 1 pastes it.
                ToolStripMenuItem edit = (ToolStripMenuItem)form.MainMenuStrip.Items[1];
                AnswerFileDialog(Path.Combine(ProgramFiles.NewFolder(), "EV700T"));
                ((ToolStripMenuItem)file.DropDownItems[0]).DropDownItems[2].PerformClick();
                Choose((ListBox)Find(form, "listProjectMenu"), 2);
                DataGridView programs = (DataGridView)Find(Find(form, "ProgramForm"), "dgvProgram");
                Control editor = Find(Find(form, "ProgramForm"), "EditProgramForm");
                TextBox name = (TextBox)Find(editor, "txtPgName");
                Button register = (Button)Find(editor, "btnSave");
                programs.Rows[0].Selected = true;
                name.Text = "Morning";
                register.PerformClick();
                // The Edit menu is opened before its item is checked, as a user opens it before a
                // click.
                edit.ShowDropDown();
                Assert.True(edit.DropDownItems[0].Enabled);
                edit.DropDownItems[0].PerformClick();

                programs.Rows[1].Selected = true;
                // Selecting the second, empty program clears the name box.
                Assert.Equal(string.Empty, name.Text);
                edit.ShowDropDown();
                Assert.True(edit.DropDownItems[1].Enabled);
                edit.DropDownItems[1].PerformClick();
                // The paste fills the name box, and registering stores the name in the second
                // program.
                Assert.Equal("Morning", name.Text);
                register.PerformClick();

                string copy = ProgramFiles.NewFolder();
                AnswerFileDialog(Path.Combine(copy, "EV700T"));
                // Save As of the whole project into its own folder.
                file.DropDownItems[4].PerformClick();
                AnswerFileDialog(Path.Combine(ProgramFiles.NewFolder(), "EV700T"));
                ((ToolStripMenuItem)file.DropDownItems[0]).DropDownItems[2].PerformClick();
                Choose((ListBox)Find(form, "listProjectMenu"), 2);
                // A fresh project has no name in the second row, so the open below must be what
                // brings Morning back.
                Assert.Equal(string.Empty, programs.Rows[1].Cells[2].Value);
                AnswerFileDialog(Path.Combine(copy, "EV700T"));
                ((ToolStripMenuItem)file.DropDownItems[1]).DropDownItems[2].PerformClick();
                Choose((ListBox)Find(form, "listProjectMenu"), 2);
                Assert.Equal("Morning", programs.Rows[1].Cells[2].Value);
                form.Close();
            });
        }

        [Fact]
        public void TheSettingProjectAndOperationScreensOpenAndMaintenanceNeedsTheDevice()
        {
            Run(new string[0], form =>
            {
                ToolStripMenuItem newMenu = (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items[0]).DropDownItems[0];
                AnswerFileDialog(Path.Combine(ProgramFiles.NewFolder(), "EV700.cfg"));
                newMenu.DropDownItems[0].PerformClick();
                ListBox equip = (ListBox)Find(form, "listEquipMenu");
                // Equipment menu items 0 to 2 show these screens, in this order.
                string[] screens = { "BroadcastingSystem", "NetworkSetting", "ControlSettingForm" };
                for (int i = 0; i < screens.Length; i++)
                {
                    Choose(equip, i);
                    Assert.True(Find(form, screens[i]).Visible, screens[i]);
                }

                // The network screen refuses an address out of range, with its message.
                Control network = Find(form, "NetworkSetting");
                TextBox address = (TextBox)Find(network, "txtIPAddress");
                address.Text = "300.1.1.1";
                // Armed before the save, so the message shown with the refusal gets answered.
                AnswerMessage();
                Assert.False(((EV700Manager.UI.NetworkSetting)network).DispDataSave(true, true));
                address.Text = "192.168.14.1";
                Assert.True(((EV700Manager.UI.NetworkSetting)network).DispDataSave(true, true));

                AnswerFileDialog(Path.Combine(ProgramFiles.NewFolder(), "EV700T"));
                newMenu.DropDownItems[2].PerformClick();
                ListBox project = (ListBox)Find(form, "listProjectMenu");
                // Project menu items 0 to 2 show these screens, in this order.
                string[] projectScreens = { "ListingForm", "SetSound", "ProgramForm" };
                for (int i = 0; i < projectScreens.Length; i++)
                {
                    Choose(project, i);
                    Assert.True(Find(form, projectScreens[i]).Visible, projectScreens[i]);
                }

                ((Button)Find(form, "btnOperationMonitoring")).PerformClick();
                Assert.True(Find(form, "OperationMonitoringForm").Visible);
                // Maintenance needs the device: offline it is refused with its message.
                AnswerMessage();
                ((Button)Find(form, "btnMaintenance")).PerformClick();
                // Offline, the maintenance screen stays hidden; the AnswerMessage above answered
                // the refusal.
                Assert.False(Find(form, "MaintenanceForm").Visible);
                ((Button)Find(form, "btnSetting")).PerformClick();
                Assert.True(Find(form, "SettingFileTab").Visible);
                form.Close();
            });
        }

        [Fact]
        public void ConnectChecksTheVersionLogsInPollsTheStatusAndOfflineCloses()
        {
            DeviceStandIn device = DeviceStandIn.Instance;
            Run(new string[0], form =>
            {
                ConnectTo(device);
                // The login and the confirmation of the change of mode are answered.
                AnswerAsUser();
                ToolStripMenuItem connection = (ToolStripMenuItem)form.MainMenuStrip.Items[2];
                // Item 0 of the connection menu is Connect.
                connection.DropDownItems[0].PerformClick();
                Assert.True(WaitFor(() => EV700Manager.Main.MainController.Instance.Connected));
                // The status is overwritten with -1, so the wait below passes only once a poll has
                // written it again.
                EV700Manager.DataManagementUnit.TargetStatus.Instance.Status = -1;
                Assert.True(WaitFor(() => EV700Manager.DataManagementUnit.TargetStatus.Instance.Status == 0));
                // The version string read from the device.
                Assert.Equal("1.04.00", EV700Manager.DataManagementUnit.TargetStatus.Instance.FirmwareVersion);
                // Online, the maintenance screen opens.
                ((Button)Find(form, "btnMaintenance")).PerformClick();
                Assert.True(Find(form, "MaintenanceForm").Visible);
                connection.DropDownItems[1].PerformClick();
                // Offline takes effect at once: Connected is already false right after the click.
                Assert.False(EV700Manager.Main.MainController.Instance.Connected);
                form.Close();
            });
        }

        [Fact]
        public void OnlineAProgramIsBroadcastTheClockSetTheDeviceCheckedAndTheHistoryWrittenAsCsv()
        {
            DeviceStandIn device = DeviceStandIn.Instance;
            // Before the program starts, the device gets an empty program table and a log with one
            // A17 entry.
            Directory.CreateDirectory(Path.Combine(device.Root, "LOG"));
            Directory.CreateDirectory(Path.Combine(device.Root, "EVPRG"));
            File.WriteAllText(Path.Combine(device.Root, "EVPRG", "EVPRG000.xml"), "<EVPRGTBL/>");
            File.WriteAllText(Path.Combine(device.Root, "LOG", "EV700.log"),
                "<EVLOGTBL><CODE VALUE=\"A17\"><NO>0000000001</NO><DATE>20261212</DATE><TIME>101530</TIME><OPTIONCODE1>7</OPTIONCODE1></CODE></EVLOGTBL>");
            Run(new string[0], form =>
            {
                ConnectTo(device);
                var answered = AnswerAsUser();
                ToolStripMenuItem connection = (ToolStripMenuItem)form.MainMenuStrip.Items[2];
                connection.DropDownItems[0].PerformClick();
                Assert.True(WaitFor(() => EV700Manager.Main.MainController.Instance.Connected));
                ((Button)Find(form, "btnOperationMonitoring")).PerformClick();
                Control operation = Find(form, "OperationMonitoringForm");
                EV700Manager.UI.ButtonEx broadcast = (EV700Manager.UI.ButtonEx)Find(operation, "btnPgBroadcast");
                // The device has left the maintenance of the setting screen (IMQ), and the screen shows it.
                Assert.True(WaitFor(() => EV700Manager.DataManagementUnit.TargetStatus.Instance.OperateMode == 0 && broadcast.Enabled));
                // Each click toggles the broadcast; the waits follow IsPlaying as it changes.
                broadcast.PerformClick();
                Assert.True(WaitFor(() => broadcast.IsPlaying));
                broadcast.PerformClick();
                Assert.True(WaitFor(() => !broadcast.IsPlaying));

                // The emergency broadcast starts and stops from its button; the device is idle again.
                EV700Manager.UI.ButtonEx emergency = (EV700Manager.UI.ButtonEx)Find(operation, "btnEmgBroadcast");
                emergency.PerformClick();
                // During the emergency broadcast the operate mode reads 1; after the stop it is
                // back to 0, with status 0.
                Assert.True(WaitFor(() => emergency.IsPlaying && emergency.Enabled && EV700Manager.DataManagementUnit.TargetStatus.Instance.OperateMode == 1));
                emergency.PerformClick();
                Assert.True(WaitFor(() => !emergency.IsPlaying && EV700Manager.DataManagementUnit.TargetStatus.Instance.OperateMode == 0
                    && EV700Manager.DataManagementUnit.TargetStatus.Instance.Status == 0));

                // Armed before the time button is clicked, since that click opens the dialog; the
                // year is set to 2030 and applied.
                WhenShown<EV700Manager.UI.TimeSettingForm>(clock =>
                {
                    ((NumericUpDown)Find(clock, "UdYear")).Value = 2030;
                    ((Button)Find(clock, "btnSetting")).PerformClick();
                });
                ((Button)Find(operation, "btnTimeSetting")).PerformClick();
                // The time label shows the new year.
                Assert.StartsWith("2030/", Find(operation, "lblTime").Text);

                // The monitoring tab has the device check itself.
                ((TabControl)Find(operation, "tabOperationMonitoringForm")).SelectedIndex = 1;
                ((Button)Find(operation, "btnFaultDetection")).PerformClick();
                // The self-check ends with the MSG_00090 confirmation.
                Assert.Equal(EV700Manager.Language.Resource.MSG_00090, answered.Last());

                ((TabControl)Find(operation, "tabOperationMonitoringForm")).SelectedIndex = 2;
                string folder = ProgramFiles.NewFolder();
                AnswerFileDialog(Path.Combine(folder, "EV700.log"));
                ((Button)Find(operation, "btnDownloadHistory")).PerformClick();
                // The download fills the history grid first. The CSV file dialog is armed before
                // the wait for the CSV button.
                Assert.True(WaitFor(() => ((DataGridView)Find(operation, "dgvHistory")).Rows.Count > 0));
                AnswerFileDialog(Path.Combine(folder, "EV700log.csv"));
                Assert.True(WaitFor(() => Find(operation, "btnHistoryOutputCSV").Enabled));
                ((Button)Find(operation, "btnHistoryOutputCSV")).PerformClick();
                Assert.Contains("A17", File.ReadAllText(Path.Combine(folder, "EV700log.csv")));
                GoOffline(connection, operation);
                form.Close();
            });
        }

        [Fact]
        public void DetectFindsTheDeviceAndConnects()
        {
            DeviceStandIn device = DeviceStandIn.Instance;
            // The detection searches from DeviceStandIn.Card.
            EV700Manager.NetworkConfig.SelectLocalIPDlg.SetLocalIPAddress(DeviceStandIn.Card.ToString());
            Run(new string[0], form =>
            {
                AnswerAsUser();
                ToolStripMenuItem connection = (ToolStripMenuItem)form.MainMenuStrip.Items[2];
                // Item 3 of the connection menu is Detect; AnswerAsUser selects the found device
                // and connects.
                connection.DropDownItems[3].PerformClick();
                Assert.True(WaitFor(() => EV700Manager.Main.MainController.Instance.Connected));
                // The target takes the command and FTP ports that the detection found.
                Assert.Equal(device.CmdPort, EV700Manager.DataManagementUnit.TargetList.instance.TargetInfo.ControlPort);
                Assert.Equal(device.FtpPort, EV700Manager.DataManagementUnit.TargetList.instance.TargetInfo.FtpControlPort);
                connection.DropDownItems[1].PerformClick();
                form.Close();
            });
        }

        [Fact]
        public void TheIPSettingOfAFoundDeviceChangesItsAddress()
        {
            DeviceStandIn device = DeviceStandIn.Instance;
            EV700Manager.NetworkConfig.SelectLocalIPDlg.SetLocalIPAddress(DeviceStandIn.Card.ToString());
            Run(new string[0], form =>
            {
                // In the detection dialog: the device selected, IP setting, the last field 120, OK,
                // then the new search lists the device at that address.
                string listed = null;
                bool changed = false;
                // A timer of its own instead of AnswerAsUser, which would connect to the first
                // device instead of changing its setting.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form setting = Application.OpenForms.OfType<MELDARIA.NetworkConfig.IPSettingDlg>().FirstOrDefault(f => f.Visible);
                    Form detect = Application.OpenForms.OfType<EV700Manager.NetworkConfig.IPSettingCtrl>().FirstOrDefault(f => f.Visible);
                    // While the setting dialog is open, the last field of the host address becomes
                    // 120 and OK is posted, only once.
                    if (setting != null && !changed)
                    {
                        changed = true;
                        Find(setting, "m_tbHost4").Text = "120";
                        setting.BeginInvoke(new Action(((Button)Find(setting, "m_btnOK")).PerformClick));
                    }
                    else if (detect != null && setting == null)
                    {
                        ListBox connectable = (ListBox)Find(detect, "lstConnectable");
                        Button ipSetting = (Button)Find(detect, "btnIPSetting");
                        // Before the change: the first device is selected and the IP setting click
                        // is posted, since it opens the setting dialog modally.
                        if (!changed && connectable.Items.Count > 0)
                        {
                            connectable.SelectedIndex = 0;
                            if (ipSetting.Enabled)
                            {
                                detect.BeginInvoke(new Action(ipSetting.PerformClick));
                            }
                        }
                        // After the change, each tick looks for the list entry that starts with
                        // the new address; once found, the timer stops and the dialog closes.
                        listed = changed ? connectable.Items.Cast<object>().Select(i => i.ToString()).FirstOrDefault(i => i.StartsWith("192.168.170.120 ")) : null;
                        if (listed != null)
                        {
                            timer.Stop();
                            detect.Close();
                        }
                    }
                };
                // The Detect click on the next line returns only after the timer has closed the
                // dialog, so listed is already set when it is checked.
                timer.Start();
                ((ToolStripMenuItem)form.MainMenuStrip.Items[2]).DropDownItems[3].PerformClick();
                Assert.NotNull(listed);
                // The entry also shows the device's MAC address.
                Assert.Contains("00:11:22:33:44:55", listed);
                form.Close();
            });
        }

        [Fact]
        public void StoppingARecordingEndsTheWaitForTheDeviceStatusWhenThePollWasAnsweredFirst()
        {
            DeviceStandIn device = DeviceStandIn.Instance;
            Run(new string[0], form =>
            {
                ConnectTo(device);
                AnswerAsUser();
                ToolStripMenuItem connection = (ToolStripMenuItem)form.MainMenuStrip.Items[2];
                connection.DropDownItems[0].PerformClick();
                Assert.True(WaitFor(() => EV700Manager.Main.MainController.Instance.Connected));
                ((Button)Find(form, "btnOperationMonitoring")).PerformClick();
                Control operation = Find(form, "OperationMonitoringForm");
                Button record = (Button)Find(operation, "btnEmgRecording");
                Assert.True(WaitFor(() => EV700Manager.DataManagementUnit.TargetStatus.Instance.OperateMode == 0 && record.Enabled));
                // The window's thread is held from the stop until the device has answered it and then
                // a status poll: the screen starts to wait for a status only after that answer came.
                var stopped = new ManualResetEvent(false);
                var polled = new ManualResetEvent(false);
                // Set on the ISR message, which the test takes as the device's answer to the stop.
                EV700Manager.Main.MainController.Instance.ReceiveNormalMessageEventHandler += command => { if (command == "ISR") { stopped.Set(); } };
                // Set on each answer to a status poll.
                EV700Manager.Main.MainController.Instance.ReceiveUnitStatusBackupDTEventHandler += () => polled.Set();
                // These waits run on the window's thread and hold it, so both events must be
                // raised from other threads for the waits to pass.
                WhenShown<EV700Manager.UI.WordRecDialog>(dialog =>
                {
                    ((Button)Find(dialog, "btnOK")).PerformClick();
                    Assert.True(stopped.WaitOne(10000));
                    // Reset after the answer to the stop, so only a poll answered after it counts.
                    polled.Reset();
                    Assert.True(polled.WaitOne(10000));
                });
                // Opens the recording dialog, which AnswerAsUser leaves alone; the WhenShown above
                // stops the recording.
                record.PerformClick();
                // Passes when the stop has been answered, the dialog has closed, the status is
                // back to 0 and the record button is enabled.
                Assert.True(WaitFor(() => stopped.WaitOne(0) && !Application.OpenForms.OfType<EV700Manager.UI.WordRecDialog>().Any()
                    && EV700Manager.DataManagementUnit.TargetStatus.Instance.Status == 0 && record.Enabled));
                GoOffline(connection, operation);
                form.Close();
            });
        }

        [Fact]
        public void NormalModeUploadsTheEditedSettingsAndDownloadsTheDevicesIntoAFolder()
        {
            DeviceStandIn device = DeviceStandIn.Instance;
            EV700Manager.NetworkConfig.SelectLocalIPDlg.SetLocalIPAddress(DeviceStandIn.Card.ToString());
            Run(new string[0], form =>
            {
                var answered = AnswerAsUser();
                ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                // A new setting file, named the way the program names it.
                string folder = ProgramFiles.NewFolder(), local = Path.Combine(folder, MainForm.settingFileName);
                AnswerFileDialog(local);
                ((ToolStripMenuItem)file.DropDownItems[0]).DropDownItems[0].PerformClick();
                // Connected through Detect from the setting screen, the device goes into maintenance and
                // the transfers open; Yes to taking the unit's network values puts its address on the
                // network screen.
                ToolStripMenuItem connection = (ToolStripMenuItem)form.MainMenuStrip.Items[2];
                connection.DropDownItems[3].PerformClick();
                // File items 7 (download) and 8 (upload) become enabled once the connection is
                // ready.
                Assert.True(WaitFor(() => file.DropDownItems[8].Enabled && file.DropDownItems[7].Enabled));
                // The local file as it stood right after connecting; the upload below must change
                // the device's copy away from it.
                string connected = File.ReadAllText(local);
                ListBox equip = (ListBox)Find(form, "listEquipMenu");
                Choose(equip, 1);
                Assert.Equal(DeviceStandIn.Address.ToString(), Find(Find(form, "NetworkSetting"), "txtIPAddress").Text);
                // MSG_00112 must not have been answered during the connect.
                Assert.DoesNotContain(EV700Manager.Language.Resource.MSG_00112, answered);

                Choose(equip, 0);
                // Moving a priority entry to the top changes the local file that the upload must
                // carry.
                ClickCell((DataGridView)Find(form, "dgvPriority"), 2, 3);
                ((Button)Find(form, "btnTop")).PerformClick();
                file.DropDownItems[8].PerformClick();
                string uploaded = Path.Combine(device.Root, MainForm.settingFileName);
                // The upload ends with the MSG_00021 confirmation.
                Assert.True(WaitFor(() => answered.Contains(EV700Manager.Language.Resource.MSG_00021)));
                Assert.NotEqual(connected, File.ReadAllText(uploaded));
                Assert.Equal(File.ReadAllText(local), File.ReadAllText(uploaded));

                string downloaded = ProgramFiles.NewFolder();
                AnswerFileDialog(Path.Combine(downloaded, MainForm.settingFileName));
                ((ToolStripMenuItem)file.DropDownItems[7]).DropDownItems[0].PerformClick();
                // The download ends with MSG_00027, copies the device's file into the chosen
                // folder and makes that folder the current one.
                Assert.Equal(EV700Manager.Language.Resource.MSG_00027, answered.Last());
                Assert.Equal(File.ReadAllText(uploaded), File.ReadAllText(Path.Combine(downloaded, MainForm.settingFileName)));
                Assert.Equal(downloaded, EV700Manager.DataManagementUnit.ToolSetting.instance.CurrentFolder);
                connection.DropDownItems[1].PerformClick();
                form.Close();
            });
        }

        [Fact]
        public void NormalModeUploadsDownloadsAndDifferenceUploadsTheProject()
        {
            DeviceStandIn device = DeviceStandIn.Instance;
            EV700Manager.NetworkConfig.SelectLocalIPDlg.SetLocalIPAddress(DeviceStandIn.Card.ToString());
            Run(new string[0], form =>
            {
                var answered = AnswerAsUser();
                ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                string folder = ProgramFiles.NewFolder();
                AnswerFileDialog(Path.Combine(folder, "EV700T"));
                ((ToolStripMenuItem)file.DropDownItems[0]).DropDownItems[2].PerformClick();
                ToolStripMenuItem connection = (ToolStripMenuItem)form.MainMenuStrip.Items[2];
                connection.DropDownItems[3].PerformClick();
                // Item 9 of File is the difference upload; the full upload (item 8) first sends
                // the whole project.
                Assert.True(WaitFor(() => file.DropDownItems[8].Enabled && file.DropDownItems[9].Enabled));
                file.DropDownItems[8].PerformClick();
                Assert.Equal(EV700Manager.Language.Resource.MSG_00021, answered.Last());
                Assert.True(File.Exists(Path.Combine(device.Root, "EV700T")));

                // A program renamed: the difference upload sends only the files that differ from the device's.
                Func<string, string[]> files = root => Directory.GetFiles(root, "*", SearchOption.AllDirectories).Select(f => f.Substring(root.Length)).OrderBy(f => f).ToArray();
                var onDevice = files(device.Root).ToDictionary(f => f, f => File.ReadAllText(device.Root + f));
                // Write times on the device before the difference upload show which files the
                // upload rewrote.
                var before = files(device.Root).ToDictionary(f => f, f => File.GetLastWriteTimeUtc(device.Root + f));
                Choose((ListBox)Find(form, "listProjectMenu"), 2);
                Control programs = Find(form, "ProgramForm");
                Control editor = Find(programs, "EditProgramForm");
                ((DataGridView)Find(programs, "dgvProgram")).Rows[0].Selected = true;
                Find(editor, "txtPgName").Text = "Arrival";
                ((Button)Find(editor, "btnSave")).PerformClick();
                answered.Clear();
                file.DropDownItems[9].PerformClick();
                Assert.Equal(EV700Manager.Language.Resource.MSG_00021, answered.Last());
                // Local files that are new to the device or differ from it in content.
                string[] changed = files(folder).Where(f => !onDevice.ContainsKey(f) || onDevice[f] != File.ReadAllText(folder + f)).ToArray();
                // Device files that are new or were rewritten by the upload; both lists are
                // sorted, so Equal compares them item by item.
                string[] sent = files(device.Root).Where(f => !before.ContainsKey(f) || before[f] != File.GetLastWriteTimeUtc(device.Root + f)).ToArray();
                Assert.Contains("/EVPRG/EVPRG000.xml", sent);
                Assert.Equal(changed, sent);
                // Fewer files are sent than the project holds.
                Assert.True(sent.Length < files(folder).Length);

                string copy = ProgramFiles.NewFolder();
                AnswerFileDialog(Path.Combine(copy, "EV700T"));
                ((ToolStripMenuItem)file.DropDownItems[7]).DropDownItems[2].PerformClick();
                // Downloading the project into a new folder brings back the renamed program.
                Assert.Equal(EV700Manager.Language.Resource.MSG_00027, answered.Last());
                Assert.Contains("Arrival", File.ReadAllText(Path.Combine(copy, "EVPRG", "EVPRG000.xml")));
                connection.DropDownItems[1].PerformClick();
                form.Close();
            });
        }

        [Fact]
        public void AnOlderFirmwareIsUpdatedBeforeConnecting()
        {
            // A separate DeviceStandIn, started with an older version and the version it updates
            // to.
            using (DeviceStandIn device = DeviceStandIn.Another("--version 1.03.00 --update-version 1.04.00"))
            {
                Run(new string[0], form =>
                {
                    ConnectTo(device);
                    AnswerAsUser();
                    ToolStripMenuItem connection = (ToolStripMenuItem)form.MainMenuStrip.Items[2];
                    connection.DropDownItems[0].PerformClick();
                    // Sixty seconds here, since the firmware update runs before the connection is
                    // made.
                    Assert.True(WaitFor(() => EV700Manager.Main.MainController.Instance.Connected, 60));
                    // Afterwards, the target's firmware version is the expected value.
                    Assert.Equal(0x01040000u, EV700Manager.DataManagementUnit.TargetList.instance.TargetInfo.FirmVersion);
                    connection.DropDownItems[1].PerformClick();
                    form.Close();
                });
            }
        }

        [Fact]
        public void SimpleModeOpensAProjectSavesARenamedProgramAndPlaysItOnTheDevice()
        {
            DeviceStandIn device = DeviceStandIn.Instance;
            // Before the start, the device holds an empty first program table.
            Directory.CreateDirectory(Path.Combine(device.Root, "EVPRG"));
            File.WriteAllText(Path.Combine(device.Root, "EVPRG", "EVPRG000.xml"), "<EVPRGTBL/>");
            ProgramFiles.InstallData();
            string folder = ProgramFiles.NewFolder();
            // The project is written directly through ProjectConfig, with program 0 marked with
            // FileStatus 1 and named Arrival.
            EV700Manager.DataManagementUnit.ProjectConfig.Instance.Initialize();
            EV700Manager.DataManagementUnit.ProjectConfig.Instance.EvPrg[0].FileStatus = 1;
            EV700Manager.DataManagementUnit.ProjectConfig.Instance.EvPrg[0].ProgamName = "Arrival";
            // The folder is passed with a trailing slash.
            Assert.True(EV700Manager.FileManagementUnit.ProjectFileControlManager.WriteFile(folder + "/"));
            // Any argument makes Run set the simple setting mode; TYPE_MODE is the argument passed
            // here.
            Run(new[] { EV700Manager.Language.Resource.TYPE_MODE }, form =>
            {
                AnswerAsUser();
                ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                // In simple mode, the first item under File's first submenu opens this project.
                AnswerFileDialog(Path.Combine(folder, "EV700T"));
                ((ToolStripMenuItem)file.DropDownItems[0]).DropDownItems[0].PerformClick();
                DataGridView names = (DataGridView)Find(Find(form, "SettingSimply"), "dataGridView2");
                // Column 1 of the names grid shows the program name from the project file.
                Assert.Equal("Arrival", names.Rows[0].Cells[1].Value);
                names.Rows[0].Cells[1].Value = "Departure";
                string copy = ProgramFiles.NewFolder();
                AnswerFileDialog(Path.Combine(copy, "EV700T"));
                // File item 3 saves the project into the other folder.
                file.DropDownItems[3].PerformClick();
                Assert.Contains("Departure", File.ReadAllText(Path.Combine(copy, "EVPRG", "EVPRG000.xml")));

                ConnectTo(device);
                // In simple mode, the connection menu is the second top-level item.
                ToolStripMenuItem connection = (ToolStripMenuItem)form.MainMenuStrip.Items[1];
                connection.DropDownItems[0].PerformClick();
                Assert.True(WaitFor(() => EV700Manager.Main.MainController.Instance.Connected));
                ((Button)Find(form, "btnSimpleMonitor")).PerformClick();
                Control operation = Find(form, "OperationSimply");
                ((DataGridView)Find(operation, "dgvProgram")).Rows[0].Selected = true;
                EV700Manager.UI.ButtonEx play = (EV700Manager.UI.ButtonEx)Find(operation, "btnPlay");
                // Play toggles like the broadcast buttons: IsPlaying turns true, then false after
                // the second click.
                play.PerformClick();
                Assert.True(WaitFor(() => play.IsPlaying));
                play.PerformClick();
                Assert.True(WaitFor(() => !play.IsPlaying));
                GoOffline(connection, operation);
                form.Close();
            });
        }

        [Fact]
        public void SimpleModeShowsTheSimpleScreens()
        {
            // Simple mode shows its own panel, the buttons btn1 and btn5, and the simple setting
            // screen.
            Run(new[] { EV700Manager.Language.Resource.TYPE_MODE }, form =>
            {
                Assert.True(Find(form, "pnlBaseSimple").Visible);
                Assert.True(Find(form, "btn1").Visible && Find(form, "btn5").Visible);
                Assert.True(Find(form, "SettingSimply").Visible);
                form.Close();
            });
        }
    }
}
