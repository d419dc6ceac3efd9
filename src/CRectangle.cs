using System;
using System.ComponentModel;
using System.Drawing;

namespace RMCaption {
	/// <summary>
	/// 字幕を覆うマスクの矩形。Mask が設定されている間は位置・サイズを変更できません。
	/// </summary>
	[Serializable]
	public class CRectangle {
		/// <summary>
		/// While Mask is non-null, every setter of Left, Top, Width, Height and Location drops its
		/// value without error, so the bounds stay fixed for as long as a shape is set.
		/// </summary>
		private Rectangle _rect;
		private double _threshold = 0.2;
		private byte[,] _mask = null;

		public CRectangle( int x, int y, int width, int height ) {
			_rect = new Rectangle( x, y, width, height );
		}

		public CRectangle( Rectangle rect ) {
			_rect = rect;
		}

		public int Left {
			get {
				return _rect.X;
			}
			set {
				if ( _mask == null ) {
					_rect.X = value;
				}
			}
		}

		public int Top {
			get {
				return _rect.Y;
			}
			set {
				if ( _mask == null ) {
					_rect.Y = value;
				}
			}
		}

		public int Width {
			get {
				return _rect.Width;
			}
			set {
				if ( _mask == null ) {
					_rect.Width = value;
				}
			}
		}

		public int Height {
			get {
				return _rect.Height;
			}
			set {
				if ( _mask == null ) {
					_rect.Height = value;
				}
			}
		}

		public Point Location {
			get {
				return _rect.Location;
			}
			set {
				if ( _mask == null ) {
					_rect.Location = value;
				}
			}
		}

		/// <summary>
		/// Hidden from the property grid. Rectangle is a struct, so callers get a copy and cannot
		/// move the mask through it.
		/// </summary>
		[Browsable( false )]
		public Rectangle Rectangle {
			get {
				return _rect;
			}
		}

		/// <summary>
		/// 評価値の勾配がこの値以上の画素をマスクします
		/// </summary>
		public double Threshold {
			get {
				return _threshold;
			}
			set {
				_threshold = value;
			}
		}

		/// <summary>
		/// Hidden from the property grid. Unlike the bounds, it can always be set, and setting null
		/// frees the bounds again.
		/// </summary>
		[Browsable( false )]
		public byte[,] Mask {
			get {
				return _mask;
			}
			set {
				_mask = value;
			}
		}

		public CRectangle Clone() {
			// MemberwiseClone copies _rect and _threshold by value but would share the mask array,
			// so the array is cloned as well. A null mask stays null.
			CRectangle ret = (CRectangle)MemberwiseClone();
			if ( _mask != null ) {
				ret._mask = (byte[,])_mask.Clone();
			}
			return ret;
		}

		public override string ToString() {
			// This text is also what the mask list shows, e.g. "(10, 10) 10x10".
			return "(" + Left + ", " + Top + ") " + Width + "x" + Height;
		}
	}
}
