using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ShootingChrono
{
    partial class frmChronoComp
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
            this.components = new Container();
            this.lblMeasured = new Label();
            this.lblVelocity = new Label();
            this.lblReference = new Label();
            this.nudReference = new NumericUpDown();
            this.lblStatus = new Label();
            this.btnApply = new Button();
            this.btnClose = new Button();
            this.tmrPoll = new Timer(this.components);
            ((ISupportInitialize)(this.nudReference)).BeginInit();
            this.SuspendLayout();
            this.lblMeasured.AutoSize = true;
            this.lblMeasured.Location = new Point(12, 20);
            this.lblMeasured.Text = "Measured velocity (fps):";
            this.lblVelocity.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            this.lblVelocity.Location = new Point(170, 12);
            this.lblVelocity.Size = new Size(90, 26);
            this.lblVelocity.Text = "---";
            this.lblVelocity.TextAlign = ContentAlignment.MiddleRight;
            this.lblReference.AutoSize = true;
            this.lblReference.Location = new Point(12, 54);
            this.lblReference.Text = "Reference velocity (fps):";
            this.nudReference.Location = new Point(180, 52);
            this.nudReference.Maximum = new decimal(3000);
            this.nudReference.Minimum = new decimal(1);
            this.nudReference.Size = new Size(80, 20);
            this.nudReference.Value = new decimal(800);
            this.lblStatus.Location = new Point(12, 84);
            this.lblStatus.Size = new Size(300, 30);
            this.lblStatus.Text = "...";
            this.btnApply.Location = new Point(156, 122);
            this.btnApply.Size = new Size(75, 23);
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(237, 122);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "Close";
            this.tmrPoll.Interval = 500;
            this.tmrPoll.Tick += new EventHandler(this.tmrPoll_Tick);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(324, 157);
            this.Controls.Add(this.lblMeasured);
            this.Controls.Add(this.lblVelocity);
            this.Controls.Add(this.lblReference);
            this.Controls.Add(this.nudReference);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChronoComp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Chronograph offset compensation";
            this.FormClosing += new FormClosingEventHandler(this.frmChronoComp_FormClosing);
            this.Load += new EventHandler(this.frmChronoComp_Load);
            ((ISupportInitialize)(this.nudReference)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblMeasured;
        private Label lblVelocity;
        private Label lblReference;
        private NumericUpDown nudReference;
        private Label lblStatus;
        private Button btnApply;
        private Button btnClose;
        private Timer tmrPoll;
    }
}
