/*
 * Declares nested helper types for the main form: a cached user record, a tool strip renderer,
 * byte-packed table structs, a model description and message kinds.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Drawing;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;

namespace Manhattan_Control_Panel
{
	public partial class frmMain : Form
{
	private class UserCacheEntry
	{
		public string Name;

		public ushort PulseLength;

		public ushort Voltage;

		public ushort TargetPressure;

		public UserCacheEntry(string name, ushort pulseLength, ushort voltage, ushort targetPressure)
		{
			Name = name;
			PulseLength = pulseLength;
			Voltage = voltage;
			TargetPressure = targetPressure;
		}
	}

	private class CustomToolStripRenderer : ToolStripProfessionalRenderer
	{
		/// <summary>
		/// Items whose name starts with "_" skip the default highlight. Right-aligned ones are
		/// filled flat with their own BackColor, and the rest get no background.
		/// </summary>
		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
		{
			if (!e.Item.Name.StartsWith("_"))
			{
				base.OnRenderMenuItemBackground(e);
			}
			else if (e.Item.Alignment == ToolStripItemAlignment.Right)
			{
				Rectangle rect = new Rectangle(Point.Empty, e.Item.Size);
				using (SolidBrush sb = new SolidBrush(e.Item.BackColor))
				{
					e.Graphics.FillRectangle(sb, rect);
				}
			}
		}

		protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
		{
			// Buttons whose name starts with "_" get no background at all.
			if (!e.Item.Name.StartsWith("_"))
			{
				base.OnRenderButtonBackground(e);
			}
		}
	}

	/// <summary>
	/// Pack = 1 removes padding: 1 + 1 + 16 + 2 + 2 + 2 = 24 bytes when marshalled.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	private struct FacTableEntry
	{
		public byte Caliber;

		public byte BarrelLength;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] PelletWeight;

		public ushort ID;

		public ushort Count;

		public ushort FirstRowIndex;
	}

	/// <summary>
	/// Seven ushorts with no padding make 14 bytes when marshalled.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	private struct FacTableRow
	{
		public ushort ID;

		public ushort FPS;

		public ushort WorkingPressure;

		public ushort OptimalPressure;

		public ushort MinimumPressure;

		public ushort PulseLength;

		public ushort Voltage;
	}

	private struct MODEL
	{
		public int firmwareVersion;

		public int firmwareType;

		public int hardwareType;

		public bool hasMod;

		public bool hasNewTriggerBoard;
	}

	private enum MessageType
	{
		Ok,
		Error,
		Start,
		Stop,
		Wait
	}
}
}
