using System;
using Manhattan_Control_Panel;

namespace ShootingChrono.Model
{
    /// <summary>
    /// The board's chrono memory (READ_CHRONO_MEM reply / WRITE_CHRONO_MEM payload, little-endian):
    /// enabled u8, sensor distance u16 mm, offset s16 fps.
    /// </summary>
    public class ChronoMemory
    {
        public const int Size = 5;

        public bool Enabled { get; set; }
        public ushort SensorDistance { get; set; }
        public short Offset { get; set; }

        public byte[] ToBytes()
        {
            byte[] b = new byte[Size];
            b[0] = (byte)(Enabled ? 1 : 0);
            BitConverter.GetBytes(SensorDistance).CopyTo(b, 1);
            BitConverter.GetBytes(Offset).CopyTo(b, 3);
            return b;
        }

        /// <summary>Null when data is shorter than Size.</summary>
        public static ChronoMemory FromBytes(byte[] data)
        {
            if (data == null || data.Length < Size)
                return null;
            return new ChronoMemory
            {
                Enabled = data[0] != 0,
                SensorDistance = BitConverter.ToUInt16(data, 1),
                Offset = BitConverter.ToInt16(data, 3),
            };
        }

        /// <summary>Null unless the board answers ACK_READ_CHRONO_MEM.</summary>
        public static ChronoMemory Read()
        {
            RESPONSE r = CommPort.Instance.SendAndReceive(Cmd.CMD_READ_CHRONO_MEM, new byte[0]);
            return r.ack == Ack.ACK_READ_CHRONO_MEM ? FromBytes(r.data) : null;
        }

        public bool Write()
        {
            RESPONSE r = CommPort.Instance.SendAndReceive(Cmd.CMD_WRITE_CHRONO_MEM, ToBytes());
            return r.ack == Ack.ACK_WRITE_CHRONO_MEM;
        }

        /// <summary>Quiet poll: last shot's velocity (0 = none yet), null without a reply.</summary>
        public static ushort? PollVelocity()
        {
            RESPONSE r = CommPort.Instance.SendAndReceive(Cmd.CMD_POLL_CHRONO_COMP, new byte[0], false);
            if (r.ack != Ack.ACK_POLL_CHRONO_COMP || r.data.Length < 2)
                return null;
            return BitConverter.ToUInt16(r.data, 0);
        }
    }
}
