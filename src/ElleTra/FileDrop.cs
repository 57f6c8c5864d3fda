using System;
using System.IO;
using System.Windows.Forms;

namespace ElleTra
{
	/// <summary>
	/// Accepts a single dropped file with one of the given extensions and remembers its name.
	/// </summary>
	public class FileDrop
	{
		private string[] extensions;

		public string FileName { get; private set; }

		public FileDrop(string[] extensions)
		{
			this.extensions = extensions;
		}

		public void OnDragEnter(DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;
			string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
			if (files == null || files.Length != 1)
				return;

			foreach (string extension in extensions)
			{
				if (string.Equals(Path.GetExtension(files[0]), extension, StringComparison.OrdinalIgnoreCase))
				{
					FileName = files[0];
					e.Effect = DragDropEffects.Copy;
				}
			}
		}
	}
}
