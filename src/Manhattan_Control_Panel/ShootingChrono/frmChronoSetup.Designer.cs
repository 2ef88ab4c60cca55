using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ShootingChrono
{
    partial class frmChronoSetup
    {
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cbEnabled = new CheckBox();
            this.lblDistance = new Label();
            this.nudDistance = new NumericUpDown();
            this.lblStatus = new Label();
            this.btnWrite = new Button();
            this.btnClose = new Button();
            ((ISupportInitialize)(this.nudDistance)).BeginInit();
            this.SuspendLayout();
            this.cbEnabled.AutoSize = true;
            this.cbEnabled.Location = new Point(15, 15);
            this.cbEnabled.Text = "Enabled";
            this.lblDistance.AutoSize = true;
            this.lblDistance.Location = new Point(12, 47);
            this.lblDistance.Text = "Sensor distance (mm):";
            this.nudDistance.Location = new Point(150, 45);
            this.nudDistance.Maximum = new decimal(1000);
            this.nudDistance.Minimum = new decimal(10);
            this.nudDistance.Size = new Size(80, 20);
            this.nudDistance.Value = new decimal(100);
            this.lblStatus.Location = new Point(12, 78);
            this.lblStatus.Size = new Size(300, 30);
            this.lblStatus.Text = "...";
            this.btnWrite.Location = new Point(156, 116);
            this.btnWrite.Size = new Size(75, 23);
            this.btnWrite.Text = "Write";
            this.btnWrite.Click += new EventHandler(this.btnWrite_Click);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(237, 116);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "Close";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(324, 151);
            this.Controls.Add(this.cbEnabled);
            this.Controls.Add(this.lblDistance);
            this.Controls.Add(this.nudDistance);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChronoSetup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Built-in chronograph setup";
            this.Load += new EventHandler(this.frmChronoSetup_Load);
            ((ISupportInitialize)(this.nudDistance)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CheckBox cbEnabled;
        private Label lblDistance;
        private NumericUpDown nudDistance;
        private Label lblStatus;
        private Button btnWrite;
        private Button btnClose;
    }
}
