/*
 * Holds shared numeric bounds and fixed display-string tables as class-level constants and static
 * readonly arrays, with no logic of its own. Callers read these values directly. The arrays are
 * readonly references only, so any code holding one can still change its elements.
 */
namespace Manhattan_Control_Panel
{
    public class Limits
    {
        public const int NUMBER_OF_CALIBERS = 4;
        public const int NUMBER_OF_BARREL_LENGTHS = 3;
        public const int MAXIMUM_CAPACITOR_VOLTAGE = 88;
        public const int MINIMUM_CAPACITOR_VOLTAGE = 50;
        public const int MINIMUM_PULSE_LENGTH = 1500;
        public const int MAXIMUM_PULSE_LENGTH = 3900;
        public const int MINIMUM_PRESSURE = 30;
        public const int MAXIMUM_PRESSURE = 285;
        public const int MINIMUM_POWER = 10;
        public const int MAXIMUM_POWER = 100;
        public const int MINIMUM_FPS = 400;
        public const int MAXIMUM_FPS = 1400;
        public const int FAC_TABLE_MAX_ROWS = 64;
        public const int SUB12_TABLE_MAX_ROWS = 91;
        public const int TABLE_MAX_COMBINATIONS = 12;
        public const int USER_TABLE_ENTRY_SIZE = 10;
        public const int USER_TABLE_PAGE_SIZE = 30;
        public const int USER_TABLE_PAGES = 22;
        /// <summary>
        /// Integer arithmetic runs left to right: 22 * 30 = 660, then 660 / 10 = 66 entries.
        /// </summary>
        public const int USER_TABLE_MAX_ENTRIES = USER_TABLE_PAGES * USER_TABLE_PAGE_SIZE / USER_TABLE_ENTRY_SIZE;
        public const int AUTOLEARNING_TABLE_MAX_ENTRIES = 1170;

        /// <summary>
        /// Four labels, one per caliber, matching NUMBER_OF_CALIBERS; an index from 0 to 3 picks
        /// the label.
        /// </summary>
        public static readonly string[] CALIBER_STRINGS = new string[] { "Calib. 0.177\"", "Calib. 0.22\"", "Calib. 0.25\"", "Calib. 0.30\"" };
        public static readonly string[] BARREL_STRINGS = new string[] { "Barrel 17\"", "Barrel 23\"", "Barrel 28\"",
            "true", "true", "true", "true", "true", "true", "false", "true", "true", "false", "true", "true" };

        public static readonly string[] BACKLIGHT_TIMEOUT_OPTIONS = new string[]
        {
            "Off",
            "2 s",
            "5 s",
            "10 s",
            "15 s",
            "20 s",
            "25 s",
            "30 s",
            "45 s",
            "60 s",
            "90 s",
            "120 s",
            "180 s",
            "240 s",
            "300 s",
            "360 s",
            "420 s",
            "480 s",
            "540 s",
            "600 s"
        };
        /// <summary>
        /// Index into BACKLIGHT_TIMEOUT_OPTIONS; 7 selects the eighth entry, "30 s".
        /// </summary>
        public const int BACKLIGHT_TIMEOUT_OPTIONS_DEFAULT_INDEX = 7;

        public static readonly ushort[] PowerOffTimeout = { 30, 60, 90, 120, 300, 600, 1800, 3600, 5400 };
    }
}
