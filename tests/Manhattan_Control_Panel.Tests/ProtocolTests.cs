using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Manhattan_Control_Panel.Tests
{
    public class ProtocolTests
    {
        /// <summary>
        /// The decoder is shared with the serial port's reader, so a frame cut short in an earlier
        /// test is filled up first.
        /// </summary>
        static List<byte[]> DecodeAll(IEnumerable<byte> bytes)
        {
            for (int i = 0; i < 0x10005; i++)
                Protocol.Decode(0);
            return bytes.Select(b => Protocol.Decode(b)).Where(f => f != null).ToList();
        }

        [Fact]
        public void FramesComeBackAsCodeAndPayloadAndNoiseIsSkipped()
        {
            byte[] payload = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            byte[] frame = Protocol.Encode(Cmd.CMD_FAC_TABLE_WRITE, payload);
            List<byte[]> frames = DecodeAll(new byte[] { 0x00, 0x13 }.Concat(frame).Concat(Protocol.Encode(Cmd.CMD_READ_STATUS, new byte[0])));
            Assert.Equal(2, frames.Count);
            Assert.Equal(new[] { (byte)Cmd.CMD_FAC_TABLE_WRITE }.Concat(payload), frames[0]);
            Assert.Equal(new[] { (byte)Cmd.CMD_READ_STATUS }, frames[1]);
        }

        [Fact]
        public void AFrameWithABadChecksumIsDropped()
        {
            byte[] bad = Protocol.Encode(Cmd.CMD_USER_SETTING_WRITE, new byte[] { 1, 2, 3 });
            bad[5] ^= 0x40;
            List<byte[]> frames = DecodeAll(bad.Concat(Protocol.Encode(Cmd.CMD_VERSION, new byte[] { 9 })));
            Assert.Equal(new[] { new byte[] { (byte)Cmd.CMD_VERSION, 9 } }, frames);
        }

        [Fact]
        public void EachAckIsItsCommandWithTheLowBitSet()
        {
            foreach (Cmd c in System.Enum.GetValues(typeof(Cmd)))
                Assert.Equal("ACK_" + c.ToString().Substring(4), ((Ack)((int)c | 1)).ToString());
        }
    }
}
