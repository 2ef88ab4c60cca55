using System;
using System.Windows.Forms;
using ShootingChrono.Model;

namespace ShootingChrono
{
    /// <summary>Edits enabled and sensor distance; the offset is written back as read.</summary>
    public partial class frmChronoSetup : Form
    {
        private ChronoMemory memory;

        public frmChronoSetup()
        {
            InitializeComponent();
        }

        public static void Open()
        {
            using (var f = new frmChronoSetup())
                f.ShowDialog();
        }

        private void frmChronoSetup_Load(object sender, EventArgs e)
        {
            memory = ChronoMemory.Read();
            if (memory == null)
            {
                lblStatus.Text = "Could not read the chronograph memory from the board.";
                btnWrite.Enabled = false;
                return;
            }
            cbEnabled.Checked = memory.Enabled;
            nudDistance.Value = Math.Max(nudDistance.Minimum, Math.Min(nudDistance.Maximum, memory.SensorDistance));
            lblStatus.Text = "Stored offset: " + memory.Offset + " fps";
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            memory.Enabled = cbEnabled.Checked;
            memory.SensorDistance = (ushort)nudDistance.Value;
            MessageBox.Show(this, memory.Write() ? "Chronograph settings written." : "Writing the chronograph settings failed.", Text);
        }
    }
}
