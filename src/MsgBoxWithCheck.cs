using System;
using System.Windows.Forms;

namespace RMCaption {
	public partial class MsgBoxWithCheck : Form {
		public MsgBoxWithCheck( string message, string caption ) {
			InitializeComponent();
			lblMessage.Text = message;
			this.Text = caption;
		}

		/// <summary>
		/// 「今後このメッセージを表示しない」にチェックが入っているかどうか
		/// </summary>
		public bool Remember {
			get {
				// True whenever the box is ticked, whichever button closed the dialog.
				return chkRemember.Checked;
			}
		}
	}
}
