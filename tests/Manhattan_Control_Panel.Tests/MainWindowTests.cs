using System.Linq;
using System.Windows.Forms;
using GridCtrl;
using Manhattan_Control_Panel.Properties;
using Xunit;

namespace Manhattan_Control_Panel.Tests
{
    [Collection("board")]
    public class MainWindowTests
    {
        readonly Board board;

        public MainWindowTests(Board board)
        {
            this.board = board;
        }

        [Fact]
        public void ConnectsReadsStatusAndLogsTimeouts()
        {
            using (Window w = new Window())
            {
                w.Call("_tsmiPort_DropDownOpening", null, System.EventArgs.Empty);
                Assert.Contains(w.Get<ToolStripMenuItem>("_tsmiPort").DropDownItems.Cast<ToolStripItem>(), i => i.Text == Board.Port);
                Assert.Equal(Board.Port, Settings.Default.CommPort);
                Assert.Equal("ack", w.Get<ToolStripMenuItem>("_tsmiLed").ToolTipText);
                object model = w.Get<object>("model");
                Assert.Equal(161, model.GetType().GetField("hardwareType").GetValue(model));
                w.Click("readToolStripMenuItem_Click");
                Assert.Contains("The device status reading succeeded", w.Log);
                board.Signal("STOP");
                try
                {
                    w.Click("readToolStripMenuItem_Click");
                    Assert.Equal("timeout", w.Get<ToolStripMenuItem>("_tsmiLed").ToolTipText);
                    Assert.Contains(w.Log, l => l.StartsWith("Timeout"));
                }
                finally
                {
                    board.Signal("CONT");
                }
                w.Click("exitToolStripMenuItem_Click");
                Assert.False(CommPort.Instance.IsOpen);
            }
        }
    

        static void SetSettings(Window w, int backlight, int powerOff, int caliber, decimal fps)
        {
            w.Get<ComboBox>("cbBacklightTimeout").SelectedIndex = backlight;
            w.Get<ComboBox>("cbPowerOffTimeout").SelectedIndex = powerOff;
            w.Get<ComboBox>("cbCaliber").SelectedIndex = caliber;
            w.Get<NumericUpDownEx>("nudTargetFPS").Value = fps;
        }

        static Row AddRow(Grid g, params double[] values)
        {
            Row row = g.AddRow();
            for (int i = 0; i < values.Length; i++)
                row[i] = values[i];
            return row;
        }

        static double[][] Rows(Grid g)
        {
            return g.Rows.Skip(1).Select(r => Enumerable.Range(0, g.Columns.Count).Select(i => System.Convert.ToDouble(r[i])).ToArray()).ToArray();
        }

        [Fact]
        public void SettingsTabsWriteAndReadBack()
        {
            using (Window w = new Window())
            {
                SetSettings(w, 3, 4, 2, 900);
                w.Get<ComboBox>("cbBarrel").SelectedIndex = 1;
                w.Click("btnWriteSystemSettings_Click");
                w.Click("btnWriteUserSettings_Click");
                SetSettings(w, 0, 0, 0, 500);
                w.Click("btnReadSystemSettings_Click");
                w.Click("btnReadUserSettings_Click");
                Assert.Equal(3, w.Get<ComboBox>("cbBacklightTimeout").SelectedIndex);
                Assert.Equal(4, w.Get<ComboBox>("cbPowerOffTimeout").SelectedIndex);
                Assert.Equal(2, w.Get<ComboBox>("cbCaliber").SelectedIndex);
                Assert.Equal(1, w.Get<ComboBox>("cbBarrel").SelectedIndex);
                Assert.Equal(900, w.Get<NumericUpDownEx>("nudTargetFPS").Value);
                Assert.Contains("User settings read succeeded", w.Log);
            }
        }

