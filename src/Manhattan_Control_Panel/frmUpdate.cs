/*
 * Runs a firmware update for the connected device on a worker thread and shows its progress in
 * this window. Loading the form starts AsyncWorker, which checks that the file's version prefix
 * suits the device. It then enters the bootloader and writes the data memory, the EEPROM and the
 * program memory in that order, and finally leaves the bootloader. Every exchange goes through the
 * CommPort instance, and every status change goes through UpdateProgress, which moves to the UI
 * thread. The window refuses to close until a red or green final state shows the Close button.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Manhattan_Control_Panel
{
    public partial class frmUpdate : Form
    {
        ConcurrentQueue<byte[]> queue = new ConcurrentQueue<byte[]>();
        /// <summary>
        /// Expected first byte of the three-byte data memory identity reply; any other value stops
        /// the update before anything is erased.
        /// </summary>
        private const int ISSI_MANUFACTURER_ID = 0x9D;
        Thread worker;
        /// <summary>
        /// Shared serial link used by both TrySendAndReceive and the direct SendAndReceive calls in
        /// AsyncWorker.
        /// </summary>
        CommPort com = CommPort.Instance;
        public List<FLASH_PAGE> HEX_Data { get; internal set; }
        public frmUpdate()
        {
            InitializeComponent();
        }

        private void frmUpdateProgress_Load(object sender, EventArgs e)
        {
            // The handler is attached here rather than in the designer so that btnClose_Click can
            // detach exactly this subscription.
            this.FormClosing += frmUpdateProgress_FormClosing;

            // The update runs off the UI thread so that the long serial exchanges and Thread.Sleep
            // calls do not freeze the window.
            worker = new Thread(AsyncWorker);
            worker.Start();
        }

        delegate void UpdateProgressDelegate(string text, int percent, enmProgressColor barColor);
        /// <summary>
        /// Called from the worker thread. Red and Green are the final states: both hide the warning
        /// and show Close, while Blue keeps the window locked.
        /// </summary>
        private void UpdateProgress(string text, int percent, enmProgressColor barColor)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the worker waits until the label and bar are updated
                // before sending its next command.
                this.Invoke(new MethodInvoker(delegate { UpdateProgress(text, percent, barColor); }));
                return;
            }
            if (barColor == enmProgressColor.Red)
            {
                // A red state passed with zero percent is drawn as a full bar, so an early failure
                // still fills the bar.
                if (percent == 0) percent = 100;
                this.btnClose.Visible = true;
                this.lblWarning.Visible = false;
            }
            else if (barColor == enmProgressColor.Green)
            {
                this.btnClose.Visible = true;
                this.lblWarning.Visible = false;
            }

            this.lblProgress.Text = text;
            this.progressBar.Value = percent;
            this.progressBar.BarColor = barColor;
        }

        private void frmUpdateProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels every close request, including Alt+F4, so an update cannot be interrupted
            // from the window.
            e.Cancel = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The cancel handler must be removed first; otherwise Close would be cancelled like
            // any other close request.
            this.FormClosing -= frmUpdateProgress_FormClosing;
            Close();
        }

        private RESPONSE TrySendAndReceive(Cmd cmd)
        {
            return TrySendAndReceive(cmd, new byte[] { });
        }
        /// <summary>
        /// Retries a command until the device answers with the matching acknowledge. Attempts run
        /// for i = 0 to 10, so there are 11 sends with a 200 ms pause between them, about 2 s in
        /// all. On giving up it returns ACK_EMPTY, which no caller accepts as success.
        /// </summary>
        private RESPONSE TrySendAndReceive(Cmd cmd, byte[] data)
        {
            int i = 0;
            RESPONSE response;

            while (true)
            {
                response = com.SendAndReceive(cmd, data, false);
                // An acknowledge code is its command code with the lowest bit set; for example, a
                // command value of 0x10 expects 0x11.
                if ((int)response.ack == ((int)cmd | 1)) break;
                if (i >= 10)
                {
                    response = new RESPONSE(Ack.ACK_EMPTY);
                    break;
                }
                Thread.Sleep(200);
                i++;
            }

            return response;
        }

        private void AsyncWorker()
        {
            string Fversion = "";
            ushort Gauge = 0;
            RESPONSE ack;
            UpdateProgress("Contacting bootloader...", 0, enmProgressColor.Blue);

            // The version check only runs when the device acknowledges leaving the bootloader and
            // the file carries a VersionInfo. If either is missing, the update goes on without any
            // prefix comparison.
            if (TrySendAndReceive(Cmd.CMD_EXIT_BOOTLOADER).ack == Ack.ACK_EXIT_BOOTLOADER)
            {
                ack = TrySendAndReceive(Cmd.CMD_VERSION);

                if (ack.ack == Ack.ACK_VERSION && HEX.VersionInfo != "")
                {
                    Fversion = Encoding.UTF8.GetString(ack.data, 0, ack.data.Length);

                    if (Fversion.StartsWith("AVT") || Fversion.StartsWith("SUB") || Fversion.StartsWith("SMT"))
                    {
                        // The last four characters, with dots removed, are read as a number. For
                        // example, "1.27" becomes 127, which exceeds 126, so the model code is
                        // read; "1.26" becomes 126 and only the prefix checks below apply.
                        if (int.Parse(Fversion.Substring(Fversion.Length - 4, 4).Replace(".", "")) > 126)
                        {
                            ack = TrySendAndReceive(Cmd.CMD_FW_MODEL_CONTROL_READ);

                            // A reply without exactly two data bytes leaves Gauge at 0, which
                            // selects the prefix fallback.
                            if (ack.ack == Ack.ACK_FW_MODEL_CONTROL_READ && ack.data.Length == 2)
                                Gauge = BitConverter.ToUInt16(ack.data, 0);
                            // A known model code requires the file's VersionInfo to carry the
                            // matching prefix. An unknown code, or none read (Gauge 0), falls
                            // back to the prefix of the firmware now running.
                            if (Gauge == 4012)
                            {
                                if(!HEX.VersionInfo.StartsWith("AVT"))
                                {
                                    UpdateProgress("Error! Firmware version mismatch.", 100, enmProgressColor.Red);
                                    return;
                                }
                            }
                            else if(Gauge == 2834)
                            {
                                if (!HEX.VersionInfo.StartsWith("SUB"))
                                {
                                    UpdateProgress("Error! Firmware version mismatch.", 100, enmProgressColor.Red);
                                    return;
                                }
                            }
                            else if(Gauge == 1502)
                            {
                                if (!HEX.VersionInfo.StartsWith("SMT"))
                                {
                                    UpdateProgress("Error! Firmware version mismatch.", 100, enmProgressColor.Red);
                                    return;
                                }
                            }
                            else if (Fversion.StartsWith("AVT"))
                            {
                                if (!HEX.VersionInfo.StartsWith("AVT"))
                                {
                                    UpdateProgress("Error! Firmware version mismatch.", 100, enmProgressColor.Red);
                                    return;
                                }
                            }
                            else if (Fversion.StartsWith("SUB"))
                            {
                                if (!HEX.VersionInfo.StartsWith("SUB"))
                                {
                                    UpdateProgress("Error! Firmware version mismatch.", 100, enmProgressColor.Red);
                                    return;
                                }
                            }
                            else if (Fversion.StartsWith("SMT") && !HEX.VersionInfo.StartsWith("SMT"))
                            {
                                UpdateProgress("Error! Firmware version mismatch.", 100, enmProgressColor.Red);
                                return;
                            }
                        }
                        else if (Fversion.StartsWith("AVT"))
                        {
                            if(!HEX.VersionInfo.StartsWith("AVT"))
                            {
                                UpdateProgress("Error! Firmware version mismatch.", 100, enmProgressColor.Red);
                                return;
                            }
                        }
                        else if (Fversion.StartsWith("SUB"))
                        {
                            if(!HEX.VersionInfo.StartsWith("SUB"))
                            {
                                UpdateProgress("Error! Firmware version mismatch.", 100, enmProgressColor.Red);
                                return;
                            }
                        }
                        else if (Fversion.StartsWith("SMT") && !HEX.VersionInfo.StartsWith("SMT"))
                        {
                            UpdateProgress("Error! Firmware version mismatch.", 100, enmProgressColor.Red);
                            return;
                        }
                    }
                }
            }

            // Past this point the device must be in the bootloader; every later command is sent
            // once, with no retry.
            if (TrySendAndReceive(Cmd.CMD_ENTER_BOOTLOADER).ack != Ack.ACK_ENTER_BOOTLOADER)
            {
                UpdateProgress("Error! Bootloader did not respond.", 100, enmProgressColor.Red);
                return;
            }
            // The total step count drives the progress bar. Each 256-byte page written and each
            // EEPROM page counts as one step. For example, 2 data sectors of 4096 bytes, 4 EEPROM
            // pages and 1 program sector of 2048 bytes give 32 + 4 + 8 = 44 steps, about 2.27
            // percent each.
            int stepsTotal = (int)(HEX.QSPI.Count * HEX.QSPI_SECTOR_SIZE / 256);
            stepsTotal += HEX.EEPROM.Count;
            stepsTotal += (int)(HEX.FLASH.Count * HEX.FLASH_SECTOR_SIZE / 256);
            double progress = 0;

            UpdateProgress("Reading data memory identity...", 0, enmProgressColor.Blue);

            ack = com.SendAndReceive(Cmd.CMD_QSPI_PID_READ, true);
            if (ack.ack != Ack.ACK_QSPI_PID_READ || ack.data.Length != 3)
            {
                UpdateProgress("Error reading data memory identity.", 100, enmProgressColor.Red);
                return;
            }

            // Only the first of the three identity bytes is compared.
            if (ack.data[0] != ISSI_MANUFACTURER_ID)
            {
                UpdateProgress("Error! Data memory identity did not match.", 100, enmProgressColor.Red);
                return;
            }

            for (int i = 0; i < HEX.QSPI.Count; i++)
            {
                uint addr = HEX.QSPI[i].addr;

                // Splits the sector into 256-byte chunks by grouping bytes on index / 256, in
                // order. A final chunk may be shorter, so 600 bytes give chunks of 256, 256 and
                // 88.
                byte[][] BufferPages = HEX.QSPI[i].data.Select((b, j) => new { Value = b, index = j }).GroupBy(x => x.index / 256).Select(grp => grp.Select(x => x.Value).ToArray()).ToArray();

                //Sectors erase
                ack = com.SendAndReceive(Cmd.CMD_QSPI_SECTOR_ERASE, BitConverter.GetBytes(addr), true);

                // The whole sector is erased once, before its chunks are written. For this memory,
                // success is reported as 1 in the first data byte.
                if (ack.ack != Ack.ACK_QSPI_SECTOR_ERASE || ack.data[0] != 1)
                {
                    UpdateProgress("Error! page erase failed at address: 0x" + addr.ToString("X8"), 100, enmProgressColor.Red);
                    return;
                }

                foreach (byte[] p in BufferPages)
                {
                    // The bar shows the progress reached before this step, so it reaches 100 only
                    // with the final status.
                    UpdateProgress($"Writing data memory (page {i+1} of {HEX.QSPI.Count})...", (int)progress, enmProgressColor.Blue);
                    progress += 100.0 / stepsTotal;

                    // Each write is the 4-byte address from BitConverter, in machine byte order,
                    // followed by the chunk.
                    ack = com.SendAndReceive(Cmd.CMD_QSPI_PAGE_WRITE, BitConverter.GetBytes(addr).Concat(p).ToArray(), true);

                    if (ack.ack != Ack.ACK_QSPI_PAGE_WRITE || ack.data[0] != 1)
                    {
                        UpdateProgress("Error! Write failed at address: 0x" + addr.ToString("X8"), 100, enmProgressColor.Red);
                        return;
                    }
                    // The next chunk goes to the next 256-byte boundary, matching the chunk size.
                    addr += 256;
                }
            }

            for (int i = 0; i < HEX.EEPROM.Count; i++)
            {
                UpdateProgress($"Writing EEPROM (page {i+1} of {HEX.EEPROM.Count})...", (int)progress, enmProgressColor.Blue);
                progress += 100.0 / stepsTotal;

                // EEPROM pages are written whole, one step each, with no preceding erase.
                ack = com.SendAndReceive(Cmd.CMD_EEPROM_PAGE_WRITE, BitConverter.GetBytes(HEX.EEPROM[i].addr).Concat(HEX.EEPROM[i].data).ToArray(), true);
                if (ack.ack != Ack.ACK_EEPROM_PAGE_WRITE || ack.data[0] != 1)
                {
                    UpdateProgress("Error! Write failed at address: 0x" + HEX.EEPROM[i].addr.ToString("X8"), 100, enmProgressColor.Red);
                    return;
                }

                ack = com.SendAndReceive(Cmd.CMD_EEPROM_PAGE_READ, BitConverter.GetBytes(HEX.EEPROM[i].addr), true);
                // The read-back must hold a 4-byte address followed by the page bytes. The compare
                // below also needs the reply to be exactly that long, because SequenceEqual fails
                // on any extra byte.
                if (ack.ack != Ack.ACK_EEPROM_PAGE_READ || ack.data.Length < (4 + HEX.EEPROM[i].data.Length))
                {
                    UpdateProgress("Error! Read failed at address: 0x" + HEX.EEPROM[i].addr.ToString("X8"), 100, enmProgressColor.Red);
                    return;
                }

                if (BitConverter.ToUInt32(ack.data, 0) != HEX.EEPROM[i].addr)
                {
                    UpdateProgress("Error! Address returned did not match: 0x" + HEX.EEPROM[i].addr.ToString("X8"), 100, enmProgressColor.Red);
                    return;
                }

                if (!ack.data.Skip(4).ToArray().SequenceEqual(HEX.EEPROM[i].data))
                {
                    UpdateProgress("Error! Values at address 0x" + HEX.EEPROM[i].addr.ToString("X8") + " do not match.", 100, enmProgressColor.Red);
                    return;
                }
            }

            ack = com.SendAndReceive(Cmd.CMD_UNLOCK_FLASH, true);
            // For unlocking and erasing program memory, success is 0 in the first data byte,
            // unlike the data memory commands.
            if (ack.ack != Ack.ACK_UNLOCK_FLASH || ack.data[0] != 0)
            {
                UpdateProgress("Error! FLASH unlocking failed", 100, enmProgressColor.Red);
                return;
            }

            for (int i = 0; i < HEX.FLASH.Count; i++)
            {
                uint addr = HEX.FLASH[i].addr;

                byte[][] BufferPages = HEX.FLASH[i].data.Select((b, j) => new { Value = b, index = j }).GroupBy(x => x.index / 256).Select(grp => grp.Select(x => x.Value).ToArray()).ToArray();

                ack = com.SendAndReceive(Cmd.CMD_ERASE_FLASH, BitConverter.GetBytes(addr), true);

                if (ack.ack != Ack.ACK_ERASE_FLASH || ack.data[0] != 0)
                {
                    UpdateProgress("Error! page erase failed at address: 0x" + addr.ToString("X8"), 100, enmProgressColor.Red);
                    return;
                }

                foreach (byte[] p in BufferPages)
                {
                    UpdateProgress($"Writing program memory (page {i+1} of {HEX.FLASH.Count})...", (int)progress, enmProgressColor.Blue);
                    progress += 100.0 / stepsTotal;

                    // The payload is the address, then the single byte 64, then the chunk. Success
                    // is read from the sixth byte of the reply rather than the first.
                    ack = com.SendAndReceive(Cmd.CMD_WRITE_FLASH, BitConverter.GetBytes(addr).Concat(new byte[] { 64 }).Concat(p).ToArray(), true);
                    if (ack.ack != Ack.ACK_WRITE_FLASH || ack.data[5] != 0)
                    {
                        UpdateProgress("Error! Write failed at address: 0x" + addr.ToString("X8"), 100, enmProgressColor.Red);
                        return;
                    }

                    addr += 256;
                }
            }

            // Locking reports success as 1, the reverse of unlocking.
            ack = com.SendAndReceive(Cmd.CMD_LOCK_FLASH, true);
            if (ack.ack != Ack.ACK_LOCK_FLASH || ack.data[0] != 1)
            {
                UpdateProgress("Error! FLASH locking failed", 100, enmProgressColor.Red);
                return;
            }

            // Pauses after locking before asking the device to leave the bootloader; that request
            // is retried through TrySendAndReceive.
            Thread.Sleep(1000);

            if (TrySendAndReceive(Cmd.CMD_EXIT_BOOTLOADER).ack != Ack.ACK_EXIT_BOOTLOADER)
            {
                UpdateProgress("Error! Firmware update failed, please try again.", 100, enmProgressColor.Red);
                return;
            }
            Thread.Sleep(500);

            // Reads the newly written firmware's version. If no version is returned, the
            // model-code write is skipped and the update is still reported as completed.
            ack = TrySendAndReceive(Cmd.CMD_VERSION);

            if (ack.ack == Ack.ACK_VERSION)
            {
                Fversion = Encoding.UTF8.GetString(ack.data, 0, ack.data.Length);

                if (Fversion.StartsWith("AVT") || Fversion.StartsWith("SUB") || Fversion.StartsWith("SMT"))
                {
                    // Uses the same 126 threshold as the check before the update, now applied to
                    // the new version. Only newer firmware receives the model-code write.
                    if (int.Parse(Fversion.Substring(Fversion.Length - 4, 4).Replace(".", "")) > 126)
                    {
                        if (TrySendAndReceive(Cmd.CMD_FW_MODEL_CONTROL_WRITE).ack != Ack.ACK_FW_MODEL_CONTROL_WRITE)
                        {
                            UpdateProgress("Error! Firmware update failed, please try again.", 100, enmProgressColor.Red);
                            return;
                        }
                    }
                }
            }

            // Green shows Close, the only way to dismiss the window after success.
            UpdateProgress("Update completed!", 100, enmProgressColor.Green);
        }
    }
}
