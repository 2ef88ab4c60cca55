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
        /// Each value is the byte sent to the board, so renumbering or reordering any member
        /// changes the protocol. Codes are even, and each WRITE sits 2 above its READ.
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

        /// <summary>
        /// CMD_READ_MOD has no paired write code.
        /// </summary>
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

        CMD_UNLOCK_DISPLAY = 0xD0,
    };

    /// <summary>
    /// Structure definition for flashing, external flash operation, and so on. 
    /// </summary>
    public struct FLASH_PAGE
    {
        /// <summary>
        /// FLASH_PAGE is a struct, but data is an array reference, so copies of a FLASH_PAGE share
        /// the same buffer.
        /// </summary>
        public UInt32 addr;
        /// <summary>
        /// size is stored apart from data.Length, and nothing here keeps the two equal.
        /// </summary>
        public UInt32 size;
        public Byte[] data;
    }

    /// <summary>
    /// Color enum for WinForm progress bar
    /// </summary>
    public enum enmProgressColor
    {
        /// <summary>
        /// Blue is 0, so it is the value of an unset enmProgressColor.
        /// </summary>
        Blue,
        Green,
        Yellow,
        Red,
    }

}
