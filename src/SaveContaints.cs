using System;
using System.Collections.Generic;

namespace RMCaption {
	/// <summary>
	/// プロジェクトファイル (*.rmc) の中身
	/// </summary>
	[Serializable]
	public class SaveContaints {
		public List<CRegion> _regions;
		public string _avi_name;
	}
}
