/*
 * Opens a window titled CP+ whose client area starts at the panel's own size, docks the panel to
 * fill it, and runs the message loop.
 */
using System;
using System.Windows.Forms;

namespace CPPlusUI
{
	public class MainClass
	{
		[STAThread]
		static void Main()
		{
			Form form = new Form();
			form.Text = "CP+";
			CPPlusUC panel = new CPPlusUC();
			form.ClientSize = panel.Size;
			panel.Dock = DockStyle.Fill;
			form.Controls.Add(panel);
			Application.Run(form);
		}
	}
}