        [Fact]
        public void SendAllTabsWritesEveryTabButTheTestValues()
        {
            using (Window w = new Window())
            {
                w.Get<TabControl>("tabControl").SelectedTab = w.Get<TabPage>("_tpFactoryTest");
                w.Get<NumericUpDownEx>("nudTestFPS").Value = 700;
                w.Click("btnWriteTest_Click");
                w.Get<NumericUpDownEx>("nudTestFPS").Value = 900;
                SetSettings(w, 5, 2, 1, 1000);
                AddRow(w.Get<Grid>("gvSub12Table"), 600, 100, 150, 80, 2000, 60.5);
                w.Click("sendAllTabsToDeviceToolStripMenuItem_Click");
                SetSettings(w, 0, 0, 0, 500);
                w.Get<Grid>("gvSub12Table").Rows.RemoveAt(1);
                w.Click("receiveAllTabsFromDeviceToolStripMenuItem_Click");
                Assert.Equal(5, w.Get<ComboBox>("cbBacklightTimeout").SelectedIndex);
                Assert.Equal(1000, w.Get<NumericUpDownEx>("nudTargetFPS").Value);
                Assert.Equal(new[] { new[] { 600, 100, 150, 80, 2000, 60.5 } }, Rows(w.Get<Grid>("gvSub12Table")));
                Assert.Equal(900, w.Get<NumericUpDownEx>("nudTestFPS").Value);
                w.Click("btnReadTest_Click");
                Assert.Equal(700, w.Get<NumericUpDownEx>("nudTestFPS").Value);

                // A button inside a panel is clicked once, not once per level above it.
                Panel panel = new Panel();
                panel.Controls.Add(w.Get<Button>("btnReadSystemSettings"));
                w.Get<TabPage>("tpSystemSettings").Controls.Add(panel);
                w.Get<TabControl>("tabControl").SelectedTab = w.Get<TabPage>("tpSystemSettings");
                int reads = w.Log.Count(l => l == "System settings read succeeded");
                w.Click("receiveCurrentTabFromDeviceToolStripMenuItem_Click");
                Assert.Equal(reads + 1, w.Log.Count(l => l == "System settings read succeeded"));
            }
        }

        [Fact]
        public void FactoryTablesWriteAllAndWriteSingle()
        {
            using (Window w = new Window())
            {
                FacTableTreeView tree = w.Get<FacTableTreeView>("tvFactoryTables");
                Grid a = (Grid)tree.AddTable(0, 0, "18.1").Tag;
                AddRow(a, 800, 200, 180, 150, 2500, 70);
                AddRow(a, 850, 210, 190, 160, 2600, 71.5);
                Grid b = (Grid)tree.AddTable(1, 2, "25.4").Tag;
                AddRow(b, 900, 220, 200, 170, 2700, 72);
                w.Click("btnWriteFacTables_Click");
                tree.ClearTables();
                Assert.Empty(w.Get<Panel>("tablePanel").Controls);
                w.Click("btnReadFacTables_Click");
                Assert.Equal(new[] { "18.1", "25.4" }, tree.TableNodes().Select(n => n.Text));
                Assert.Equal(new[] { new[] { 800, 200, 180, 150, 2500, 70.0 }, new[] { 850, 210, 190, 160, 2600, 71.5 } }, Rows((Grid)tree.TableNodes().First().Tag));
                b = (Grid)tree.TableNodes().Last().Tag;
                b.Rows[1][0] = 950.0;
                w.Call("treeView_SelectedTableChanged", b, System.EventArgs.Empty);
                w.Click("btnWriteSingleFacTable_Click");
                tree.ClearTables();
                w.Click("btnReadFacTables_Click");
                Assert.Equal(2, Rows((Grid)tree.TableNodes().First().Tag).Length);
                Assert.Equal(950, Rows((Grid)tree.TableNodes().Last().Tag)[0][0]);
            }
        }

