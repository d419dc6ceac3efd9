using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace RMCaption {
	/// <summary>
	/// プロジェクトファイル (*.rmc) の中身
	/// </summary>
	[Serializable]
	public class SaveContaints {
		public List<CRegion> _regions;
		public string _avi_name;
	}

	/// <summary>
	/// プロジェクトファイルから読み込む型を SaveContaints の中身に限ります。ほかの型があれば、作らずに例外を投げます
	/// </summary>
	public class SaveContaintsBinder : SerializationBinder {
		/// <summary>
		/// Every type a project may hold, its arrays included. A new field whose class or struct is
		/// not listed makes loading throw.
		/// </summary>
		static readonly Type[] TYPES = { typeof( SaveContaints ), typeof( List<CRegion> ), typeof( CRegion[] ), typeof( CRegion ), typeof( List<CRectangle> ), typeof( CRectangle[] ), typeof( CRectangle ), typeof( Rectangle ) };

		public override Type BindToType( string assemblyName, string typeName ) {
			// 知っているアセンブリだけから探し、ほかのアセンブリは読み込みません
			Type type = Type.GetType( typeName + ", " + assemblyName, name => TYPES.Select( t => t.Assembly ).FirstOrDefault( a => a.GetName().Name == name.Name ), null, false );
			// An unlisted type, or a name that resolved to null, throws here before any object of
			// it is made.
			if ( Array.IndexOf( TYPES, type ) < 0 ) {
				throw new SerializationException( "プロジェクトファイルに " + typeName + " は含まれません" );
			}
			return type;
		}
	}
}
