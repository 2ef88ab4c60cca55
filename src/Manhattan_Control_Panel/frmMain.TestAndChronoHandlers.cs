/*
 * Handles form events: test-parameter inputs follow a checkbox, two menu items open chronograph
 * dialogs, a closing drop-down clears focus, and disposal releases designer components.
 */
using ShootingChrono;
using ShootingChrono.Model;
using System;
using System.Media;
using System.Windows.Forms;

namespace Manhattan_Control_Panel
{
    public partial class frmMain : Form
    {
	private void cbTestEnable_CheckStateChanged(object sender, EventArgs e)
	{
		// All seven test inputs take the checkbox state, so they are editable only while testing
		// is enabled.
		nudWorkingPress.Enabled = cbTestEnable.Checked;
		nudMinimumPress.Enabled = cbTestEnable.Checked;
		nudOptimalPress.Enabled = cbTestEnable.Checked;
		nudTestFPS.Enabled = cbTestEnable.Checked;
		nudTestCapacitorVoltage.Enabled = cbTestEnable.Checked;
		nudTestHammerPulse.Enabled = cbTestEnable.Checked;
		nudTestSlope.Enabled = cbTestEnable.Checked;
	}

	private void ChronographOffsetCompensationToolStripMenuItem_Click(object sender, EventArgs e)
	{
		frmChronoComp.Open();
	}

	private void BuiltinChronographSetupToolStripMenuItem_Click(object sender, EventArgs e)
	{
		frmChronoSetup.Open();
	}

	private void tsDropDownClosed(object sender, EventArgs e)
	{
		// Clearing ActiveControl leaves no control holding focus after the drop-down closes.
		ActiveControl = null;
	}

	protected override void Dispose(bool disposing)
	{
		// Components are disposed only when disposing from code and the container exists; base
		// disposal always runs.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
    }
}
