using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RMCaption {
	/// <summary>
	/// マスクの形状を画素単位で編集します。左ボタンで塗り、右ボタンで消します。
	/// </summary>
	public partial class MaskEditor : Form {
		private Bitmap _original;
		private byte[,] _mask;
		private int _width;
		private int _height;
		private Color _mask_area_color = Color.Red;

		/// <summary>
		/// The mask is written in place, not copied. It is indexed [x, y] and must be at least
		/// width by height.
		/// </summary>
		public MaskEditor( Bitmap original, byte[,] mask, int width, int height ) {
			InitializeComponent();
			_original = original;
			_mask = mask;
			_width = width;
			_height = height;
			// Sizes the picture box now that _width and _height are set; any call during
			// InitializeComponent saw them as zero.
			numScale_ValueChanged( this, EventArgs.Empty );
		}

		/// <summary>
		/// 表示の拡大率
		/// </summary>
		public int DefaultScale {
			get {
				return (int)numScale.Value;
			}
			set {
				// Outside 1..32 NumericUpDown throws; a valid value fires ValueChanged, which
				// resizes the picture.
				numScale.Value = value;
			}
		}

		public Color MaskAreaColor {
			get {
				return _mask_area_color;
			}
			set {
				_mask_area_color = value;
				pictureBox1.Invalidate();
			}
		}

		private void numScale_ValueChanged( object sender, EventArgs e ) {
			pictureBox1.Size = new Size( _width * DefaultScale, _height * DefaultScale );
			pictureBox1.Invalidate();
		}

		private void pictureBox1_Paint( object sender, PaintEventArgs e ) {
			int scale = DefaultScale;
			e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
			// With nearest-neighbour and half-pixel offset, each source pixel fills exactly one
			// scale-by-scale cell, lined up with the mask squares drawn below.
			e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
			e.Graphics.DrawImage( _original, new Rectangle( 0, 0, _width * scale, _height * scale ) );
			using ( Brush brush = new SolidBrush( _mask_area_color ) ) {
				for ( int x = 0; x < _width; x++ ) {
					for ( int y = 0; y < _height; y++ ) {
						// Only 1 is drawn as masked; any other value shows the picture.
						if ( _mask[x, y] == 1 ) {
							e.Graphics.FillRectangle( brush, x * scale, y * scale, scale, scale );
						}
					}
				}
			}
		}

		/// <summary>
		/// Also wired to MouseDown, so a single press paints one pixel as well as a drag does.
		/// </summary>
		private void pictureBox1_MouseMove( object sender, MouseEventArgs e ) {
			int x = e.X / DefaultScale;
			int y = e.Y / DefaultScale;
			// e.X and e.Y are checked, not x and y: -3 / 4 truncates to 0, so a drag just left of
			// the picture would otherwise paint column 0.
			if ( e.X < 0 || e.Y < 0 || x >= _width || y >= _height ) {
				return;
			}
			if ( e.Button == MouseButtons.Left ) {
				_mask[x, y] = 1;
			} else if ( e.Button == MouseButtons.Right ) {
				_mask[x, y] = 0;
			} else {
				return;
			}
			pictureBox1.Invalidate();
		}

		private void btnColor_Click( object sender, EventArgs e ) {
			using ( ColorDialog dlg = new ColorDialog() ) {
				dlg.Color = _mask_area_color;
				if ( dlg.ShowDialog() == DialogResult.OK ) {
					// Set through the property so the picture repaints in the new colour.
					MaskAreaColor = dlg.Color;
				}
			}
		}
	}
}