        [Fact]
        public void FactoryTableRowCommandsChangeTheShownTable()
        {
            using (Window w = new Window())
            {
                Grid g = (Grid)w.Get<FacTableTreeView>("tvFactoryTables").AddTable(0, 1, "10.3").Tag;
                AddRow(g, 401);
                AddRow(g, 402);
                g.SelectCell(2, 0);
                w.Click("FacInsertOneRowBeforeToolStripMenuItem_Click");
                w.Click("FacInsertOneRowAfterToolStripMenuItem_Click");
                Assert.Equal(new double[] { 401, 400, 402, 400 }, Rows(g).Select(r => r[0]));
                w.Click("FacDeleteCurrentRowToolStripMenuItem_Click");
                Assert.Equal(4, g.Rows.Count);
                // Choosing a count closes the menu, which applies it; the longest count offered is
                // the longest table that inserting allows.
                ToolStripComboBox count = w.Get<ToolStripComboBox>("tscbFacTableRowCount");
                foreach (int index in new[] { 4, count.Items.Count - 2 })
                {
                    w.Get<ContextMenuStrip>("ctxFacTable").Show(g, System.Drawing.Point.Empty);
                    w.Click("FacSetRowCountToolStripMenuItem_Click");
                    count.SelectedIndex = index;
                    Window.Pump();
                    Assert.Equal(index + 2, g.Rows.Count);
                }
                Assert.Empty(Window.Dismissing(() => w.Click("FacInsertOneRowAfterToolStripMenuItem_Click")));
                Assert.Contains("full", Window.Dismissing(() => w.Click("FacInsertOneRowAfterToolStripMenuItem_Click")).Single());
                Assert.Equal(count.Items.Count + 1, g.Rows.Count);
                w.Call("treeView_DeleteTable", g, System.EventArgs.Empty);
                Assert.Empty(w.Get<Panel>("tablePanel").Controls);
            }
        }
    

        static Row AddUser(Grid g, string name, double pulseLength)
        {
            Row row = g.AddRow();
            row[0] = name;
            row[1] = pulseLength;
            row[2] = 70.5;
            return row;
        }

        [Fact]
        public void UserTableKeepsEntriesOutsideTheBoardsRange()
        {
            using (Window w = new Window())
            {
                Grid g = w.Get<Grid>("gvUserTable");
                AddUser(g, "AB12", 2000);
                AddUser(g, "FAR-", 3500);
                w.Click("btnWriteUserTable_Click");
                w.Click("btnReadUserTable_Click");
                Assert.Equal(new[] { "AB12" }, g.Rows.Skip(1).Select(r => (string)r[0]));
                Assert.Equal(70.5, g.Rows[1][2]);
                Assert.Single(w.Get<System.Collections.IList>("UserCache"));
                w.Click("btnWriteUserTable_Click");
                w.Click("btnReadUserTable_Click");
                Assert.Single(w.Get<System.Collections.IList>("UserCache"));
                while (g.Rows.Count < 66)
                    AddUser(g, "X" + g.Rows.Count.ToString("D3"), 1600);
                g.SelectCell(1, 0);
                string[] boxes = Window.Dismissing(() => w.Click("UserInsertOneRowAfterToolStripMenuItem_Click"));
                Assert.Equal(66, g.Rows.Count);
                Assert.Contains(boxes, t => t.Contains("full"));
                g.Rows[1][0] = "AB";
                int writes = w.Log.Count(l => l == "User table write succeeded");
                boxes = Window.Dismissing(() => w.Click("btnWriteUserTable_Click"));
                Assert.Contains(boxes, t => t.Contains("not valid"));
                Assert.Equal(writes, w.Log.Count(l => l == "User table write succeeded"));
            }
        }

