/*
 * Defines the byte codes the host sends to the board and the codes it gets back, plus a page
 * record for flash transfers and a progress bar color choice. Every command code is even, and its
 * reply code is computed from it by setting the lowest bit, so each reply is its command plus one.
 * Board-only replies sit above every derived reply. Local-only states use values that no single
 * byte can hold.
 */
using System;

namespace Manhattan_Control_Panel
{
    /// <summary>
    /// Enum representation of communication command that are sent to Manhattan Board.
    /// Host application should use oly these command to communicate with board.
    /// </summary>
    public enum Cmd
    {
        /// <summary>
        /// Every command value is even, which keeps bit 0 free for the matching reply in Ack. A new
        /// command must also be even, or OR-ing in 1 would leave its reply equal to the command
        /// itself. For example, 0x30 | 1 gives 0x31.
        /// </summary>
        CMD_SYSTEM_SETTING_READ = 0x30,
        CMD_SYSTEM_SETTING_WRITE = 0x32,
        CMD_USER_SETTING_READ = 0x34,
        CMD_USER_SETTING_WRITE = 0x36,
        CMD_USER_TABLE_READ = 0x38,
        CMD_USER_TABLE_WRITE = 0x3A,
        CMD_FAC_TABLE_READ = 0x3C,
        CMD_FAC_TABLE_WRITE = 0x3E,
        CMD_SUB12_TABLE_READ = 0x40,
        CMD_SUB12_TABLE_WRITE = 0x42,
        CMD_LEARNED_TABLE_READ = 0x44,
        CMD_LEARNED_TABLE_WRITE = 0x46,

        CMD_SET_TEST_VALUES = 0x50,
        CMD_GET_TEST_VALUES = 0x52,

        CMD_READ_STATUS = 0x60,
        CMD_POLL_CHRONO_COMP = 0x62,
        CMD_READ_CHRONO_MEM = 0x64,
        CMD_WRITE_CHRONO_MEM = 0x66,

        CMD_FW_MODEL_CONTROL_READ = 0x68,
        CMD_FW_MODEL_CONTROL_WRITE = 0x6A,

        CMD_READ_MOD = 0x6C,

        CMD_HW_MODEL_CONTROL_READ = 0x70,
        CMD_HW_MODEL_CONTROL_WRITE = 0x72,

        CMD_QSPI_PID_READ = 0xA0,
        CMD_QSPI_SECTOR_ERASE = 0xA2,
        CMD_QSPI_PAGE_READ = 0xA4,
        CMD_QSPI_PAGE_WRITE = 0xA6,

        CMD_EEPROM_PAGE_READ = 0xA8,
        CMD_EEPROM_PAGE_WRITE = 0xAA,

        CMD_ERASE_FLASH = 0xB0,
        CMD_READ_FLASH = 0xB2,
        CMD_WRITE_FLASH = 0xB4,
        CMD_LOCK_FLASH = 0xB6,
        CMD_UNLOCK_FLASH = 0xB8,

        CMD_VERSION = 0xC0,

        CMD_ENTER_BOOTLOADER = 0xC2,
        CMD_EXIT_BOOTLOADER = 0xC4,

        CMD_CALIBRATE = 0xCA,

        /// <summary>
        /// This is the highest command value, so the largest derived reply is 0xD0 | 1 = 0xD1.
        /// </summary>
        CMD_UNLOCK_DISPLAY = 0xD0,
    };

