using Manhattan_Control_Panel;
using Xunit;

namespace Manhattan_Control_Panel.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void Dummy()
        {
            Assert.Equal(0x61, (int)Ack.ACK_READ_STATUS);
        }
    }
}
