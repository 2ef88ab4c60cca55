using System;

namespace GridCtrl
{
    public class UFS_ALPHABET
    {
        //ufs alphanumeric char array.
        static string validChars = @"0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-"; // 37 chars

        public static byte ConvertFromAsciiChar(char asciiChar)
        {
            int convertedValue = validChars.IndexOf(asciiChar);
            if(convertedValue < 0)
            {
                // Characters outside the alphabet map to the index of '-' (36), so the result is
                // always 0 to 36.
                convertedValue = validChars.IndexOf('-');
            }
            return (byte)convertedValue;
        }

        public static char ConvertToAsciiChar(int charIdx)
        {
            // Indexes of 37 or more come back as '-', matching the fallback above.
            if (charIdx >= validChars.Length)
                return '-';
            return validChars[charIdx];
        }

        public static int Length {
            get { return validChars.Length; }
        }

        // returns true if the char parameter is valid in our alphabet
        public static bool IsValidAsciiChar(char c)
        {
            return (validChars.IndexOf(c) >= 0);
        }

        public static bool IsValidUfsChar(int c)
        {
            return (c >= 0 && c < validChars.Length);
        }

        public static bool IsValidName(string name)
        {
            // Names are exactly four alphabet characters; null or any other length gives false.
            if (name == null || name.Length != 4)
            {
                return false;
            }
            foreach (char c in name)
            {
                if (!IsValidAsciiChar(c))
                {
                    return false;
                }
            }
            return true;
        }

        public static byte[] ConvertAsciiNameToBytes(string s)
        {
            // long names are reversed order
            byte[] retval = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                // Expects a name that passes IsValidName. Index 0 holds the last character, so
                // "AB12" gives {2, 1, 11, 10}.
                retval[i] = (byte)validChars.IndexOf(s[3 - i]);
            }
            return retval;
        }

    }

}
