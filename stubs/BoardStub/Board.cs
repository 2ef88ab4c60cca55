// Stand-in for the controller board, not the real firmware: it keeps every block in memory and answers with what was last written.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Manhattan_Control_Panel;

namespace BoardStub {
    // Frames come on stdin and replies go to stdout; stubs/board.sh wires both to a pty with socat.
    class Board {
        static Stream output;
        static int minPulse = 1500, maxPulse = 3900, hwType = 161, model = -1;
        static string fw = "AVT_v1.27";

        static byte[] systemSettings = { 7, 0x2C, 0x01 };                  // backlight 7, power-off 300 s
        static byte[] userSettings = { 0, 0, 0x20, 0x03, 100, 0, 200, 0 };  // fps 800, power 100, pressure 200
        static byte[] sub12 = { 0 };
        static byte[][] userPages = Enumerable.Range(0, 22).Select(i => Enumerable.Repeat((byte)0xFF, 30).ToArray()).ToArray();
        static List<FacTable> facTables = new List<FacTable>();
        static byte[] testValues = new byte[23];
        static byte[] chronoMem = { 0, 100, 0, 0, 0 };                     // off, 100 mm, offset 0

        // Pages written by a firmware update, keyed by address.
        static SortedDictionary<uint, byte[]> flash = new SortedDictionary<uint, byte[]>();
        static SortedDictionary<uint, byte[]> qspi = new SortedDictionary<uint, byte[]>();
        static Dictionary<uint, byte[]> eeprom = new Dictionary<uint, byte[]>();

        class FacTable {
            public byte[] entry;  // 24 bytes as written
            public List<byte[]> rows = new List<byte[]>();
            public bool SameKey(FacTable t) {
                return entry.Take(18).SequenceEqual(t.entry.Take(18));  // caliber, barrel, weight
            }
        }

        static int Main(string[] args) {
            for (int i = 0; i + 1 < args.Length; i += 2) {
                switch (args[i]) {
                    case "--min": minPulse = int.Parse(args[i + 1]); break;
                    case "--max": maxPulse = int.Parse(args[i + 1]); break;
                    case "--hw": hwType = int.Parse(args[i + 1]); break;
                    case "--fw": fw = args[i + 1]; break;
                    case "--model": model = int.Parse(args[i + 1]); break;
                    default: Console.Error.WriteLine("Board: unknown option " + args[i]); return 2;
                }
            }
            Console.Error.WriteLine($"Board: ready, hw {hwType}, pulse {minPulse}..{maxPulse}, fw {fw}");

            Stream input = Console.OpenStandardInput();
            output = Console.OpenStandardOutput();
            int b;
            while ((b = input.ReadByte()) >= 0) {
                byte[] frame = Protocol.Decode(b);
                if (frame != null && frame.Length > 0) {
                    Handle((Cmd)frame[0], frame.Skip(1).ToArray());
                }
            }
            Console.Error.WriteLine("Board: input closed, exiting");
            return 0;
        }

        static void Send(int code, byte[] data) {
            byte[] f = Protocol.Encode(code, data);
            output.Write(f, 0, f.Length);
            output.Flush();
        }

        static void Handle(Cmd cmd, byte[] d) {
            byte[] reply;
            string stored = null;

            try {
                reply = Answer(cmd, d, ref stored);
            }
            catch (Exception ex) {
                Console.Error.WriteLine($"Board: {cmd} bad payload ({d.Length} bytes): {ex.Message}");
                reply = null;
            }

            if (reply == null) {
                Console.Error.WriteLine($"Board: 0x{(int)cmd:X2} {cmd} ({d.Length} bytes) -> NAK");
                Send((int)Ack.NAK, new byte[0]);
                return;
            }
            Console.Error.WriteLine($"Board: {cmd} ({d.Length} bytes) -> {reply.Length} bytes");
            // The log line goes first: the host starts its next command as soon as the reply
            // arrives, and bytes still on the way then would be lost to it.
            if (stored != null) {
                Send((int)Ack.ACK_UNSOLICITED_LOG, Encoding.ASCII.GetBytes("Board: " + stored + " stored"));
            }
            Send((int)cmd | 1, reply);
        }

