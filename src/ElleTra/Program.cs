/*
 * Entry point. It enables visual styles and GDI text rendering, then runs MainForm until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace ElleTra
{
	internal static class Program
	{
		/// <summary>
		/// Главная точка входа приложения.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
