using System;
using System.Drawing;

namespace RMCaption {
	/// <summary>
	/// 起動から次の起動まで RMCaption.config に保存される設定
	/// </summary>
	[Serializable]
	public class EnvConfig {
		/// <summary>
		/// These defaults hold only for new instances; BinaryFormatter sets deserialized fields
		/// from the file.
		/// </summary>
		public bool ShowMaskEditDialog = true;
		public int DefaultScale = 4;
		public Color MaskAreaColor = Color.Red;
	}
}
