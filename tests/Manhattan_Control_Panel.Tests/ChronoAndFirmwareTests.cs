using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ShootingChrono;
using ShootingChrono.Model;
using Xunit;

namespace Manhattan_Control_Panel.Tests
{
    [Collection("board")]
    public class ChronoAndFirmwareTests
    {
        public ChronoAndFirmwareTests(Board board)
        {
        }

        static void WriteChronoSimulation(Window w, bool shown)
        {
            w.Get<TabControl>("tabControl").SelectedTab = w.Get<TabPage>("_tpFactoryTest");
            w.Get<NumericUpDownEx>("nudChronoSimulation").Value = 800;
            w.Get<NumericUpDownEx>("nudChronoSimulation").Visible = shown;
            w.Click("btnWriteTest_Click");
        }

        [Fact]
        public void ChronoSetupAndCompensation()
        {
            using (Window w = new Window())
            using (frmChronoSetup setup = new frmChronoSetup())
            {
                setup.Show();
                Window.Of<CheckBox>(setup, "cbEnabled").Checked = true;
                Window.Of<NumericUpDown>(setup, "nudDistance").Value = 250;
                Window.Dismissing(() => Window.Of<Button>(setup, "btnWrite").PerformClick());
                ChronoMemory memory = ChronoMemory.Read();
                Assert.Equal(new object[] { true, (ushort)250 }, new object[] { memory.Enabled, memory.SensorDistance });
                memory.Offset = 0;
                memory.Write();

                WriteChronoSimulation(w, false);
                using (frmChronoComp comp = new frmChronoComp())
                {
                    comp.Show();
                    Window.Pump(1200);
                    Assert.Equal("---", Window.Of<Label>(comp, "lblVelocity").Text);
                    Assert.Contains(Window.Dismissing(() => Window.Of<Button>(comp, "btnApply").PerformClick()), t => t.Contains("No shot"));
                    comp.Close();
                }
                WriteChronoSimulation(w, true);
                using (frmChronoComp comp = new frmChronoComp())
                {
                    comp.Show();
                    Window.Pump(1200);
                    Assert.Equal("800", Window.Of<Label>(comp, "lblVelocity").Text);
                    Window.Of<NumericUpDown>(comp, "nudReference").Value = 812;
                    Window.Dismissing(() => Window.Of<Button>(comp, "btnApply").PerformClick());
                    Window.Pump(1200);
                    Assert.Equal("812", Window.Of<Label>(comp, "lblVelocity").Text);
                    comp.Close();
                }
                Assert.Equal(12, ChronoMemory.Read().Offset);
            }
        }

        static string Record(byte type, int address, byte[] data)
        {
            byte[] r = new byte[] { (byte)data.Length, (byte)(address >> 8), (byte)address, type }.Concat(data).ToArray();
            return ":" + BitConverter.ToString(r.Concat(new[] { (byte)-r.Sum(b => b) }).ToArray()).Replace("-", "");
        }

        /// <summary>An image with flash (holding the version tag), QSPI and EEPROM records.</summary>
        static string HexFile(string tag)
        {
            string file = Path.Combine(Path.GetTempPath(), "update-test.hex");
            File.WriteAllLines(file, new[]
            {
                Record(4, 0, new byte[] { 0x08, 0x00 }), Record(0, 0x4100, Encoding.ASCII.GetBytes("fw " + tag + "\0")),
                Record(4, 0, new byte[] { 0x90, 0x00 }), Record(0, 0x0010, new byte[] { 1, 2, 3, 4 }),
                Record(4, 0, new byte[] { 0x00, 0x00 }), Record(0, 0x0040, new byte[] { 5, 6, 7, 8 }),
                ":00000001FF",
            });
            return file;
        }

        static string Update(string tag)
        {
            HEX.Load(HexFile(tag));
            using (frmUpdate f = new frmUpdate { HEX_Data = HEX.FLASH })
            {
                f.Show();
                Button close = Window.Of<Button>(f, "btnClose");
                for (int i = 0; i < 600 && !close.Visible; i++)
                    Window.Pump(100);
                string result = Window.Of<Label>(f, "lblProgress").Text + " " + Window.Of<Progress>(f, "progressBar").BarColor;
                close.PerformClick();
                return result;
            }
        }

        [Fact]
        public void FirmwareUpdateWritesTheImageOfTheBoardsKind()
        {
            CommPort.Instance.Open(Board.Port);
            try
            {
                Assert.Equal("Error! Firmware version mismatch. Red", Update("SUB_v1.28"));
                Assert.Equal("Update completed! Green", Update("AVT_v1.28"));
                Assert.Equal("AVT_v1.28", Encoding.ASCII.GetString(CommPort.Instance.SendAndReceive(Cmd.CMD_VERSION).data));
                File.WriteAllText(HexFile("AVT_v1.29"), ":0400000A01020304E0\r\n:00000001FF");
                Assert.Contains("Checksum", Assert.ThrowsAny<Exception>(() => HEX.Load(Path.Combine(Path.GetTempPath(), "update-test.hex"))).Message);
                // A version record longer than 16 characters, padded with zeros.
                File.WriteAllLines(HexFile("AVT_v1.29"), new[] { Record(4, 0, new byte[] { 0x01, 0x00 }), Record(0, 0, Encoding.ASCII.GetBytes("AVT_v1.30 build 7").Concat(new byte[15]).ToArray()), ":00000001FF" });
                HEX.Load(Path.Combine(Path.GetTempPath(), "update-test.hex"));
                Assert.Equal("AVT_v1.30 build 7", HEX.VersionInfo);
            }
            finally
            {
                CommPort.Instance.Close();
            }
        }
    }
}
