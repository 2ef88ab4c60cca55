/*
 * Main window of a serial-port control panel. It opens a port through the shared CommPort
 * instance, reads the device's hardware type, and moves system settings, user settings, factory
 * tables, a power table and a paged user table between the device and on-screen controls. Each
 * tab's Read and Write buttons go through Transfer, and the menu's current-tab and all-tabs items
 * find those buttons and run their handlers. Every block is a byte blob built by a Serialize
 * method and taken apart by the matching Deserialize method; the same blobs are stored
 * base64-encoded in an XML configuration file whose version follows model.hardwareType. Grids keep
 * row 0 out of their data, so a grid's data row count is Rows.Count - 1. User-table entries the
 * grid cannot show are held in UserCache and written back after the grid rows.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Manhattan_Control_Panel.Properties;
using System.IO;
using GridCtrl;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Manhattan_Control_Panel
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// The one CommPort instance. Its StatusChanged and UnsolicitedLog events are hooked in the
        /// constructor, and it is closed when the form closes.
        /// </summary>
        private CommPort com = CommPort.Instance;
        /// <summary>
        /// Only hardwareType is used. OpenPort sets it from the device, and the file dialogs and
        /// the version check of a loaded file pick v1, v2 or v3 from it.
        /// </summary>
        private MODEL model;
        /// <summary>
        /// User-table entries read from the device that the grid does not show. They take slots out
        /// of USER_TABLE_MAX_ENTRIES, so every path that adds user rows checks grid rows plus
        /// UserCache.Count against that limit, and UserTableSerialize writes them after the grid
        /// rows.
        /// </summary>
        private List<UserCacheEntry> UserCache = new List<UserCacheEntry>();
        /// <summary>
        /// Set by the set-row-count item of the factory-table menu and read when that menu closes.
        /// The Opening handler clears it, so closing the menu any other way leaves the row count
        /// alone. The two flags below work the same way for the user and power tables.
        /// </summary>
        private bool FacTableAddRemoveRows;
        private bool UserTableAddRemoveRows;
        private bool PowerTableAddRemoveRows;
        /// <summary>
        /// True until the factory test tab is first selected, when all compensation inputs are
        /// disabled once.
        /// </summary>
        private bool firstTime = true;

        public frmMain()
        {
            InitializeComponent();
            menuStrip.Renderer = new CustomToolStripRenderer();
            cbBacklightTimeout.Items.AddRange(Limits.BACKLIGHT_TIMEOUT_OPTIONS);
            cbBacklightTimeout.SelectedIndex = Limits.BACKLIGHT_TIMEOUT_OPTIONS_DEFAULT_INDEX;
            // Timeouts under 60 are shown in seconds and the rest in minutes: 30 gives "30 s", 90
            // gives "1.5 min" and 120 gives "2 min". The list index is what maps back to the
            // value, so the items must stay in PowerOffTimeout order.
            foreach (ushort t in Limits.PowerOffTimeout)
                cbPowerOffTimeout.Items.Add(t < 60 ? t + " s" : t / 60.0 + " min");
            cbPowerOffTimeout.SelectedIndex = 0;
            cbCaliber.Items.AddRange(Limits.CALIBER_STRINGS);
            cbCaliber.SelectedIndex = 0;
            // Only the first NUMBER_OF_BARREL_LENGTHS barrel names are offered.
            // DeserializeUserSettings clamps a received index to this list.
            cbBarrel.Items.AddRange(Limits.BARREL_STRINGS.Take(Limits.NUMBER_OF_BARREL_LENGTHS).ToArray());
            cbBarrel.SelectedIndex = 0;
            // Item i sits at index i - 1, so the selected index plus one is the wanted data row
            // count. The list stops at FAC_TABLE_MAX_ROWS - 1 data rows, matching the insert check
            // on Rows.Count, which includes row 0.
            for (int i = 1; i < Limits.FAC_TABLE_MAX_ROWS; i++)
                tscbFacTableRowCount.Items.Add(i.ToString());
            for (int i = 1; i < Limits.SUB12_TABLE_MAX_ROWS; i++)
                tscbPowerTableRowCount.Items.Add(i.ToString());
            // This list includes USER_TABLE_MAX_ENTRIES itself. When UserCache holds entries,
            // adding rows still stops earlier; see ctxUserTable_Closed.
            for (int i = 1; i <= Limits.USER_TABLE_MAX_ENTRIES; i++)
                tscbUserTableRowCount.Items.Add(i.ToString());
            // The power table uses the factory columns, so GridRowToFacTableRow and
            // FacTableRowToGridRow serve both tables. InitializeFacTable sets the factory menu, so
            // the next line must come after it to give this grid its own menu.
            InitializeFacTable(gvSub12Table);
            gvSub12Table.ContextMenuStrip = ctxPowerTable;
            // The column order here (name, pulse length, voltage, target pressure) is the order
            // UserTableSerialize and UserTableDeserialize use by index.
            gvUserTable.Columns.Add(new Column(gvUserTable, 80, 4, true) { Text = "Name" });
            gvUserTable.Columns.Add(new Column(gvUserTable, 80, Limits.MINIMUM_PULSE_LENGTH, Limits.MAXIMUM_PULSE_LENGTH, 1, 0) { Text = "Pulse length (µs)" });
            // Voltage is edited in volts with one decimal and stored in tenths of a volt.
            gvUserTable.Columns.Add(new Column(gvUserTable, 80, Limits.MINIMUM_CAPACITOR_VOLTAGE, Limits.MAXIMUM_CAPACITOR_VOLTAGE, 0.1, 1) { Text = "Voltage (V)" });
            gvUserTable.Columns.Add(new Column(gvUserTable, 80, Limits.MINIMUM_PRESSURE, Limits.MAXIMUM_PRESSURE, 1, 0) { Text = "Target pressure (bar)" });
            // Both handlers check InvokeRequired, so these events may be raised from the port's
            // reader thread.
            com.StatusChanged += com_StatusChanged;
            com.UnsolicitedLog += com_UnsolicitedLog;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Reopens the port saved by the last successful OpenPort. With none saved, the form
            // starts without a connection.
            if (!string.IsNullOrEmpty(Settings.Default.CommPort))
                OpenPort(Settings.Default.CommPort);
        }

        /// <summary>
        /// Closing the port stops its reader thread, which would otherwise keep the process alive.
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            com.Close();
        }

        // ==================== Port, status LED and log ====================

        private void _tsmiPort_DropDownOpening(object sender, EventArgs e)
        {
            // The list is rebuilt on each opening, so ports that appeared since the last opening
            // are shown. Only the saved port is checked, and only while it is open.
            _tsmiPort.DropDownItems.Clear();
            foreach (string port in com.GetAvailablePorts())
            {
                ToolStripMenuItem item = new ToolStripMenuItem(port);
                item.Checked = com.IsOpen && port == Settings.Default.CommPort;
                // Each item's handler captures its own loop variable, which is per-iteration in C#
                // 5 and later, so it opens the port it was built for.
                item.Click += (s, a) => OpenPort(port);
                _tsmiPort.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Opens the port, remembers it for the next start and reads the hardware type, which picks
        /// the configuration file version.
        /// </summary>
        private void OpenPort(string port)
        {
            // If opening fails, the method returns before touching the menu text or settings, so
            // the previously saved port is kept for the next start.
            com.Open(port);
            if (!com.IsOpen)
                return;
            _tsmiPort.Text = port;
            Settings.Default.CommPort = port;
            Settings.Default.Save();
            // Without a reply of at least two bytes, hardwareType keeps its previous value, and
            // that value then decides the file version.
            RESPONSE r = com.SendAndReceive(Cmd.CMD_HW_MODEL_CONTROL_READ, true);
            if (r.ack == Ack.ACK_HW_MODEL_CONTROL_READ && r.data.Length >= 2)
                model.hardwareType = BitConverter.ToUInt16(r.data, 0);
        }

        private void com_StatusChanged(string status)
        {
            // Updates that arrive before the window handle exists are dropped, because BeginInvoke
            // needs a handle.
            if (InvokeRequired)
            {
                if (IsHandleCreated)
                    BeginInvoke(new CommPort.StatusChangedEventHandler(com_StatusChanged), status);
                return;
            }
            _tsmiLed.ToolTipText = status;
            // "open" and "ack" turn the LED green, "wait" yellow and "close" gray. Anything else,
            // such as the "timeout" sent by com_UnsolicitedLog, turns it red. The status text is
            // also the tooltip.
            if (status == "open" || status == "ack")
                _tsmiLed.Image = Resources.SmallGreenLed;
            else if (status == "wait")
                _tsmiLed.Image = Resources.SmallYellowLed;
            else if (status == "close")
                _tsmiLed.Image = Resources.SmallGrayLed;
            else
                _tsmiLed.Image = Resources.SmallRedLed;
        }

        private void com_UnsolicitedLog(Ack ack, byte[] data)
        {
            // Handles replies nobody waited for. A timeout also turns the LED red, a NAK is logged
            // as an error, and any other payload is shown as ASCII text with the wait icon.
            if (ack == Ack.ACK_TIMEOUT)
            {
                com_StatusChanged("timeout");
                Message("Timeout: the device did not answer", MessageType.Error);
            }
            else if (ack == Ack.NAK)
                Message("The device refused the command", MessageType.Error);
            else
                Message(Encoding.ASCII.GetString(data), MessageType.Wait);
        }

        private void Message(string text, MessageType type)
        {
            // Marshals onto the UI thread like com_StatusChanged, so the log can be written from
            // the port's thread.
            if (InvokeRequired)
            {
                if (IsHandleCreated)
                    BeginInvoke(new Action<string, MessageType>(Message), text, type);
                return;
            }
            // The MessageType value is used as the image index, so the enum order must match the
            // log's image list.
            ListViewItem item = lvLog.Items.Add(DateTime.Now.ToString("HH:mm:ss"), (int)type);
            item.SubItems.Add(text);
            item.EnsureVisible();
        }

        private void NoMoreRoomsMsg()
        {
            MessageBox.Show(this, "The table is full, no more rows can be added.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Reads the pulse-length range the device allows for its fitted caliber.
        /// </summary>
        private bool ReadLimits(out int minCaliber, out int maxCaliber)
        {
            // Both outputs are zero when the read fails. Callers return on false and do not use
            // them.
            minCaliber = maxCaliber = 0;
            RESPONSE r = com.SendAndReceive(Cmd.CMD_READ_STATUS, true);
            if (r.ack != Ack.ACK_READ_STATUS || r.data.Length < 4)
            {
                Message("The device limits could not be read", MessageType.Error);
                return false;
            }
            // The status payload's first two 16-bit values are the lower and upper pulse length.
            // UserTableDeserialize treats both as inclusive.
            minCaliber = BitConverter.ToUInt16(r.data, 0);
            maxCaliber = BitConverter.ToUInt16(r.data, 2);
            return true;
        }

        // ==================== Context Menu Handlers ====================

        private void ctxFacTable_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            ctxFacTable.Close();
            // Resizes the shown factory grid only when the set-row-count item was chosen.
            // TotalCount is current data rows minus wanted rows: with Rows.Count 6 (five data
            // rows) and "3" chosen, index 2 gives 3 and TotalCount 2, so two rows are removed
            // after confirmation. Choosing "8" gives -3, so three rows are added.
            if (FacTableAddRemoveRows)
            {
                // The factory menu is shared by every factory grid. The grid acted on is whichever
                // one treeView_SelectedTableChanged put in tablePanel.
                GridCtrl.Grid g = (GridCtrl.Grid)tablePanel.Controls[0];
                int NewRowCount = tscbFacTableRowCount.SelectedIndex + 1;
                int TotalCount = g.Rows.Count - 1 - NewRowCount;
                if (TotalCount > 0)
                {
                    string s = "You are about to delete " + TotalCount.ToString() + " row" + (TotalCount == 1 ? "" : "s") + " at the end of the table, the data " + (TotalCount == 1 ? "it" : "they") + " contain" + (TotalCount == 1 ? "s" : "") + " will be lost.\r\n" + "Are you sure you want to continue ?";
                    // No is the default button. Answering No leaves both the table and the flag as
                    // they were.
                    if (MessageBox.Show(this, s, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        return;
                }
                while (TotalCount > 0)
                {
                    // Rows are removed from the end, so only the last rows lose their data.
                    g.Rows.RemoveAt(g.Rows.Count - 1);
                    TotalCount--;
                }
                while (TotalCount < 0)
                {
                    g.AddRow();
                    TotalCount++;
                }
                // Scrollbars and painting are refreshed after the row set changes, as in every
                // resize and load path.
                g.AdjustScrollbars();
                g.Invalidate();
                FacTableAddRemoveRows = false;
            }
        }

        private void FacSetRowCountToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only marks the choice. The rows change when the menu closes.
            FacTableAddRemoveRows = true;
        }

        private void ctxFacTable_Opening(object sender, CancelEventArgs e)
        {
            GridCtrl.Grid g = (GridCtrl.Grid)tablePanel.Controls[0];
            // Shows the current data row count in the list (index = count - 1). With no data rows
            // this is -1, which means no selection.
            tscbFacTableRowCount.SelectedIndex = g.Rows.Count - 2;
            // Cleared here so that a resize needs the set-row-count item to be chosen during this
            // opening.
            FacTableAddRemoveRows = false;
            g.CancelEditing();
            // Insert and delete need a selected cell and at least one data row.
            FacInsertOneRowBeforeToolStripMenuItem.Enabled = g.Rows.Count > 1 && g.SelectedCell != null;
            FacInsertOneRowAfterToolStripMenuItem.Enabled = g.Rows.Count > 1 && g.SelectedCell != null;
            FacDeleteCurrentRowToolStripMenuItem.Enabled = g.Rows.Count > 1 && g.SelectedCell != null;
        }

        private void FacInsertOneRowBeforeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridCtrl.Grid g = (GridCtrl.Grid)tablePanel.Controls[0];
            // Rows.Count includes row 0, so this allows at most FAC_TABLE_MAX_ROWS - 1 data rows.
            if (g.Rows.Count >= Limits.FAC_TABLE_MAX_ROWS)
            {
                NoMoreRoomsMsg();
                return;
            }
            // The new row goes in at the selected row's position and pushes that row down. The
            // After variant uses the next index.
            int RowIndex = g.RowIndex(g.SelectedCell);
            g.InsertRow(RowIndex);
            g.CancelEditing();
        }

        private void FacInsertOneRowAfterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridCtrl.Grid g = (GridCtrl.Grid)tablePanel.Controls[0];
            if (g.Rows.Count >= Limits.FAC_TABLE_MAX_ROWS)
            {
                NoMoreRoomsMsg();
                return;
            }
            int RowIndex = g.RowIndex(g.SelectedCell);
            g.InsertRow(RowIndex + 1);
            g.CancelEditing();
        }

        private void FacDeleteCurrentRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridCtrl.Grid g = (GridCtrl.Grid)tablePanel.Controls[0];
            int RowIndex = g.RowIndex(g.SelectedCell);
            // Index 0 is not a data row and is never deleted.
            if (RowIndex > 0)
                g.DeleteRow(RowIndex);
            g.CancelEditing();
        }

        private void tscbFacTableRowCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a count closes the menu. That runs ctxFacTable_Closed, which applies the
            // count if the set-row-count item was chosen.
            ctxFacTable.Close();
        }

        private void tscbUserTableRowCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctxUserTable.Close();
        }

        private void UserInsertOneRowBeforeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Grid data rows plus UserCache entries must stay within USER_TABLE_MAX_ENTRIES,
            // because both are written into the same table. With a limit of 10 and 3 cached
            // entries, inserting stops at 7 grid rows.
            if (gvUserTable.Rows.Count - 1 >= (Limits.USER_TABLE_MAX_ENTRIES - UserCache.Count))
            {
                NoMoreRoomsMsg();
                return;
            }
            int RowIndex = gvUserTable.RowIndex(gvUserTable.SelectedCell);
            gvUserTable.InsertRow(RowIndex);
            gvUserTable.CancelEditing();
        }

        private void UserInsertOneRowAfterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gvUserTable.Rows.Count - 1 >= (Limits.USER_TABLE_MAX_ENTRIES - UserCache.Count))
            {
                NoMoreRoomsMsg();
                return;
            }
            int RowIndex = gvUserTable.RowIndex(gvUserTable.SelectedCell);
            gvUserTable.InsertRow(RowIndex + 1);
            gvUserTable.CancelEditing();
        }

        private void UserDeleteCurrentRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int RowIndex = gvUserTable.RowIndex(gvUserTable.SelectedCell);
            if (RowIndex > 0)
                gvUserTable.DeleteRow(RowIndex);
            gvUserTable.CancelEditing();
        }

        private void ctxUserTable_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            ctxUserTable.Close();
            if (UserTableAddRemoveRows)
            {
                int NewRowCount = tscbUserTableRowCount.SelectedIndex + 1;
                // Same count arithmetic as ctxFacTable_Closed.
                int TotalCount = gvUserTable.Rows.Count - 1 - NewRowCount;
                if (TotalCount > 0)
                {
                    string s = "You are about to delete " + TotalCount.ToString() + " row" + (TotalCount == 1 ? "" : "s") + " at the end of the table, the data " + (TotalCount == 1 ? "it" : "they") + " contain" + (TotalCount == 1 ? "s" : "") + " will be lost.\r\n" + "Are you sure you want to continue ?";
                    if (MessageBox.Show(this, s, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        return;
                }
                while (TotalCount > 0)
                {
                    gvUserTable.Rows.RemoveAt(gvUserTable.Rows.Count - 1);
                    TotalCount--;
                }
                while (TotalCount < 0)
                {
                    // Added rows stop at the same limit as the insert items. Rows added so far
                    // stay, and the message explains why fewer appeared.
                    if (gvUserTable.Rows.Count - 1 >= (Limits.USER_TABLE_MAX_ENTRIES - UserCache.Count))
                    {
                        NoMoreRoomsMsg();
                        break;
                    }

                    gvUserTable.AddRow();
                    TotalCount++;
                }
                gvUserTable.AdjustScrollbars();
                gvUserTable.Invalidate();
                UserTableAddRemoveRows = false;
            }
        }

        private void UserSetRowCountToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UserTableAddRemoveRows = true;
        }

        private void ctxUserTable_Opening(object sender, CancelEventArgs e)
        {
            // Same as the factory menu, but on the fixed user grid.
            tscbUserTableRowCount.SelectedIndex = gvUserTable.Rows.Count - 2;
            UserTableAddRemoveRows = false;
            gvUserTable.CancelEditing();
            UserInsertOneRowBeforeToolStripMenuItem.Enabled = gvUserTable.Rows.Count > 1 && gvUserTable.SelectedCell != null;
            UserInsertOneRowAfterToolStripMenuItem.Enabled = gvUserTable.Rows.Count > 1 && gvUserTable.SelectedCell != null;
            UserDeleteCurrentRowToolStripMenuItem.Enabled = gvUserTable.Rows.Count > 1 && gvUserTable.SelectedCell != null;
        }

        private void tscbPowerTableRowCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctxPowerTable.Close();
        }

        private void PowerInsertOneRowBeforeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the factory handlers, but on the fixed power grid and limited by
            // SUB12_TABLE_MAX_ROWS.
            GridCtrl.Grid g = gvSub12Table;
            if (g.Rows.Count >= Limits.SUB12_TABLE_MAX_ROWS)
            {
                NoMoreRoomsMsg();
                return;
            }
            int RowIndex = g.RowIndex(g.SelectedCell);
            g.InsertRow(RowIndex);
            g.CancelEditing();
        }

        private void PowerInsertOneRowAfterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridCtrl.Grid g = gvSub12Table;
            if (g.Rows.Count >= Limits.SUB12_TABLE_MAX_ROWS)
            {
                NoMoreRoomsMsg();
                return;
            }
            int RowIndex = g.RowIndex(g.SelectedCell);
            g.InsertRow(RowIndex + 1);
            g.CancelEditing();
        }

        private void PowerDeleteCurrentRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridCtrl.Grid g = gvSub12Table;
            int RowIndex = g.RowIndex(g.SelectedCell);
            if (RowIndex > 0)
                g.DeleteRow(RowIndex);
            g.CancelEditing();
        }

        private void ctxPowerTable_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            ctxPowerTable.Close();
            if (PowerTableAddRemoveRows)
            {
                GridCtrl.Grid g = gvSub12Table;
                int NewRowCount = tscbPowerTableRowCount.SelectedIndex + 1;
                int TotalCount = g.Rows.Count - 1 - NewRowCount;
                if (TotalCount > 0)
                {
                    string s = "You are about to delete " + TotalCount.ToString() + " row" + (TotalCount == 1 ? "" : "s") + " at the end of the table, the data " + (TotalCount == 1 ? "it" : "they") + " contain" + (TotalCount == 1 ? "s" : "") + " will be lost.\r\n" + "Are you sure you want to continue ?";
                    if (MessageBox.Show(this, s, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        return;
                }
                while (TotalCount > 0)
                {
                    g.Rows.RemoveAt(g.Rows.Count - 1);
                    TotalCount--;
                }
                while (TotalCount < 0)
                {
                    g.AddRow();
                    TotalCount++;
                }
                g.AdjustScrollbars();
                g.Invalidate();

                PowerTableAddRemoveRows = false;
            }
        }

        private void PowerSetRowCountToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PowerTableAddRemoveRows = true;
        }

        private void ctxPowerTable_Opening(object sender, CancelEventArgs e)
        {
            // The menu is cancelled while it is disabled, so none of its items can act on the
            // power grid then.
            if (!ctxPowerTable.Enabled)
            {
                e.Cancel = true;
                return;
            }
            GridCtrl.Grid g = gvSub12Table;
            tscbPowerTableRowCount.SelectedIndex = g.Rows.Count - 2;
            PowerTableAddRemoveRows = false;
            g.CancelEditing();
            PowerInsertOneRowBeforeToolStripMenuItem.Enabled = g.Rows.Count > 1 && g.SelectedCell != null;
            PowerInsertOneRowAfterToolStripMenuItem.Enabled = g.Rows.Count > 1 && g.SelectedCell != null;
            PowerDeleteCurrentRowToolStripMenuItem.Enabled = g.Rows.Count > 1 && g.SelectedCell != null;
        }

        // ==================== Menu Handlers ====================

        private void readToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only logs success. The status payload is not shown here; ReadLimits reads it for the
            // user table.
            RESPONSE r = com.SendAndReceive(Cmd.CMD_READ_STATUS, true);
            if (r.ack != Ack.ACK_READ_STATUS)
                return;
            Message("The device status reading succeeded", MessageType.Ok);
        }

        private void saveConfigurationFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();

            // Type 162 selects the .dcf3 filter, 161 the .dcf2 filter, and any other type the .xml
            // filter. Loading uses the same choice and checks the file's HardwareVersion against
            // it.
            if (model.hardwareType == 162)
                fileDialog.Filter = "Ixtara configuration file v3(*.dcf3)|*.dcf3";
            else if (model.hardwareType == 161)
                fileDialog.Filter = "Ixtara configuration file v2(*.dcf2)|*.dcf2";
            else
                fileDialog.Filter = "Ixtara configuration file v1 (*.xml)|*.xml";

            string startPath = Settings.Default.LastConfigFile;
            // Errors from a missing or malformed saved path are ignored, which leaves the dialog's
            // own start folder.
            try
            {
                if (File.Exists(startPath) || Directory.Exists(Path.GetDirectoryName(startPath)))
                {
                    fileDialog.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(startPath));
                    fileDialog.RestoreDirectory = true;
                }
            }
            catch
            {
            }
            fileDialog.CheckPathExists = true;
            fileDialog.CheckFileExists = false;
            fileDialog.OverwritePrompt = true;
            fileDialog.AddExtension = true;
            if (fileDialog.ShowDialog() != DialogResult.OK)
                return;
            // The path is remembered before writing, so the next dialog starts there even if the
            // write fails.
            Settings.Default.LastConfigFile = fileDialog.FileName;
            Settings.Default.Save();
            try
            {
                // The file has an Ixtara root holding HardwareVersion (V1, V2 or V3) and five
                // elements. Each element is the base64 text of a blob in the same format the
                // device exchanges through the Read and Write buttons.
                using (XmlWriter xmlWriter = XmlWriter.Create(fileDialog.FileName))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("Ixtara");
                    xmlWriter.WriteStartElement("HardwareVersion");
                    if (model.hardwareType == 162)
                        xmlWriter.WriteString("V3");
                    else if (model.hardwareType == 161)
                        xmlWriter.WriteString("V2");
                    else
                        xmlWriter.WriteString("V1");
                    xmlWriter.WriteEndElement();
                    byte[] systemSettings = SerializeSystemSettings();
                    xmlWriter.WriteStartElement("SystemSettings");
                    xmlWriter.WriteString(Convert.ToBase64String(systemSettings, 0, systemSettings.Length));
                    xmlWriter.WriteEndElement();
                    byte[] userSettings = SerializeUserSettings();
                    xmlWriter.WriteStartElement("UserSettings");
                    xmlWriter.WriteString(Convert.ToBase64String(userSettings, 0, userSettings.Length));
                    xmlWriter.WriteEndElement();
                    // Saves every factory table in the tree, not only the one on show.
                    byte[] facTableSettings = FacTablesSerialize(tvFactoryTables);
                    xmlWriter.WriteStartElement("FacTablesSettings");
                    xmlWriter.WriteString(Convert.ToBase64String(facTableSettings, 0, facTableSettings.Length));
                    xmlWriter.WriteEndElement();
                    byte[] sub12TableSettings = Sub12TableSerialize();
                    xmlWriter.WriteStartElement("Sub12TableSettings");
                    xmlWriter.WriteString(Convert.ToBase64String(sub12TableSettings, 0, sub12TableSettings.Length));
                    xmlWriter.WriteEndElement();
                    byte[] table = UserTableSerialize();
                    xmlWriter.WriteStartElement("UserTable");
                    xmlWriter.WriteString(Convert.ToBase64String(table, 0, table.Length));
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteEndDocument();

                    xmlWriter.Close();
                }
                Message("File saved", MessageType.Ok);
            }
            catch
            {
                // Any failure while serializing or writing ends here with a message box.
                MessageBox.Show(this, "An error occurred. File not saved.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void loadConfigurationFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            if (model.hardwareType == 162)
                fileDialog.Filter = "Ixtara configuration file v3(*.dcf3)|*.dcf3";
            else if (model.hardwareType == 161)
                fileDialog.Filter = "Ixtara configuration file v2(*.dcf2)|*.dcf2";
            else
                fileDialog.Filter = "Ixtara configuration file v1 (*.xml)|*.xml";
            fileDialog.Title = "Load configuration file";
            int minCaliber, maxCaliber;
            // The device's pulse-length limits are read before the dialog opens, because
            // UserTableDeserialize needs them. Without a reply nothing is loaded.
            if (!ReadLimits(out minCaliber, out maxCaliber))
                return;
            string startPath = Settings.Default.LastConfigFile;
            try
            {
                if (File.Exists(startPath) || Directory.Exists(Path.GetDirectoryName(startPath)))
                {
                    fileDialog.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(startPath));
                    fileDialog.RestoreDirectory = true;
                }
            }
            catch
            {
            }
            fileDialog.CheckPathExists = true;
            fileDialog.CheckFileExists = true;
            fileDialog.AddExtension = true;
            fileDialog.Multiselect = false;
            if (fileDialog.ShowDialog() != DialogResult.OK)
                return;
            Settings.Default.LastConfigFile = fileDialog.FileName;
            Settings.Default.Save();
            // A file without a HardwareVersion element counts as V1.
            string fileVersion = "V1";
            try
            {
                using (XmlReader r = XmlReader.Create(fileDialog.FileName))
                {
                    // Each known element is applied to the controls as soon as it is met, through
                    // the same Deserialize methods the Read buttons use. The inner Read moves onto
                    // the element's text node, whose Value is the base64 text.
                    while (r.Read())
                    {
                        if (r.IsStartElement())
                        {
                            switch (r.Name)
                            {
                                case "Ixtara":
                                    break;
                                case "HardwareVersion":
                                    r.Read();
                                    fileVersion = r.Value;
                                    break;
                                case "SystemSettings":
                                    r.Read();
                                    byte[] systemSettings = Convert.FromBase64String(r.Value);
                                    DeserializeSystemSettings(systemSettings);
                                    break;
                                case "UserSettings":
                                    r.Read();
                                    byte[] userSettings = Convert.FromBase64String(r.Value);
                                    DeserializeUserSettings(userSettings);
                                    break;
                                case "FacTablesSettings":
                                    r.Read();
                                    byte[] facTableSettings = Convert.FromBase64String(r.Value);
                                    FacTableDeserialize(facTableSettings, tvFactoryTables);
                                    break;
                                case "Sub12TableSettings":
                                    r.Read();
                                    byte[] sub12TableSettings = Convert.FromBase64String(r.Value);
                                    Sub12TableDeserialize(sub12TableSettings);
                                    break;
                                case "UserTable":
                                    r.Read();
                                    byte[] table = Convert.FromBase64String(r.Value);
                                    UserTableDeserialize(table, minCaliber, maxCaliber);
                                    break;
                                // Unknown elements are stepped over.
                                default:
                                    r.Read();
                                    break;
                            }
                        }
                    }
                    r.Close();
                }
                // The version check runs after the data is loaded and only warns. The loaded
                // values stay.
                bool wrongVersion;
                if (model.hardwareType == 162)
                    wrongVersion = (fileVersion != "V3");
                else if (model.hardwareType == 161)
                    wrongVersion = (fileVersion != "V2");
                else
                    wrongVersion = (fileVersion != "V1");
                if (wrongVersion)
                    MessageBox.Show(this, "The file you opened may be wrong. To avoid malfunctions, please check that you have opened the correct file.", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Message("File loaded", MessageType.Ok);
            }

            catch
            {
                // Any exception lands here, such as bad base64 or a blob that BytesToStruct finds
                // too short.
                MessageBox.Show(this, "An error occurred. File not loaded.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void firmwareUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Firmware file (*.hex)|*.hex";
            openFileDialog1.Title = "Firmware update";
            try
            {
                // The try ignores errors from a malformed saved file name.
                if (File.Exists(Settings.Default.LastUpdateFileName))
                {
                    openFileDialog1.InitialDirectory = Path.GetDirectoryName(Settings.Default.LastUpdateFileName);
                    openFileDialog1.FileName = Path.GetFileName(Settings.Default.LastUpdateFileName);
                }
            }
            catch
            {
            }
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            Settings.Default.LastUpdateFileName = openFileDialog1.FileName;
            Settings.Default.Save();
            try
            {
                // A RankException carries a warning that the user may accept to go on. Any other
                // exception stops the update.
                HEX.Load(openFileDialog1.FileName);
            }
            catch (RankException ex)
            {
                if (MessageBox.Show(this, ex.Message, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            using (frmUpdate f = new frmUpdate())
            {
                // frmUpdate receives HEX.FLASH as filled by the HEX.Load call above.
                f.HEX_Data = HEX.FLASH;
                f.ShowDialog(this);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmAbout f = new frmAbout())
                f.ShowDialog(this);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        // -------------------- Depth-first search of button --------------------

        private Control FindButtonAndClick(Control parent, string text, bool excludeTestButton)
        {
            // Searches depth-first, children in Controls order. The text must match exactly.
            if (parent is System.Windows.Forms.Button)
                if (((System.Windows.Forms.Button)parent).Text == text)
                    return parent;
            foreach (Control c in parent.Controls)
            {
                Control found = FindButtonAndClick(c, text, excludeTestButton);
                if (found != null)
                {
                    // Only the level that holds the button clicks it; the levels above hand it on.
                    if (found != c)
                        return found;
                    // With excludeTestButton, a test button is not clicked. Returning null here
                    // also ends the search of this parent's remaining children, while the caller's
                    // loop goes on with its next child.
                    if (excludeTestButton)
                        if ((found.Name == "btnWriteTest") || (found.Name == "btnReadTest"))
                            return null;
                    // Control keeps its handlers in the non-public Events list keyed by the static
                    // EventClick field (ClickEvent under Mono); GetInvocationList gives each handler so they run in
                    // subscription order.
                    EventHandlerList list = found.GetType().GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(found, new object[] { }) as EventHandlerList;
                    object obj = (typeof(Control).GetField("EventClick", BindingFlags.NonPublic | BindingFlags.Static) ?? typeof(Control).GetField("ClickEvent", BindingFlags.NonPublic | BindingFlags.Static)).GetValue(found);
                    Delegate[] delegates = list[obj].GetInvocationList();
                    // Handlers get a null sender and empty arguments. They run because they are
                    // invoked directly, not because Click was raised on the button, so this code
                    // does not check whether the button is enabled or visible.
                    foreach (Delegate del in delegates)
                        ((EventHandler)del).Invoke(null, EventArgs.Empty);
                    return found;
                }
            }
            return null;
        }

        private void sendCurrentTabToDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the first "Write" button found on the current tab is clicked.
            FindButtonAndClick(tabControl.SelectedTab, "Write", false);
        }

        private void receiveCurrentTabFromDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindButtonAndClick(tabControl.SelectedTab, "Read", false);
        }

        private void sendAllTabsToDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The log tab is skipped, and the factory test buttons are excluded, so test values
            // are only sent or read from their own tab.
            foreach (TabPage tp in tabControl.TabPages)
                if (tp.Name != "tpLog")
                    FindButtonAndClick(tp, "Write", true);
        }

        private void receiveAllTabsFromDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (TabPage tp in tabControl.TabPages)
                if (tp.Name != "tpLog")
                    FindButtonAndClick(tp, "Read", true);
        }

        // -------------------- Factory Test NumericUpDown Handlers --------------------

        private void nudAVTVoltageComp_ValueChanged(object sender, EventArgs e)
        {
            // Snaps any non-zero value to -1, -0.5, 0.5 or 1: -0.8 gives -1, -0.2 gives -0.5, 0.3
            // gives 0.5 and 0.7 gives 1. Setting Value raises this handler again, but each snapped
            // value maps to itself, so the repeat ends after one more call.
            if (nudAVTVoltageComp.Value == 0)
                return;
            if (nudAVTVoltageComp.Value < -0.5M)
                nudAVTVoltageComp.Value = -1.0M;
            else if (nudAVTVoltageComp.Value < 0)
                nudAVTVoltageComp.Value = -0.5M;
            else if (nudAVTVoltageComp.Value <= 0.5M)
                nudAVTVoltageComp.Value = 0.5M;
            else if (nudAVTVoltageComp.Value > 0.5M)
                nudAVTVoltageComp.Value = 1.0M;
        }

        private void SetUShort(NumericUpDown nud, byte[] data, int index, int divisor)
        {
            // Divides the raw value by divisor and clamps it to the control's range: 123 with
            // divisor 10 gives 12.3, and a raw value above Maximum shows as Maximum.
            decimal d = ((decimal)BitConverter.ToUInt16(data, index)) / divisor;
            if (d < nud.Minimum)
                d = nud.Minimum;
            else if (d > nud.Maximum)
                d = nud.Maximum;
            // If Value still rejects the number, the catch falls back to Minimum.
            try
            {
                nud.Value = d;
            }
            catch
            {
                nud.Value = nud.Minimum;
            }
        }

        /// <summary>
        /// Same as SetUShort but reads a signed 16-bit value, so compensation values can be
        /// negative: -5 with divisor 10 gives -0.5.
        /// </summary>
        private void SetShort(NumericUpDown nud, byte[] data, int index, int divisor)
        {
            decimal d = ((decimal)BitConverter.ToInt16(data, index)) / divisor;
            if (d < nud.Minimum)
                d = nud.Minimum;
            else if (d > nud.Maximum)
                d = nud.Maximum;
            try
            {
                nud.Value = d;
            }
            catch
            {
                nud.Value = nud.Minimum;
            }
        }

        private void btnWriteTest_Click(object sender, EventArgs e)
        {
            // The payload is one flag byte followed by eleven 16-bit values in the order below.
            // btnReadTest_Click reads back the flags and the first ten values, at offsets 1 to 19.
            List<byte> l = new List<byte>();
            // Bit 0x80 is the test enable. Bits 0x01 and 0x02 are set when MCT or AVT is
            // unchecked, so a set bit means off. Bits 0x08, 0x10 and 0x20 mark enabled
            // compensation inputs, and 0x40 marks a visible chrono simulation.
            byte enables = cbTestEnable.Checked ? (byte)0x80 : (byte)0x00;
            if (!cbMCTEnabled.Checked)
                enables |= 0x01;
            if (!cbAVTEnabled.Checked)
                enables |= 0x02;
            if (nudMctPressComp.Enabled)
                enables |= 0x08;
            if (nudAvtPulseComp.Enabled)
                enables |= 0x10;
            if (nudAVTVoltageComp.Enabled)
                enables |= 0x20;
            if (nudChronoSimulation.Visible)
                enables |= 0x40;
            l.Add(enables);
            l.AddRange(BitConverter.GetBytes((ushort)nudWorkingPress.Value));
            l.AddRange(BitConverter.GetBytes((ushort)nudOptimalPress.Value));
            l.AddRange(BitConverter.GetBytes((ushort)nudMinimumPress.Value));
            l.AddRange(BitConverter.GetBytes((ushort)nudTestFPS.Value));
            l.AddRange(BitConverter.GetBytes((ushort)nudTestHammerPulse.Value));
            // Values are scaled to integers: 12.3 V is sent as 123, a slope of 1.25 as 125, and a
            // voltage compensation of -0.5 as -5. The casts drop any further decimals.
            l.AddRange(BitConverter.GetBytes((ushort)(nudTestCapacitorVoltage.Value * 10)));
            l.AddRange(BitConverter.GetBytes((ushort)(nudTestSlope.Value * 100)));
            l.AddRange(BitConverter.GetBytes((short)nudMctPressComp.Value));
            l.AddRange(BitConverter.GetBytes((short)nudAvtPulseComp.Value));
            l.AddRange(BitConverter.GetBytes((short)(nudAVTVoltageComp.Value * 10)));
            l.AddRange(BitConverter.GetBytes((short)nudChronoSimulation.Value));
            RESPONSE r = com.SendAndReceive(Cmd.CMD_SET_TEST_VALUES, l.ToArray(), true);
            if (r.ack != Ack.ACK_SET_TEST_VALUES)
                return;
            Message("Test values write succeeded", MessageType.Ok);
        }

        private void btnReadTest_Click(object sender, EventArgs e)
        {
            RESPONSE r = com.SendAndReceive(Cmd.CMD_GET_TEST_VALUES, true);
            if (r.ack != Ack.ACK_GET_TEST_VALUES)
                return;
            Message("Test values read succeeded", MessageType.Ok);
            // Flags are applied before the values, so each compensation input's enabled state is
            // set first.
            cbTestEnable.Checked = (r.data[0] & 0x80) != 0;
            cbMCTEnabled.Checked = (r.data[0] & 0x01) == 0;
            cbAVTEnabled.Checked = (r.data[0] & 0x02) == 0;
            EnableDisableNUD(nudMctPressComp, (r.data[0] & 0x08) != 0);
            EnableDisableNUD(nudAvtPulseComp, (r.data[0] & 0x10) != 0);
            EnableDisableNUD(nudAVTVoltageComp, (r.data[0] & 0x20) != 0);
            SetUShort(nudWorkingPress, r.data, 1, 1);
            SetUShort(nudOptimalPress, r.data, 3, 1);
            SetUShort(nudMinimumPress, r.data, 5, 1);
            SetUShort(nudTestFPS, r.data, 7, 1);
            SetUShort(nudTestHammerPulse, r.data, 9, 1);
            SetUShort(nudTestCapacitorVoltage, r.data, 11, 10);
            SetUShort(nudTestSlope, r.data, 13, 100);
            SetShort(nudMctPressComp, r.data, 15, 1);
            // A disabled input is shown as a picture drawn from it, so after its value changes it
            // is drawn again to show the new number.
            EnableDisableNUD(nudMctPressComp, nudMctPressComp.Enabled);
            SetShort(nudAvtPulseComp, r.data, 17, 1);
            EnableDisableNUD(nudAvtPulseComp, nudAvtPulseComp.Enabled);
            SetShort(nudAVTVoltageComp, r.data, 19, 10);
            EnableDisableNUD(nudAVTVoltageComp, nudAVTVoltageComp.Enabled);
        }

        private void treeView_AddNewTable(NodeLabelEditEventArgs e)
        {
            // The grid and its tree node point at each other through Tag. Serialization goes from
            // node to grid, while the label and the single-table write go from grid to node.
            GridCtrl.Grid g = CreateFacTable();
            InitializeFacTable(g);
            e.Node.Tag = g;
            g.Tag = e.Node;
            treeView_SelectedTableChanged(g, e);
        }

        private void treeView_DeleteTable(object sender, EventArgs e)
        {
            // The panel is cleared only when the deleted table is the one on show.
            if (tablePanel.Controls.Contains((Control)sender))
            {
                tablePanel.Controls.Clear();
                lblFacTable.Text = "";
                btnWriteSingleFacTable.Enabled = false;
            }
        }

        private void treeView_SelectedTableChanged(object sender, EventArgs e)
        {
            if (sender == null)
            {
                lblFacTable.Text = "";
                btnWriteSingleFacTable.Enabled = false;
                return;
            }
            GridCtrl.Grid g = (GridCtrl.Grid)sender;
            // The panel is cleared and refilled only when another table was on show.
            if (!tablePanel.Controls.Contains(g))
            {
                tablePanel.SuspendLayout();
                tablePanel.Controls.Clear();
                tablePanel.Controls.Add(g);
                tablePanel.ResumeLayout();
            }
            // The node must sit two levels deep: its text is the pellet weight, its parent holds
            // the barrel and its grandparent the caliber. The word "Barrel" in the parent's text
            // becomes "Barrel length:", and "Calib" becomes "Caliber:".
            TreeNode hitNode = (TreeNode)g.Tag;
            string pelletWeight = hitNode.Text;
            string barrelLen = hitNode.Parent.Text.Replace("Barrel", "Barrel length:");
            string calib = hitNode.Parent.Parent.Text.Replace("Calib", "Caliber:");
            lblFacTable.Text = "Factory table related to " + calib + " - " + barrelLen + " - Pellet weight: " + pelletWeight;
            btnWriteSingleFacTable.Enabled = true;
        }

        // -------------------- Testing Tab Image Control Helpers --------------------

        private void EnableDisableNUD(NumericUpDown nud, bool enabled)
        {
            PictureBox pb;
            // Only the three compensation inputs have pictures. Any other control is left as it
            // is.
            if (nud == nudMctPressComp) pb = imgMctPressComp;
            else if (nud == nudAvtPulseComp) pb = imgAvtPulseComp;
            else if (nud == nudAVTVoltageComp) pb = imgAVTVoltageComp;
            else return;
            nud.Visible = true;
            pb.Visible = false;
            // The previous picture is disposed on each call, so repeated calls do not pile up
            // bitmaps.
            if (pb.Image != null)
                pb.Image.Dispose();
            pb.Image = null;
            if (enabled)
            {
                nud.Enabled = true;
            }
            else
            {
                nud.Enabled = false;
                // A disabled input is drawn into a bitmap of its own size and covered by a picture
                // box with the same bounds. The input itself is hidden, so right-clicks reach the
                // picture, which ctxTestCompensation_Opening maps back to the input.
                pb.Bounds = nud.Bounds;
                Bitmap img = new Bitmap(nud.Bounds.Width, nud.Bounds.Height);
                nud.DrawToBitmap(img, new Rectangle(0, 0, img.Width, img.Height));
                pb.Image = img;
                pb.Visible = true;
                nud.Visible = false;
            }
        }

        private void ctxTestCompensation_Opening(object sender, CancelEventArgs e)
        {
            // Only opening from a ContextMenuStrip sets a target. Otherwise the Tag is cleared,
            // and the item handlers below then do nothing.
            if (sender.GetType() != typeof(ContextMenuStrip))
            {
                ctxTestCompensation.Tag = null;
                e.Cancel = true;
                return;
            }
            NumericUpDown nud;
            Control parentControl = ((ContextMenuStrip)sender).SourceControl;
            // When a control is disabled the right-click lands on its picture, so the picture is
            // mapped back to its control here.
            // Under Mono an enabled input's source is its inner spin or text control.
            if (parentControl == imgMctPressComp)
                nud = nudMctPressComp;
            else if (parentControl == imgAvtPulseComp)
                nud = nudAvtPulseComp;
            else if (parentControl == imgAVTVoltageComp)
                nud = nudAVTVoltageComp;
            else
                nud = parentControl as NumericUpDown ?? (NumericUpDown)parentControl.Parent;
            ((ContextMenuStrip)sender).Tag = nud;
            // Offers enable or disable for this input. Each all-inputs item shows when at least
            // one input can change that way.
            disableToolStripMenuItem.Visible = nud.Enabled;
            enableToolStripMenuItem.Visible = !nud.Enabled;
            disableAllCompensationValuesToolStripMenuItem.Visible = (nudMctPressComp.Enabled || nudAvtPulseComp.Enabled || nudAVTVoltageComp.Enabled);
            enableAllCompensationValuesToolStripMenuItem.Visible = !(nudMctPressComp.Enabled && nudAvtPulseComp.Enabled && nudAVTVoltageComp.Enabled);
        }

        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tag holds the input chosen when the menu opened.
            if (ctxTestCompensation.Tag == null)
                return;
            ((NumericUpDown)(ctxTestCompensation.Tag)).Value = 0;
        }

        private void enableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctxTestCompensation.Tag == null)
                return;
            EnableDisableNUD((NumericUpDown)ctxTestCompensation.Tag, true);
        }

        private void disableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctxTestCompensation.Tag == null)
                return;
            EnableDisableNUD((NumericUpDown)ctxTestCompensation.Tag, false);
        }

        private void resetAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Setting 0 also fires nudAVTVoltageComp_ValueChanged, which leaves zero unchanged.
            nudMctPressComp.Value = 0;
            nudAvtPulseComp.Value = 0;
            nudAVTVoltageComp.Value = 0;
        }
        private void disableAllCompensationValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnableDisableNUD(nudMctPressComp, false);
            EnableDisableNUD(nudAvtPulseComp, false);
            EnableDisableNUD(nudAVTVoltageComp, false);
        }
        private void enableAllCompensationValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnableDisableNUD(nudMctPressComp, true);
            EnableDisableNUD(nudAvtPulseComp, true);
            EnableDisableNUD(nudAVTVoltageComp, true);
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs once: the first time the factory test tab is shown, all three compensation
            // inputs are disabled, so they start out as pictures.
            if (firstTime && (tabControl.SelectedTab == _tpFactoryTest))
            {
                disableAllCompensationValuesToolStripMenuItem_Click(null, EventArgs.Empty);
                firstTime = false;
            }
        }

        private void _tpFactoryTest_DoubleClick(object sender, EventArgs e) // easter egg
        {
            // Only Ctrl on its own counts. The toggle decides whether btnWriteTest_Click sets flag
            // 0x40.
            if (Control.ModifierKeys == Keys.Control)
            {
                if (nudChronoSimulation.Visible)
                {
                    nudChronoSimulation.Visible = false;
                    lblChronoSimulation.Visible = false;
                }
                else
                {
                    nudChronoSimulation.Visible = true;
                    lblChronoSimulation.Visible = true;
                }
            }
        }
    

        // ==================== Tabs: Read / Write ====================

        /// <summary>
        /// Sends one block and returns the reply payload, or null when the device did not
        /// acknowledge it. A transfer is logged as "what succeeded" when what is given.
        /// </summary>
        private byte[] Transfer(Cmd cmd, byte[] data, string what)
        {
            RESPONSE r = com.SendAndReceive(cmd, data, true);
            // A reply counts only when its ack code equals the command code with bit 0 set. A NAK,
            // a timeout or any other ack returns null and logs nothing here.
            if ((int)r.ack != ((int)cmd | 0x01))
                return null;
            if (what != null)
                Message(what + " succeeded", MessageType.Ok);
            return r.data;
        }

        private void btnReadSystemSettings_Click(object sender, EventArgs e)
        {
            // Reads send an empty payload, and the reply payload goes straight to the matching
            // Deserialize method.
            byte[] data = Transfer(Cmd.CMD_SYSTEM_SETTING_READ, new byte[0], "System settings read");
            if (data != null)
                DeserializeSystemSettings(data);
        }

        private void btnWriteSystemSettings_Click(object sender, EventArgs e)
        {
            Transfer(Cmd.CMD_SYSTEM_SETTING_WRITE, SerializeSystemSettings(), "System settings write");
        }

        private void btnReadUserSettings_Click(object sender, EventArgs e)
        {
            byte[] data = Transfer(Cmd.CMD_USER_SETTING_READ, new byte[0], "User settings read");
            if (data != null)
                DeserializeUserSettings(data);
        }

        private void btnWriteUserSettings_Click(object sender, EventArgs e)
        {
            Transfer(Cmd.CMD_USER_SETTING_WRITE, SerializeUserSettings(), "User settings write");
        }

        private void btnReadFacTables_Click(object sender, EventArgs e)
        {
            byte[] data = Transfer(Cmd.CMD_FAC_TABLE_READ, new byte[0], "Factory tables read");
            if (data != null)
                FacTableDeserialize(data, tvFactoryTables);
        }

        /// <summary>
        /// An empty blob clears the device's tables first, so tables deleted here go there too.
        /// </summary>
        private void btnWriteFacTables_Click(object sender, EventArgs e)
        {
            // The first transfer sends a blob holding only a table count of zero, in
            // FacTablesSerialize's format. The full blob is sent only if that first transfer is
            // acknowledged.
            if (Transfer(Cmd.CMD_FAC_TABLE_WRITE, new byte[] { 0 }, null) != null)
                Transfer(Cmd.CMD_FAC_TABLE_WRITE, FacTablesSerialize(tvFactoryTables), "Factory tables write");
        }

        private void btnWriteSingleFacTable_Click(object sender, EventArgs e)
        {
            GridCtrl.Grid g = (GridCtrl.Grid)tablePanel.Controls[0];
            // The blob holds only the shown table, with ID 0 and first row index 0.
            Transfer(Cmd.CMD_FAC_TABLE_WRITE, FacTablesSerialize(tvFactoryTables, new TreeNode[] { (TreeNode)g.Tag }), "Factory table write");
        }

        private void btnReadPowerTable_Click(object sender, EventArgs e)
        {
            byte[] data = Transfer(Cmd.CMD_SUB12_TABLE_READ, new byte[0], "Power table read");
            if (data != null)
                Sub12TableDeserialize(data);
        }

        private void btnWritePowerTable_Click(object sender, EventArgs e)
        {
            Transfer(Cmd.CMD_SUB12_TABLE_WRITE, Sub12TableSerialize(), "Power table write");
        }

        private void btnReadUserTable_Click(object sender, EventArgs e)
        {
            int minCaliber, maxCaliber;
            // The limits are read first, because UserTableDeserialize uses them to sort entries
            // between the grid and UserCache.
            if (!ReadLimits(out minCaliber, out maxCaliber))
                return;
            List<byte> table = new List<byte>();
            // Each request carries its page number, and pages are appended in order. On the first
            // failure the method returns with the grid unchanged.
            for (int page = 0; page < Limits.USER_TABLE_PAGES; page++)
            {
                byte[] data = Transfer(Cmd.CMD_USER_TABLE_READ, new byte[] { (byte)page }, null);
                if (data == null)
                    return;
                table.AddRange(data);
            }
            UserTableDeserialize(table.ToArray(), minCaliber, maxCaliber);
            Message("User table read succeeded", MessageType.Ok);
        }

        private void btnWriteUserTable_Click(object sender, EventArgs e)
        {
            // Row 0 is skipped. Every name must pass before anything is sent.
            for (int i = 1; i < gvUserTable.Rows.Count; i++)
            {
                if (!UFS_ALPHABET.IsValidName((string)gvUserTable.Rows[i][0]))
                {
                    MessageBox.Show(this, "The name in row " + i + " is not valid: a name has four characters, each a digit, a letter or '-'.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            byte[] table = UserTableSerialize();
            for (int page = 0; page < Limits.USER_TABLE_PAGES; page++)
            {
                // Each payload is the page number followed by that page's slice: page 1 carries
                // bytes USER_TABLE_PAGE_SIZE to 2 × USER_TABLE_PAGE_SIZE - 1 of the table. A
                // failed page stops the loop, and earlier pages stay written.
                byte[] data = new byte[] { (byte)page }.Concat(table.Skip(page * Limits.USER_TABLE_PAGE_SIZE).Take(Limits.USER_TABLE_PAGE_SIZE)).ToArray();
                if (Transfer(Cmd.CMD_USER_TABLE_WRITE, data, null) == null)
                    return;
            }
            Message("User table write succeeded", MessageType.Ok);
        }

        // ==================== Serialization ====================

        private byte[] SerializeSystemSettings()
        {
            List<byte> l = new List<byte>();
            // Three bytes: the backlight option index, then the power-off timeout value itself,
            // not its index, as 16 bits.
            l.Add((byte)cbBacklightTimeout.SelectedIndex);
            l.AddRange(BitConverter.GetBytes(Limits.PowerOffTimeout[cbPowerOffTimeout.SelectedIndex]));
            return l.ToArray();
        }

        private void DeserializeSystemSettings(byte[] data)
        {
            // An index beyond the list falls back to the default option. A timeout not in
            // PowerOffTimeout makes IndexOf return -1, which selects the first option.
            cbBacklightTimeout.SelectedIndex = data[0] < cbBacklightTimeout.Items.Count ? data[0] : Limits.BACKLIGHT_TIMEOUT_OPTIONS_DEFAULT_INDEX;
            cbPowerOffTimeout.SelectedIndex = Math.Max(0, Array.IndexOf(Limits.PowerOffTimeout, BitConverter.ToUInt16(data, 1)));
        }

        private byte[] SerializeUserSettings()
        {
            List<byte> l = new List<byte>();
            // Eight bytes: the caliber and barrel indexes, then target velocity, power and target
            // pressure as 16-bit values.
            l.Add((byte)cbCaliber.SelectedIndex);
            l.Add((byte)cbBarrel.SelectedIndex);
            l.AddRange(BitConverter.GetBytes((ushort)nudTargetFPS.Value));
            l.AddRange(BitConverter.GetBytes((ushort)nudPower.Value));
            l.AddRange(BitConverter.GetBytes((ushort)nudTargetPressure.Value));
            return l.ToArray();
        }

        private void DeserializeUserSettings(byte[] data)
        {
            // Indexes beyond the lists are clamped to the last item.
            cbCaliber.SelectedIndex = Math.Min(data[0], cbCaliber.Items.Count - 1);
            cbBarrel.SelectedIndex = Math.Min(data[1], cbBarrel.Items.Count - 1);
            SetUShort(nudTargetFPS, data, 2, 1);
            SetUShort(nudPower, data, 4, 1);
            SetUShort(nudTargetPressure, data, 6, 1);
        }

        private GridCtrl.Grid CreateFacTable()
        {
            GridCtrl.Grid g = new GridCtrl.Grid();
            // Fills tablePanel when shown there.
            g.Dock = DockStyle.Fill;
            return g;
        }

        /// <summary>
        /// The columns of a factory table; the power table has the same ones.
        /// </summary>
        private void InitializeFacTable(GridCtrl.Grid g)
        {
            g.ContextMenuStrip = ctxFacTable;
            g.Columns.Add(new Column(g, 80, Limits.MINIMUM_FPS, Limits.MAXIMUM_FPS, 1, 0) { Text = "Velocity (fps)" });
            g.Columns.Add(new Column(g, 80, Limits.MINIMUM_PRESSURE, Limits.MAXIMUM_PRESSURE, 1, 0) { Text = "Working (bar)" });
            g.Columns.Add(new Column(g, 80, Limits.MINIMUM_PRESSURE, Limits.MAXIMUM_PRESSURE, 1, 0) { Text = "Optimal (bar)" });
            g.Columns.Add(new Column(g, 80, Limits.MINIMUM_PRESSURE, Limits.MAXIMUM_PRESSURE, 1, 0) { Text = "Minimum (bar)" });
            g.Columns.Add(new Column(g, 80, Limits.MINIMUM_PULSE_LENGTH, Limits.MAXIMUM_PULSE_LENGTH, 1, 0) { Text = "Pulse length (µs)" });
            g.Columns.Add(new Column(g, 80, Limits.MINIMUM_CAPACITOR_VOLTAGE, Limits.MAXIMUM_CAPACITOR_VOLTAGE, 0.1, 1) { Text = "Voltage (V)" });
        }

        /// <summary>
        /// A grid cell as a 16-bit field, multiplied by scale (10 sends a voltage in tenths).
        /// </summary>
        private static ushort CellValue(Row row, int column, int scale)
        {
            // Math.Round rounds halves to even: 12.25 V × 10 = 122.5 gives 122, while 12.3 × 10
            // gives 123.
            return (ushort)Math.Round(Convert.ToDouble(row[column]) * scale);
        }

        private static FacTableRow GridRowToFacTableRow(Row row, int id)
        {
            FacTableRow r = new FacTableRow();
            // Column indexes follow InitializeFacTable. Only the voltage is scaled, by 10.
            r.ID = (ushort)id;
            r.FPS = CellValue(row, 0, 1);
            r.WorkingPressure = CellValue(row, 1, 1);
            r.OptimalPressure = CellValue(row, 2, 1);
            r.MinimumPressure = CellValue(row, 3, 1);
            r.PulseLength = CellValue(row, 4, 1);
            r.Voltage = CellValue(row, 5, 10);
            return r;
        }

        private static void FacTableRowToGridRow(FacTableRow r, Row row)
        {
            row[0] = (double)r.FPS;
            row[1] = (double)r.WorkingPressure;
            row[2] = (double)r.OptimalPressure;
            row[3] = (double)r.MinimumPressure;
            row[4] = (double)r.PulseLength;
            // The inverse of GridRowToFacTableRow: tenths of a volt become volts again.
            row[5] = r.Voltage / 10.0;
        }

        private static byte[] StructToBytes<T>(T s) where T : struct
        {
            // The buffer has the struct's marshalled size, so the bytes follow its marshalled
            // layout rather than its managed one.
            byte[] b = new byte[Marshal.SizeOf(typeof(T))];
            // Pinning keeps the array in place while its address is used. The finally block frees
            // the handle even if marshalling throws.
            GCHandle h = GCHandle.Alloc(b, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(s, h.AddrOfPinnedObject(), false);
            }
            finally
            {
                h.Free();
            }
            return b;
        }

        private static T BytesToStruct<T>(byte[] data, int offset) where T : struct
        {
            // A blob too short for the struct throws here instead of being read past its end. The
            // load-file handler's catch reports it.
            if (offset + Marshal.SizeOf(typeof(T)) > data.Length)
                throw new ArgumentException("Truncated data");
            GCHandle h = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(h.AddrOfPinnedObject() + offset, typeof(T));
            }
            finally
            {
                h.Free();
            }
        }

        private byte[] FacTablesSerialize(FacTableTreeView tree)
        {
            // Serializes every table node the tree reports, in the tree's order.
            return FacTablesSerialize(tree, tree.TableNodes());
        }

        /// <summary>
        /// Blob: table count, one FacTableEntry per table, then the rows of every table in the
        /// same order. Caliber and barrel are indexes, the weight is the node's text.
        /// </summary>
        private byte[] FacTablesSerialize(FacTableTreeView tree, IEnumerable<TreeNode> nodes)
        {
            List<byte> entries = new List<byte>();
            List<byte> rows = new List<byte>();
            // id numbers the tables from 0, and firstRowIndex counts the rows before each table.
            // For tables of 3 and 2 rows the blob is count byte 2, entries {ID 0, Count 3,
            // FirstRowIndex 0} and {ID 1, Count 2, FirstRowIndex 3}, then five rows with IDs 0, 0,
            // 0, 1, 1.
            ushort id = 0;
            ushort firstRowIndex = 0;
            foreach (TreeNode node in nodes)
            {
                GridCtrl.Grid g = (GridCtrl.Grid)node.Tag;
                FacTableEntry entry = new FacTableEntry();
                entry.Caliber = (byte)tree.Caliber(node);
                entry.BarrelLength = (byte)tree.Barrel(node);
                entry.PelletWeight = new byte[16];
                // The weight text is cut to 16 ASCII bytes. Shorter text leaves zero padding,
                // which FacTableDeserialize trims.
                Encoding.ASCII.GetBytes(node.Text, 0, Math.Min(node.Text.Length, 16), entry.PelletWeight, 0);
                entry.ID = id;
                entry.Count = (ushort)(g.Rows.Count - 1);
                entry.FirstRowIndex = firstRowIndex;
                entries.AddRange(StructToBytes(entry));
                foreach (Row row in g.Rows.Skip(1))
                    rows.AddRange(StructToBytes(GridRowToFacTableRow(row, id)));
                firstRowIndex += entry.Count;
                id++;
            }
            // The table count is written as a single byte ahead of the entries and rows.
            return new byte[] { (byte)id }.Concat(entries).Concat(rows).ToArray();
        }

        private void FacTableDeserialize(byte[] data, FacTableTreeView tree)
        {
            int entrySize = Marshal.SizeOf(typeof(FacTableEntry));
            int rowSize = Marshal.SizeOf(typeof(FacTableRow));
            // Rows start after the count byte and all entries: with 2 entries, at 1 + 2 ×
            // entrySize.
            int rowsStart = 1 + data[0] * entrySize;
            // Existing tables are removed before any entry is read.
            tree.ClearTables();
            for (int i = 0; i < data[0]; i++)
            {
                FacTableEntry entry = BytesToStruct<FacTableEntry>(data, 1 + i * entrySize);
                TreeNode node = tree.AddTable(entry.Caliber, entry.BarrelLength, Encoding.ASCII.GetString(entry.PelletWeight).TrimEnd('\0'));
                // A table the tree does not add is skipped. Rows are found by FirstRowIndex, so
                // the tables after it still find theirs.
                if (node == null)
                    continue;
                GridCtrl.Grid g = (GridCtrl.Grid)node.Tag;
                for (int j = 0; j < entry.Count; j++)
                    FacTableRowToGridRow(BytesToStruct<FacTableRow>(data, rowsStart + (entry.FirstRowIndex + j) * rowSize), g.AddRow());
            }
        }

        /// <summary>
        /// Row count, then one FacTableRow per row with its row number as ID.
        /// </summary>
        private byte[] Sub12TableSerialize()
        {
            List<byte> l = new List<byte>();
            // The count byte is the number of data rows. Row IDs here are the grid row numbers,
            // starting at 1, whereas factory table rows carry their table's ID.
            l.Add((byte)(gvSub12Table.Rows.Count - 1));
            for (int i = 1; i < gvSub12Table.Rows.Count; i++)
                l.AddRange(StructToBytes(GridRowToFacTableRow(gvSub12Table.Rows[i], i)));
            return l.ToArray();
        }

        private void Sub12TableDeserialize(byte[] data)
        {
            int rowSize = Marshal.SizeOf(typeof(FacTableRow));
            gvSub12Table.CancelEditing();
            // All data rows are removed and row 0 is kept before the received rows are appended.
            gvSub12Table.Rows.RemoveRange(1, gvSub12Table.Rows.Count - 1);
            for (int i = 0; i < data[0]; i++)
                FacTableRowToGridRow(BytesToStruct<FacTableRow>(data, 1 + i * rowSize), gvSub12Table.AddRow());
            gvSub12Table.AdjustScrollbars();
            gvSub12Table.Invalidate();
        }

        private static void PutUserEntry(byte[] table, int offset, byte[] name, ushort pulseLength, ushort voltage, ushort targetPressure)
        {
            // Entry layout: four name bytes at 0, pulse length at 4, voltage in tenths at 6 and
            // target pressure at 8.
            name.CopyTo(table, offset);
            BitConverter.GetBytes(pulseLength).CopyTo(table, offset + 4);
            BitConverter.GetBytes(voltage).CopyTo(table, offset + 6);
            BitConverter.GetBytes(targetPressure).CopyTo(table, offset + 8);
        }

        /// <summary>
        /// The 66 user-table entries of 10 bytes: the grid rows, then the UserCache entries as
        /// they were read, then empty slots (all 0xFF).
        /// </summary>
        private byte[] UserTableSerialize()
        {
            // Unused slots stay 0xFF, which UserTableDeserialize treats as empty. The add checks
            // against USER_TABLE_MAX_ENTRIES keep grid rows plus cache entries within the table.
            byte[] table = Enumerable.Repeat((byte)0xFF, Limits.USER_TABLE_PAGES * Limits.USER_TABLE_PAGE_SIZE).ToArray();
            int offset = 0;
            foreach (Row row in gvUserTable.Rows.Skip(1))
            {
                PutUserEntry(table, offset, UFS_ALPHABET.ConvertAsciiNameToBytes((string)row[0]), CellValue(row, 1, 1), CellValue(row, 2, 10), CellValue(row, 3, 1));
                offset += Limits.USER_TABLE_ENTRY_SIZE;
            }
            foreach (UserCacheEntry c in UserCache)
            {
                // Each char of a cached Name is cast back to one byte, undoing the char cast in
                // UserTableDeserialize, so its bytes are written exactly as read.
                PutUserEntry(table, offset, c.Name.Select(ch => (byte)ch).ToArray(), c.PulseLength, c.Voltage, c.TargetPressure);
                offset += Limits.USER_TABLE_ENTRY_SIZE;
            }
            return table;
        }

        /// <summary>
        /// Entries with a valid name and a pulse length the device allows go to the grid. Any other
        /// non-empty entry is kept in UserCache, its Name holding the four name bytes as read, so
        /// that it is written back unchanged.
        /// </summary>
        private void UserTableDeserialize(byte[] table, int minCaliber, int maxCaliber)
        {
            gvUserTable.CancelEditing();
            gvUserTable.Rows.RemoveRange(1, gvUserTable.Rows.Count - 1);
            UserCache.Clear();
            // Stops when a whole entry no longer fits, so any trailing bytes shorter than an entry
            // are ignored.
            for (int offset = 0; offset + Limits.USER_TABLE_ENTRY_SIZE <= table.Length; offset += Limits.USER_TABLE_ENTRY_SIZE)
            {
                // An entry of all 0xFF is an empty slot and is neither shown nor kept.
                if (table.Skip(offset).Take(Limits.USER_TABLE_ENTRY_SIZE).All(b => b == 0xFF))
                    continue;
                byte[] name = table.Skip(offset).Take(4).ToArray();
                ushort pulseLength = BitConverter.ToUInt16(table, offset + 4);
                ushort voltage = BitConverter.ToUInt16(table, offset + 6);
                ushort targetPressure = BitConverter.ToUInt16(table, offset + 8);
                // With limits of 100 and 400, an entry with a valid name and pulse length 250 goes
                // to the grid. A pulse length of 450, or any invalid name byte, sends the entry to
                // UserCache.
                if (name.All(b => UFS_ALPHABET.IsValidUfsChar(b)) && pulseLength >= minCaliber && pulseLength <= maxCaliber)
                {
                    Row row = gvUserTable.AddRow();
                    // The four name bytes are reversed before conversion, so the last stored byte
                    // becomes the first character shown.
                    row[0] = new string(name.Reverse().Select(b => UFS_ALPHABET.ConvertToAsciiChar(b)).ToArray());
                    row[1] = (double)pulseLength;
                    // Voltage is stored in tenths, so 123 shows as 12.3 V.
                    row[2] = voltage / 10.0;
                    row[3] = (double)targetPressure;
                }
                else
                {
                    // Cached entries are written after all grid rows, so a read followed by a
                    // write can move them to later slots.
                    UserCache.Add(new UserCacheEntry(new string(name.Select(b => (char)b).ToArray()), pulseLength, voltage, targetPressure));
                }
            }
            gvUserTable.AdjustScrollbars();
            gvUserTable.Invalidate();
        }
    }
}
