/*
 * Parses Intel HEX files into static page lists: 16 KB flash sectors, 4 KB QSPI sectors and
 * 32-byte EEPROM pages. Load clears all state, checks each record's format and checksum, and
 * tracks the upper address from extended linear address records. It feeds every data byte to
 * AddRecord. AddRecord writes the byte into an existing page or allocates a new page pre-filled
 * with 0xFF. Bytes in the version area build a version string. The first out-of-range address is
 * kept as a warning that Load throws when it reaches the end-of-file record. VersionInfo returns
 * that string, or searches the flash pages when none was found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Manhattan_Control_Panel {
    public class HEX {
        public const UInt32 FLASH_SECTOR_SIZE = 0x4000;
        public const UInt32 FLASH_SECTOR_COUNT = 3;
        /// <summary>
        /// The flash window is 3 × 0x4000 = 0xC000 bytes: 0x08004000 up to but excluding
        /// 0x08010000.
        /// </summary>
        public const UInt32 FLASH_ADDR_START = 0x0800_4000;
        public const UInt32 QSPI_SECTOR_SIZE = 0x1000;
        public const UInt32 QSPI_SECTOR_COUNT = 256;
        /// <summary>
        /// The QSPI window is 256 × 0x1000 bytes (1 MB): 0x90000000 up to 0x900FFFFF.
        /// </summary>
        public const UInt32 QSPI_ADDR_START = 0x9000_0000;
        public const UInt32 EEPROM_PAGE_SIZE = 32;
        /// <summary>
        /// The EEPROM window is 32 × 32 = 1024 bytes, addresses 0x0 to 0x3FF.
        /// </summary>
        public const UInt32 EEPROM_PAGE_COUNT = 32;
        public const UInt32 EEPROM_ADDR_START = 0x0000_0000;
        public const UInt32 VERSION_INFO_ADDR_START = 0x0100_0000;
        /// <summary>
        /// AddRecord tests addr &lt; VERSION_INFO_ADDR_END, so the end address itself is excluded
        /// and offsets run 0 to 0x3FE.
        /// </summary>
        public const UInt32 VERSION_INFO_ADDR_END = 0x0100_03FF;

        /// <summary>
        /// The result is cached in versionString until the next Load. Without a cached value, it
        /// slides a window of at most nine characters over the flash bytes. A match is the "AVT_v"
        /// or "SUB_v" prefix plus up to four following bytes.
        /// </summary>
        public static string VersionInfo {
            get {
                if (versionString == "") {
                    var s = "";
                    foreach (var p in FLASH) {
                        foreach (var b in p.data) {
                            s += (char)b;

                            if (s.Length > 9) {
                                s = s.Substring(1, 9);
                            }

                            if (s.StartsWith("AVT_v") || s.StartsWith("SUB_v")) {
                                versionString = s;
                                break;
                            }
                        }
                    }
                }

                return versionString;
            }
        }

        /// <summary>
        /// Pages are appended in the order their first byte arrives, not sorted by address.
        /// </summary>
        public static List<FLASH_PAGE> FLASH = new List<FLASH_PAGE>();
        public static List<FLASH_PAGE> QSPI = new List<FLASH_PAGE>();
        public static List<FLASH_PAGE> EEPROM = new List<FLASH_PAGE>();
        /// <summary>
        /// Holds only the first out-of-range warning; an empty value means every address fell into
        /// a known area.
        /// </summary>
        static string end_message = "";
        /// <summary>
        /// 0x100003FF − 0x1000000 = 1023 chars, one for each offset AddRecord accepts.
        /// </summary>
        static char[] versionBuffer = new char[VERSION_INFO_ADDR_END - VERSION_INFO_ADDR_START];
        static string versionString = "";

        private HEX() {
        }

        /// <summary>
        /// Searches existing pages in all three lists before allocating, so a page is created once
        /// and later bytes in its range overwrite it.
        /// </summary>
        private static void AddRecord(UInt32 addr, byte b) {
            // Check if the address already belongs to a page
            foreach (var entry in FLASH) {
                if (addr >= entry.addr && addr < (entry.addr + entry.size)) {
                    entry.data[addr - entry.addr] = b;
                    return;
                }
            }

            // Check if the address already belongs to a page
            foreach (var entry in QSPI) {
                if (addr >= entry.addr && addr < (entry.addr + entry.size)) {
                    entry.data[addr - entry.addr] = b;
                    return;
                }
            }

            // Check if the address already belongs to a page
            foreach (var entry in EEPROM) {
                if (addr >= entry.addr && addr < (entry.addr + entry.size)) {
                    entry.data[addr - entry.addr] = b;
                    return;
                }
            }

            // Create a new entry depending on the addr conditions
            FLASH_PAGE fp = new FLASH_PAGE();

            // FLASH memory
            if (addr >= FLASH_ADDR_START && addr < (FLASH_ADDR_START + FLASH_SECTOR_SIZE * FLASH_SECTOR_COUNT)) {
                fp.size = FLASH_SECTOR_SIZE;
                // Rounds down to a 16 KB boundary, e.g. 0x08006123 gives page 0x08004000 with the
                // byte at offset 0x2123.
                fp.addr = addr & 0xFFFF_C000; //Flash pages are multiples of 16k
                fp.data = Enumerable.Repeat((byte)0xFF, (int)FLASH_SECTOR_SIZE).ToArray();
                fp.data[addr - fp.addr] = b;
                FLASH.Add(fp);
                return;
            }

            // QSPI memory
            if (addr >= QSPI_ADDR_START && addr < (QSPI_ADDR_START + QSPI_SECTOR_SIZE * QSPI_SECTOR_COUNT)) {
                fp.size = QSPI_SECTOR_SIZE;
                // E.g. 0x90001ABC gives page 0x90001000 with the byte at offset 0xABC.
                fp.addr = addr & 0xFFFF_F000; // QSPI pages are multiples of 4k
                fp.data = Enumerable.Repeat((byte)0xFF, (int)QSPI_SECTOR_SIZE).ToArray();
                fp.data[addr - fp.addr] = b;
                QSPI.Add(fp);
                return;
            }

            // EEPROM memory
            if (addr >= EEPROM_ADDR_START && addr < (EEPROM_ADDR_START + EEPROM_PAGE_SIZE * EEPROM_PAGE_COUNT)) {
                fp.size = EEPROM_PAGE_SIZE;
                // E.g. 0x00000045 gives page 0x00000040 with the byte at offset 5.
                fp.addr = addr & 0xFFFF_FFE0; // EEPROM pages are multiples of 32 bytes
                fp.data = Enumerable.Repeat((byte)0xFF, (int)EEPROM_PAGE_SIZE).ToArray();
                fp.data[addr - fp.addr] = b;
                EEPROM.Add(fp);
                return;
            }

            // VERSION memory
            if (addr >= VERSION_INFO_ADDR_START && addr < VERSION_INFO_ADDR_END) {
                // Offset into the version area. The first zero byte ends the string at that offset.
                int i = (int)(addr - VERSION_INFO_ADDR_START);

                if (b > 0) {
                    versionBuffer[i] = (char)b;
                }
                else if (versionString == "") {
                    // E.g. bytes 'A', 'B', 0 at offsets 0, 1, 2 give i = 2 and the string "AB";
                    // later zero bytes leave it unchanged.
                    versionString = new string(versionBuffer).Substring(0, i);
                }

                return;
            }

            // No memory available for HEX record
            if (end_message == "") {
                // The byte itself is dropped; Load raises this text only when it reaches the
                // end-of-file record.
                end_message = "Warning! HEX file address out of range starting at: 0x" + addr.ToString("X8") + ". This abnormal file may lead in damaging your airgun. Do you want to continue anyway ?";
            }

            return;
        }

        /// <summary>
        /// Clears all state first. It throws on a missing file, a line without ':', a checksum
        /// error or segment records. It returns only on an end-of-file record; running out of lines
        /// without one throws.
        /// </summary>
        public static void Load(string fname) {
            UInt32 AddrUpper = 0;

            FLASH.Clear();
            QSPI.Clear();
            EEPROM.Clear();
            end_message = "";
            versionString = "";

            if (!File.Exists(fname)) {
                throw new Exception("Cannot open file \"" + fname + "\"");
            }

            foreach (var line in File.ReadAllLines(fname)) {
                var record = line.Trim().ToUpper();

                if (!record.StartsWith(":")) {
                    throw new Exception("The file \"" + Path.GetFileName(fname) + "\" is an unknown format and cannot be opened (" + line + ").");
                }

                // The leading ':' makes the length odd, e.g. ":00000001FF" has 11 characters and
                // yields 5 bytes decoded from position 1.
                var buffer = new byte[record.Length / 2];

                for (int i = 0; i < buffer.Length; i++) {
                    buffer[i] = Convert.ToByte(record.Substring(1 + i * 2, 2), 16);
                }

                var length = buffer[0];
                // A big-endian 16-bit offset that is added to AddrUpper for every data byte.
                var addr = (buffer[1] * 256u) + buffer[2];
                var type = buffer[3];

                //Calculate checksum
                byte checksum = 0;

                // Every byte, including the trailing checksum, must sum to zero modulo 256, e.g.
                // 0x00+0x00+0x00+0x01+0xFF = 0x100, which wraps to 0.
                for (int i = 0; i < buffer.Length; i++) {
                    checksum += buffer[i];
                }

                if (checksum != 0) {
                    throw new Exception("Checksum error in file \"" + Path.GetFileName(fname) + "\" (" + line + ").");
                }

                switch (type) {
                    case 0x00: //Data
                        // Skips the length, address and type bytes and takes exactly length data
                        // bytes, leaving out the checksum.
                        buffer = buffer.Skip(4).Take(length).ToArray();

                        foreach (var b in buffer) {
                            AddRecord(AddrUpper + addr++, b);
                        }

                        Console.WriteLine("0x" + AddrUpper.ToString("X8") + " 0x" + addr.ToString("X8"));
                        break;

                    case 0x01: //End of File
                        if (end_message != "") {
                            // A distinct exception type carries the range warning, separate from
                            // the plain Exception used for format errors.
                            throw new RankException(end_message);
                        }

                        return;

                    case 0x02: //Extended Segment Address
                        throw new Exception("Extended Segment Address field (" + line + ") not supported in file \"" + Path.GetFileName(fname) + "\"");

                    case 0x03: //Start Segment Address
                        throw new Exception("Start Segment Address field (" + line + ") not supported in file \"" + Path.GetFileName(fname) + "\"");

                    case 0x04: //Extended Linear Address
                        // E.g. data bytes 0x08, 0x00 give AddrUpper = 0x08000000.
                        AddrUpper = ((UInt32)buffer[4] << 8 | buffer[5]) << 16;
                        break;

                    // Other record types, including 0x05, are accepted and ignored.
                    default: //Unknown record (maybe strings!)
                        break;
                }
            }

            throw new Exception("The file \"" + Path.GetFileName(fname) + "\" cannot be opened as it may be truncated or incomplete");
        }
    }
}
