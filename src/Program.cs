using System;
using System.Windows.Forms;

namespace Mirebex.RMCaption {
	static class Program {
		/// <summary>
		/// Windows Forms and its common dialogs need a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.Run( new Form1() );
		}
	}
}
