using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace XRE.Utils
{
	public static class Debugging
	{
		[DllImport("user32.dll", EntryPoint = "SetWindowPos")]
		private static extern IntPtr SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int Y, int cx, int cy, int wFlags);

		[DllImport("kernel32.dll", EntryPoint = "GetConsoleWindow", SetLastError = true)]
		private static extern IntPtr GetConsoleWindow();

		[DllImport("kernel32.dll", EntryPoint = "AllocConsole")]
		private static extern bool AllocConsole();

		private const int SWP_NOSIZE = 1;

		public static void SetConsole(int xpos, int ypos, int width, int height)
		{
			AllocConsole();
			// Passing zero width and height is harmless here because SWP_NOSIZE keeps the size; only
			// the position changes. The console must exist before it can be moved.
			Debugging.SetWindowPos(Debugging.GetConsoleWindow(), 0, xpos, ypos, 0, 0, SWP_NOSIZE);
			// Width and height are in character cells, not pixels, so they are sized separately
			// from the window position.
			Console.SetWindowSize(width, height);
		}

		public static void GenericExceptionHandler(object sender, ThreadExceptionEventArgs e)
		{
			// Only writes to the console, so the exception is swallowed unless SetConsole has
			// opened one.
			Console.Write(e.Exception.Message + Environment.NewLine + e.Exception.StackTrace + Environment.NewLine);
		}

		public static void ShowError(string msg)
		{
			MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}
}
