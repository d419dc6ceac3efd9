using System;
using System.Collections.Generic;

namespace RMCaption {
	/// <summary>
	/// 時間領域。Begin から End (秒) までのマスクの一覧を持ちます。
	/// </summary>
	[Serializable]
	public class CRegion : IComparable<CRegion> {
		private float _begin;
		private float _end;
		private List<CRectangle> _rects = new List<CRectangle>();

		public CRegion( float begin, float end ) {
			_begin = begin;
			_end = end;
		}

		public float Begin {
			get {
				return _begin;
			}
			set {
				_begin = value;
			}
		}

		public float End {
			get {
				return _end;
			}
			set {
				_end = value;
			}
		}

		public int Count {
			get {
				return _rects.Count;
			}
		}

		public CRectangle this[int index] {
			get {
				return _rects[index];
			}
		}

		public void Add( CRectangle item ) {
			_rects.Add( item );
		}

		public void RemoveAt( int index ) {
			_rects.RemoveAt( index );
		}

		/// <summary>
		/// Deep copy: each rectangle is cloned with its own mask, so edits to the copy never reach
		/// this region.
		/// </summary>
		public CRegion Clone() {
			CRegion ret = new CRegion( _begin, _end );
			for ( int i = 0; i < _rects.Count; i++ ) {
				ret.Add( _rects[i].Clone() );
			}
			return ret;
		}

		public int CompareTo( CRegion other ) {
			// Orders regions by Begin alone, so two regions with the same Begin compare equal
			// whatever their End or masks.
			return _begin.CompareTo( other._begin );
		}
	}
}