        [Fact]
        public void TestValuesComeBackWithTheirFlags()
        {
            using (Window w = new Window())
            {
                w.Get<TabControl>("tabControl").SelectedTab = w.Get<TabPage>("_tpFactoryTest");
                NumericUpDownEx mct = w.Get<NumericUpDownEx>("nudMctPressComp");
                NumericUpDownEx pulse = w.Get<NumericUpDownEx>("nudAvtPulseComp");
                NumericUpDownEx voltage = w.Get<NumericUpDownEx>("nudAVTVoltageComp");
                Assert.False(mct.Enabled);
                w.Get<CheckBox>("cbTestEnable").Checked = true;
                Assert.True(w.Get<NumericUpDownEx>("nudTestSlope").Enabled);
                w.Get<CheckBox>("cbAVTEnabled").Checked = false;
                w.Click("enableAllCompensationValuesToolStripMenuItem_Click");
                mct.Value = -7;
                pulse.Value = 120;
                voltage.Value = 0.3M;
                Assert.Equal(0.5M, voltage.Value);
                w.Get<NumericUpDownEx>("nudTestCapacitorVoltage").Value = 75.3M;
                w.Get<NumericUpDownEx>("nudTestSlope").Value = 1.25M;
                w.Get<ContextMenuStrip>("ctxTestCompensation").Tag = pulse;
                w.Click("disableToolStripMenuItem_Click");
                w.Click("btnWriteTest_Click");
                w.Get<CheckBox>("cbTestEnable").Checked = false;
                Assert.False(w.Get<NumericUpDownEx>("nudWorkingPress").Enabled);
                w.Get<CheckBox>("cbAVTEnabled").Checked = true;
                w.Click("enableAllCompensationValuesToolStripMenuItem_Click");
                w.Click("resetAllToolStripMenuItem_Click");
                w.Get<NumericUpDownEx>("nudTestSlope").Value = 0;
                w.Click("btnReadTest_Click");
                Assert.True(w.Get<CheckBox>("cbTestEnable").Checked);
                Assert.False(w.Get<CheckBox>("cbAVTEnabled").Checked);
                Assert.Equal(new[] { -7M, 120M, 0.5M }, new[] { mct.Value, pulse.Value, voltage.Value });
                Assert.True(mct.Enabled);
                Assert.False(pulse.Enabled);
                Assert.True(w.Get<PictureBox>("imgAvtPulseComp").Visible);
                Assert.Equal(75.3M, w.Get<NumericUpDownEx>("nudTestCapacitorVoltage").Value);
                Assert.Equal(1.25M, w.Get<NumericUpDownEx>("nudTestSlope").Value);
            }
        }

        static Control FocusedIn(Control c)
        {
            return c.Focused ? c : c.Controls.Cast<Control>().Select(FocusedIn).FirstOrDefault(x => x != null);
        }

        static void Type(Form form, string text)
        {
            foreach (char c in text)
                Send(FocusedIn(form), 0x102, c);
        }

        /// <summary>
        /// Hands a message to the control as the message loop does: its pre-processing (menu
        /// mnemonics) first, then the control itself.
        /// </summary>
        static void Send(Control target, int msg, int wParam, int lParam = 0)
        {
            Message m = Message.Create(target.Handle, msg, (System.IntPtr)wParam, (System.IntPtr)lParam);
            if (!target.PreProcessMessage(ref m))
                typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(target, new object[] { m });
            Window.Pump(50);
        }