        static byte[] U16(int v) {
            return BitConverter.GetBytes((ushort)v);
        }

        // Returns the reply payload, or null for NAK; names the block in stored when one was kept.
        static byte[] Answer(Cmd cmd, byte[] d, ref string stored) {
            byte[] empty = new byte[0];
            uint addr = d.Length >= 4 ? BitConverter.ToUInt32(d, 0) : 0;

            switch (cmd) {
                case Cmd.CMD_READ_STATUS: return U16(minPulse).Concat(U16(maxPulse)).ToArray();
                case Cmd.CMD_HW_MODEL_CONTROL_READ: return U16(hwType);

                case Cmd.CMD_SYSTEM_SETTING_READ: return systemSettings;
                case Cmd.CMD_SYSTEM_SETTING_WRITE:
                    if (d.Length != 3) return null;
                    systemSettings = d; stored = "system settings"; return empty;
                case Cmd.CMD_USER_SETTING_READ: return userSettings;
                case Cmd.CMD_USER_SETTING_WRITE:
                    if (d.Length != 8) return null;
                    userSettings = d; stored = "user settings"; return empty;
                case Cmd.CMD_SUB12_TABLE_READ: return sub12;
                case Cmd.CMD_SUB12_TABLE_WRITE:
                    if (d.Length < 1 || d.Length != 1 + d[0] * 14) return null;
                    sub12 = d; stored = "power table"; return empty;

                case Cmd.CMD_USER_TABLE_READ:
                    if (d.Length != 1 || d[0] >= userPages.Length) return null;
                    return userPages[d[0]];
                case Cmd.CMD_USER_TABLE_WRITE:
                    if (d.Length != 31 || d[0] >= userPages.Length) return null;
                    userPages[d[0]] = d.Skip(1).ToArray(); stored = "user table page " + d[0]; return empty;

                case Cmd.CMD_FAC_TABLE_READ: return FacTablesBlob();
                case Cmd.CMD_FAC_TABLE_WRITE:
                    if (!StoreFacTables(d)) return null;
                    stored = d[0] == 0 ? "factory tables cleared" : "factory tables (" + facTables.Count + ")"; return empty;

                case Cmd.CMD_SET_TEST_VALUES:
                    testValues = d; stored = "test values"; return empty;
                case Cmd.CMD_GET_TEST_VALUES: return testValues;

                case Cmd.CMD_READ_CHRONO_MEM: return chronoMem;
                case Cmd.CMD_WRITE_CHRONO_MEM:
                    if (d.Length != 5) return null;
                    chronoMem = d; stored = "chrono memory"; return empty;
                case Cmd.CMD_POLL_CHRONO_COMP:
                    int shot = 0;
                    if (testValues.Length >= 23 && (testValues[0] & 0x40) != 0 && BitConverter.ToInt16(testValues, 21) != 0) {
                        shot = BitConverter.ToInt16(testValues, 21) + BitConverter.ToInt16(chronoMem, 3);
                    }
                    return U16(Math.Max(0, shot));

                // Firmware / bootloader side, as frmUpdate.AsyncWorker expects it.
                case Cmd.CMD_EXIT_BOOTLOADER:
                case Cmd.CMD_ENTER_BOOTLOADER:
                case Cmd.CMD_FW_MODEL_CONTROL_WRITE: return empty;
                case Cmd.CMD_VERSION: return Encoding.ASCII.GetBytes(Version());
                case Cmd.CMD_FW_MODEL_CONTROL_READ:
                    if (model >= 0) return U16(model);
                    string v = Version();
                    return U16(v.StartsWith("AVT") ? 4012 : v.StartsWith("SUB") ? 2834 : v.StartsWith("SMT") ? 1502 : 0);
                case Cmd.CMD_QSPI_PID_READ: return new byte[] { 0x9D, 0x60, 0x16 };
                case Cmd.CMD_QSPI_SECTOR_ERASE:
                    Erase(qspi, addr, 0x1000); return new byte[] { 1 };
                case Cmd.CMD_QSPI_PAGE_WRITE:
                    if (d.Length < 5) return null;
                    qspi[addr] = d.Skip(4).ToArray(); return new byte[] { 1 };
                case Cmd.CMD_EEPROM_PAGE_WRITE:
                    if (d.Length < 5) return null;
                    eeprom[addr] = d.Skip(4).ToArray(); return new byte[] { 1 };
                case Cmd.CMD_EEPROM_PAGE_READ:
                    if (d.Length != 4) return null;
                    byte[] page = eeprom.ContainsKey(addr) ? eeprom[addr] : Enumerable.Repeat((byte)0xFF, 32).ToArray();
                    return BitConverter.GetBytes(addr).Concat(page).ToArray();
                case Cmd.CMD_UNLOCK_FLASH: return new byte[] { 0 };
                case Cmd.CMD_ERASE_FLASH:
                    Erase(flash, addr, 0x4000); return new byte[] { 0 };
                case Cmd.CMD_WRITE_FLASH:
                    if (d.Length < 6) return null;
                    flash[addr] = d.Skip(5).ToArray();
                    return new byte[] { d[0], d[1], d[2], d[3], d[4], 0 };
                case Cmd.CMD_LOCK_FLASH: return new byte[] { 1 };
            }
            return null;
        }

