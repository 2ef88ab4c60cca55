using System;
using System.Windows.Forms;
using ShootingChrono.Model;

namespace ShootingChrono
{
    /// <summary>Polls the last shot; Apply adds (reference - measured) to the stored offset.</summary>
    public partial class frmChronoComp : Form
    {
        private ChronoMemory memory;
        private ushort measured;

        public frmChronoComp()
        {
            InitializeComponent();
        }

        public static void Open()
        {
            using (var f = new frmChronoComp())
                f.ShowDialog();
        }

        private void frmChronoComp_Load(object sender, EventArgs e)
        {
            memory = ChronoMemory.Read();
            if (memory == null)
            {
                lblStatus.Text = "Could not read the chronograph memory from the board.";
                btnApply.Enabled = false;
                return;
            }
            lblStatus.Text = "Stored offset: " + memory.Offset + " fps";
            tmrPoll.Start();
        }

        private void tmrPoll_Tick(object sender, EventArgs e)
        {
            ushort? v = ChronoMemory.PollVelocity();
            if (v == null)
                return;
            measured = v.Value;
            lblVelocity.Text = measured == 0 ? "---" : measured.ToString();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            if (measured == 0)
            {
                MessageBox.Show(this, "No shot measured yet. Fire a shot through both chronographs first.", Text);
                return;
            }
            short old = memory.Offset;
            int offset = old + (int)nudReference.Value - measured;
            memory.Offset = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, offset));
            if (memory.Write())
            {
                lblStatus.Text = "Stored offset: " + memory.Offset + " fps";
                measured = 0;
                MessageBox.Show(this, "Compensation applied: offset is now " + memory.Offset + " fps.", Text);
            }
            else
            {
                memory.Offset = old;
                MessageBox.Show(this, "Writing the chronograph offset failed.", Text);
            }
        }

        private void frmChronoComp_FormClosing(object sender, FormClosingEventArgs e)
        {
            tmrPoll.Stop();
        }
    }
}