        [Fact]
        public void TypingInGridsAndCompensationInputsAndItsMenu()
        {
            using (Window w = new Window())
            {
                w.Get<TabControl>("tabControl").SelectedTab = w.Get<TabPage>("tpUserTable");
                Grid g = w.Get<Grid>("gvUserTable");
                AddUser(g, "", 2000);
                g.SelectCell(1, 0);
                w.Form.Activate();
                g.Focus();
                Type(w.Form, "CACH");
                g.Focus();
                Assert.Equal("CACH", g.Rows[1][0]);
                Assert.False(w.Get<ToolStripMenuItem>("chronographToolStripMenuItem").DropDown.Visible);
                w.Get<TabControl>("tabControl").SelectedTab = w.Get<TabPage>("_tpFactoryTest");
                NumericUpDownEx voltage = w.Get<NumericUpDownEx>("nudAVTVoltageComp");
                ContextMenuStrip menu = w.Get<ContextMenuStrip>("ctxTestCompensation");
                w.Click("enableAllCompensationValuesToolStripMenuItem_Click");
                Control spinner = voltage.Controls.Cast<Control>().First(c => !(c is TextBox));
                Send(spinner, 0x7B, (int)spinner.Handle, -1);
                Assert.Same(voltage, menu.Tag);
                menu.Close();
                foreach (var typed in new[] { new[] { "0.7", "1.0" }, new[] { "-0.2", "-0.5" } })
                {
                    voltage.Focus();
                    Window.Pump();
                    Type(w.Form, typed[0]);
                    w.Get<NumericUpDownEx>("nudMctPressComp").Focus();
                    Assert.Equal(typed[1], voltage.Value.ToString("0.0"));
                }
                w.Click("disableToolStripMenuItem_Click");
                Assert.False(voltage.Enabled);
            }
        }

        [Fact]
        public void ConfigurationFileRestoresEveryTab()
        {
            using (Window w = new Window())
            {
                string file = System.IO.Path.Combine(System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "config-test")).FullName, "config-test.dcf2");
                System.IO.File.Delete(file);
                FacTableTreeView tree = w.Get<FacTableTreeView>("tvFactoryTables");
                SetSettings(w, 6, 3, 3, 1100);
                AddRow((Grid)tree.AddTable(2, 1, "15.9").Tag, 750, 190);
                AddRow(w.Get<Grid>("gvSub12Table"), 610);
                AddUser(w.Get<Grid>("gvUserTable"), "CF01", 2100);
                Window.Dismissing(() => w.Click("saveConfigurationFileToolStripMenuItem_Click"), file);
                string xml = System.IO.File.ReadAllText(file);
                Assert.Contains("<HardwareVersion>V2</HardwareVersion>", xml);
                SetSettings(w, 0, 0, 0, 500);
                tree.ClearTables();
                w.Get<Grid>("gvSub12Table").Rows.RemoveAt(1);
                w.Get<Grid>("gvUserTable").Rows.RemoveAt(1);
                // The dialog opens in the last file's folder (not Mono's last folder), where the bare name is found.
                Assert.Empty(Window.Dismissing(() => w.Click("loadConfigurationFileToolStripMenuItem_Click"), System.IO.Path.GetFileName(file)));
                Assert.Equal(6, w.Get<ComboBox>("cbBacklightTimeout").SelectedIndex);
                Assert.Equal(3, w.Get<ComboBox>("cbPowerOffTimeout").SelectedIndex);
                Assert.Equal(1100, w.Get<NumericUpDownEx>("nudTargetFPS").Value);
                Assert.Equal(190, Rows((Grid)tree.TableNodes().Single().Tag)[0][1]);
                Assert.Equal(610, Rows(w.Get<Grid>("gvSub12Table"))[0][0]);
                Assert.Equal("CF01", w.Get<Grid>("gvUserTable").Rows[1][0]);
                System.IO.File.WriteAllText(file, xml.Replace(">V2<", ">V1<"));
                Assert.Contains(Window.Dismissing(() => w.Click("loadConfigurationFileToolStripMenuItem_Click"), file), t => t.Contains("may be wrong"));
                System.IO.File.WriteAllText(file, "<Ixtara><SystemSettings>@</SystemSettings></Ixtara>");
                Assert.Contains(Window.Dismissing(() => w.Click("loadConfigurationFileToolStripMenuItem_Click"), file), t => t.Contains("File not loaded"));
            }
        }

        [Fact]
        public void AboutShowsTheVersionAndTheLicence()
        {
            using (Window w = new Window())
            {
                string about = Window.Dismissing(() => w.Click("aboutToolStripMenuItem_Click")).Single();
                Assert.Contains("Software Version: 1.0.0.0", about);
                Assert.Contains("LIMITATION OF LIABILITY", about);
            }
        }
    }
}