        // Drops the stored pages of the sector that starts at addr.
        static void Erase(SortedDictionary<uint, byte[]> mem, uint addr, uint size) {
            foreach (uint a in mem.Keys.Where(k => k >= addr && k < addr + size).ToList()) {
                mem.Remove(a);
            }
        }

        // The tag in the written flash, found as HEX.VersionInfo does ("AVT_v" or "SUB_v" and the
        // 4 characters after it); without one, the --fw value.
        static string Version() {
            string s = new string(flash.Values.SelectMany(p => p).Select(b => (char)b).ToArray());
            for (int i = 0; i + 9 <= s.Length; i++) {
                if (string.CompareOrdinal(s, i, "AVT_v", 0, 5) == 0 || string.CompareOrdinal(s, i, "SUB_v", 0, 5) == 0) {
                    return s.Substring(i, 9);
                }
            }
            return fw;
        }

        // Count 0 clears all tables; else each table replaces the one with the same caliber, barrel
        // and weight, or is added. False for a malformed blob.
        static bool StoreFacTables(byte[] d) {
            if (d.Length < 1) return false;
            int count = d[0], rowsStart = 1 + count * 24;
            if (d.Length < rowsStart || (d.Length - rowsStart) % 14 != 0) return false;
            int rowCount = (d.Length - rowsStart) / 14;
            if (count == 0) {
                facTables.Clear();
                return true;
            }
            var tables = new List<FacTable>();
            for (int i = 0; i < count; i++) {
                var t = new FacTable { entry = d.Skip(1 + i * 24).Take(24).ToArray() };
                int n = BitConverter.ToUInt16(t.entry, 20), first = BitConverter.ToUInt16(t.entry, 22);
                if (first + n > rowCount) return false;
                for (int r = first; r < first + n; r++) {
                    t.rows.Add(d.Skip(rowsStart + r * 14).Take(14).ToArray());
                }
                tables.Add(t);
            }
            foreach (var t in tables) {
                int at = facTables.FindIndex(x => x.SameKey(t));
                if (at >= 0) facTables[at] = t;
                else facTables.Add(t);
            }
            return true;
        }

        // All stored tables as one blob, renumbered: ID = table number from 0, rows in table order.
        static byte[] FacTablesBlob() {
            var entries = new List<byte>();
            var rows = new List<byte>();
            int first = 0;
            for (int i = 0; i < facTables.Count; i++) {
                FacTable t = facTables[i];
                entries.AddRange(t.entry.Take(18));
                entries.AddRange(U16(i));
                entries.AddRange(U16(t.rows.Count));
                entries.AddRange(U16(first));
                foreach (byte[] r in t.rows) {
                    rows.AddRange(U16(i));
                    rows.AddRange(r.Skip(2));
                }
                first += t.rows.Count;
            }
            return new[] { (byte)facTables.Count }.Concat(entries).Concat(rows).ToArray();
        }
    }
}