    /// <summary>
    /// Reply codes: each ACK_X is CMD_X with its lowest bit set. NAK, IN_PROGRESS and the
    /// unsolicited codes come from the board; ACK_EMPTY and ACK_TIMEOUT are local only.
    /// </summary>
    public enum Ack
    {
        /// <summary>
        /// Each reply is computed from its Cmd member rather than written out, so renumbering a
        /// command moves its reply along with it. For example, CMD_QSPI_PAGE_READ 0xA4 gives 0xA5.
        /// </summary>
        ACK_SYSTEM_SETTING_READ = (int)Cmd.CMD_SYSTEM_SETTING_READ | 1,
        ACK_SYSTEM_SETTING_WRITE = (int)Cmd.CMD_SYSTEM_SETTING_WRITE | 1,
        ACK_USER_SETTING_READ = (int)Cmd.CMD_USER_SETTING_READ | 1,
        ACK_USER_SETTING_WRITE = (int)Cmd.CMD_USER_SETTING_WRITE | 1,
        ACK_USER_TABLE_READ = (int)Cmd.CMD_USER_TABLE_READ | 1,
        ACK_USER_TABLE_WRITE = (int)Cmd.CMD_USER_TABLE_WRITE | 1,
        ACK_FAC_TABLE_READ = (int)Cmd.CMD_FAC_TABLE_READ | 1,
        ACK_FAC_TABLE_WRITE = (int)Cmd.CMD_FAC_TABLE_WRITE | 1,
        ACK_SUB12_TABLE_READ = (int)Cmd.CMD_SUB12_TABLE_READ | 1,
        ACK_SUB12_TABLE_WRITE = (int)Cmd.CMD_SUB12_TABLE_WRITE | 1,
        ACK_LEARNED_TABLE_READ = (int)Cmd.CMD_LEARNED_TABLE_READ | 1,
        ACK_LEARNED_TABLE_WRITE = (int)Cmd.CMD_LEARNED_TABLE_WRITE | 1,
        ACK_SET_TEST_VALUES = (int)Cmd.CMD_SET_TEST_VALUES | 1,
        ACK_GET_TEST_VALUES = (int)Cmd.CMD_GET_TEST_VALUES | 1,
        ACK_READ_STATUS = (int)Cmd.CMD_READ_STATUS | 1,
        ACK_POLL_CHRONO_COMP = (int)Cmd.CMD_POLL_CHRONO_COMP | 1,
        ACK_READ_CHRONO_MEM = (int)Cmd.CMD_READ_CHRONO_MEM | 1,
        ACK_WRITE_CHRONO_MEM = (int)Cmd.CMD_WRITE_CHRONO_MEM | 1,
        ACK_FW_MODEL_CONTROL_READ = (int)Cmd.CMD_FW_MODEL_CONTROL_READ | 1,
        ACK_FW_MODEL_CONTROL_WRITE = (int)Cmd.CMD_FW_MODEL_CONTROL_WRITE | 1,
        ACK_READ_MOD = (int)Cmd.CMD_READ_MOD | 1,
        ACK_HW_MODEL_CONTROL_READ = (int)Cmd.CMD_HW_MODEL_CONTROL_READ | 1,
        ACK_HW_MODEL_CONTROL_WRITE = (int)Cmd.CMD_HW_MODEL_CONTROL_WRITE | 1,
        ACK_QSPI_PID_READ = (int)Cmd.CMD_QSPI_PID_READ | 1,
        ACK_QSPI_SECTOR_ERASE = (int)Cmd.CMD_QSPI_SECTOR_ERASE | 1,
        ACK_QSPI_PAGE_READ = (int)Cmd.CMD_QSPI_PAGE_READ | 1,
        ACK_QSPI_PAGE_WRITE = (int)Cmd.CMD_QSPI_PAGE_WRITE | 1,
        ACK_EEPROM_PAGE_READ = (int)Cmd.CMD_EEPROM_PAGE_READ | 1,
        ACK_EEPROM_PAGE_WRITE = (int)Cmd.CMD_EEPROM_PAGE_WRITE | 1,
        ACK_ERASE_FLASH = (int)Cmd.CMD_ERASE_FLASH | 1,
        ACK_READ_FLASH = (int)Cmd.CMD_READ_FLASH | 1,
        ACK_WRITE_FLASH = (int)Cmd.CMD_WRITE_FLASH | 1,
        ACK_LOCK_FLASH = (int)Cmd.CMD_LOCK_FLASH | 1,
        ACK_UNLOCK_FLASH = (int)Cmd.CMD_UNLOCK_FLASH | 1,
        ACK_VERSION = (int)Cmd.CMD_VERSION | 1,
        ACK_ENTER_BOOTLOADER = (int)Cmd.CMD_ENTER_BOOTLOADER | 1,
        ACK_EXIT_BOOTLOADER = (int)Cmd.CMD_EXIT_BOOTLOADER | 1,
        ACK_CALIBRATE = (int)Cmd.CMD_CALIBRATE | 1,
        ACK_UNLOCK_DISPLAY = (int)Cmd.CMD_UNLOCK_DISPLAY | 1,

        /// <summary>
        /// These odd codes from 0xE1 to 0xE7 lie above 0xD1, the highest derived reply. None of
        /// them can match a reply to a command.
        /// </summary>
        NAK = 0xE1,
        ACK_IN_PROGRESS = 0xE3,
        ACK_UNSOLICITED_LOG = 0xE5,
        ACK_UNSOLICITED_EVT = 0xE7,

        /// <summary>
        /// Values from 0x100 upward do not fit in a byte, so these states can never equal any
        /// single-byte code.
        /// </summary>
        ACK_EMPTY = 0x100,
        ACK_TIMEOUT = 0x101,
    };

    /// <summary>
    /// Structure definition for flashing, external flash operation, and so on. 
    /// </summary>
    public struct FLASH_PAGE
    {
        /// <summary>
        /// Both fields are unsigned 32-bit, so neither can be negative. size is stored apart from
        /// the length of data.
        /// </summary>
        public UInt32 addr;
        public UInt32 size;
        /// <summary>
        /// The array is a reference inside a value type. Copying a FLASH_PAGE copies only the
        /// reference, so both copies share and modify the same bytes.
        /// </summary>
        public Byte[] data;
    }

    /// <summary>
    /// Color enum for WinForm progress bar
    /// </summary>
    public enum enmProgressColor
    {
        /// <summary>
        /// Blue is the first member and therefore 0, which makes it the value of a default or
        /// uninitialized enmProgressColor.
        /// </summary>
        Blue,
        Green,
        Yellow,
        Red,
    }

}
