using System;
using System.Collections.Generic;

namespace Manhattan_Control_Panel {
    /// <summary>
    /// Serial framing shared by the host and the board: start byte, payload length (u16,
    /// little-endian, code byte not counted), code byte, payload, checksum. The checksum makes the
    /// bytes after the start byte sum to zero; a frame whose sum is not zero is dropped.
    /// </summary>
    public class Protocol {
        public const byte START_BYTE = 0xA5;

        static readonly List<byte> frame = new List<byte>();

        public static byte[] Encode(Cmd cmd, byte[] data) {
            return Encode((int)cmd, data);
        }

        public static byte[] Encode(int code, byte[] data) {
            var f = new List<byte> { START_BYTE, (byte)data.Length, (byte)(data.Length >> 8), (byte)code };
            f.AddRange(data);
            f.Add((byte)-Sum(f));
            return f.ToArray();
        }

        /// <summary>Sum of the bytes after the start byte, modulo 256.</summary>
        static byte Sum(List<byte> f) {
            byte sum = 0;
            for (int i = 1; i < f.Count; i++) {
                sum += f[i];
            }
            return sum;
        }

        /// <summary>
        /// Takes one received byte. Returns the code byte followed by the payload once a whole frame
        /// has arrived, else null. Bytes outside a frame are skipped until a start byte.
        /// </summary>
        public static byte[] Decode(int b) {
            if (frame.Count == 0 && b != START_BYTE) {
                return null;
            }
            frame.Add((byte)b);
            if (frame.Count < 4 || frame.Count < 5 + (frame[1] | frame[2] << 8)) {
                return null;
            }
            var result = Sum(frame) == 0 ? frame.GetRange(3, frame.Count - 4).ToArray() : null;
            frame.Clear();
            return result;
        }
    }
}
