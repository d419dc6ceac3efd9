using System;
using System.Windows.Forms;

namespace RMCaption {
	public partial class VersionInfo : Form {
		public VersionInfo( string version ) {
			InitializeComponent();
			// A null version shows the label text alone.
			lblVersion.Text = "バージョン " + version;
		}
	}
}
