/*
 * Edits and exports a video in which rectangular masks, grouped into time spans (CRegion), are
 * filled in from their surrounding pixels. An AVI is opened through AviReader; the trackbar picks
 * a frame, Now turns it into seconds through Fps, and GetIndex finds the span whose Begin..End
 * contains that time. The timeline panel draws the spans, the picture box draws the current frame
 * with that span's rectangles, and mouse and menu handlers move, resize and edit them. On export
 * the background worker walks every frame, rebuilds a combined mask whenever the active span
 * changes, fills masked pixels by repeated neighbour averaging and writes each frame with
 * AviWriter. Projects and environment settings are stored with BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Reflection;
using Mirebex.Lib.Avi;
using RMCaption;

using System.Diagnostics;

namespace Mirebex.RMCaption {
	public partial class Form1 : System.Windows.Forms.Form {
		/// <summary>
		/// Template for the next rectangle added to a span; property grid edits and the move/resize
		/// menu commands copy their new geometry into it.
		/// </summary>
		private CRectangle _last_added = new CRectangle( 0, 0, 100, 30 );
		/// <summary>
		/// Thickness of the hatched outline drawn around each rectangle, and the width of the band
		/// just outside each edge that pictureBox1_MouseDown treats as a grab handle.
		/// </summary>
		private const int HANDLE_WIDTH = 4;
		/// <summary>
		/// Half the side of the square built by GetResizeHandle.
		/// </summary>
		private const int HANDLE_R = 3;
		private string _avi_name;
		/// <summary>
		/// Index into _regions of the span whose rectangles are shown in listView1, or -1 when
		/// none; set by UpdateRegionList and Form1_Paint.
		/// </summary>
		int _listing_region = -1;
		/// <summary>
		/// Time spans in seconds, each holding rectangles in image pixel coordinates; GetIndex
		/// returns the first span in list order that contains a time.
		/// </summary>
		private List<CRegion> _regions;
		/// <summary>
		/// AVI header values read on open; Fps is _avi_rate / _avi_scale, and both are passed
		/// unchanged to AviWriter on export.
		/// </summary>
		private uint _avi_scale = 0;
		private uint _avi_rate = 0;
		/// <summary>
		/// Video length in seconds (frame count / Fps), used as the End of the single span created
		/// when an AVI is opened.
		/// </summary>
		private float _length = 0;
		/// <summary>
		/// Where the timeline panel was last right-clicked.
		/// </summary>
		private Point _panel_mouse;
		/// <summary>
		/// Index, within the listed span, of the rectangle the Edit menu commands act on; -1 when
		/// none.
		/// </summary>
		int _selected_index = -1;
		/// <summary>
		/// Span and rectangle grabbed by a mouse-down on the picture box; both go back to -1 on
		/// mouse-up, so a drag exists only while _editing_index_item &gt;= 0.
		/// </summary>
		int _editing_index = -1;
		int _editing_index_item = -1;
		/// <summary>
		/// Mouse position at mouse-down in control pixels; MouseMove measures the drag from here.
		/// </summary>
		Point _initial_location;
		/// <summary>
		/// Rectangle location in image pixels at mouse-down; each MouseMove recomputes from this
		/// instead of the last position, so rounding does not pile up.
		/// </summary>
		Point _initial_origin;
		Size _avi_size;
		/// <summary>
		/// Output AVI path chosen in menuGenerate_Click and read by the worker.
		/// </summary>
		private string _avi_file = "";
		private bool _generating = false;
		/// <summary>
		/// Setting true disables the edit menus, playback buttons and the open/export items and
		/// stops the timer, so the UI cannot change _regions or the reader while the worker uses
		/// them; setting false re-enables them but leaves the timer off.
		/// </summary>
		private bool Generating {
			get {
				return _generating;
			}
			set {
				_generating = value;
				MenuEnabled = !_generating;
				if ( _generating ) {
					timer1.Enabled = false;
					btnPlayPause.Enabled = false;
					btnForward.Enabled = false;
					btnBack.Enabled = false;
					btnNext.Enabled = false;
					menuOpenAvi.Enabled = false;
					menuOpen.Enabled = false;
					menuGenerate.Enabled = false;
				} else {
					btnPlayPause.Enabled = true;
					btnForward.Enabled = true;
					btnBack.Enabled = true;
					btnNext.Enabled = true;
					menuOpenAvi.Enabled = true;
					menuOpen.Enabled = true;
					menuGenerate.Enabled = true;
				}
			}
		}
		/// <summary>
		/// Rectangle under the cursor when the picture box context menu was shown.
		/// </summary>
		private int _config_index = -1;
		private int _config_index_item = -1;
		/// <summary>
		/// Last export progress in percent, computed in bgWork_DoWork.
		/// </summary>
		int _current_progress = 0;
		/// <summary>
		/// Wall-clock moment that corresponds to frame 0 during playback; timer1_Tick turns the
		/// time elapsed since it into a frame index.
		/// </summary>
		DateTime _started;
		/// <summary>
		/// Project file path; empty means the project has no file yet, so Save asks for one.
		/// </summary>
		string _file_path = "";

		bool _menu_enabled = false;

		/// <summary>
		/// Null whenever no AVI is open; most drawing and export paths check or rely on this.
		/// </summary>
		AviReader _reader;
		/// <summary>
		/// Loaded in Form1_Load and written back in Form1_FormClosing.
		/// </summary>
		EnvConfig _env_config;
		/// <summary>
		/// Cancel request polled by the worker at the start of each frame; set by the Stop menu,
		/// Close and form closing.
		/// </summary>
		bool _cancel_cue = false;
		bool _new_export = false;
		/// <summary>
		/// Reused 24-bit buffer the current frame is decoded into for display; rebuilt only when
		/// the video size changes.
		/// </summary>
		Bitmap _screen = null;
		/// <summary>
		/// Timeline scale: 150 pixels per second of video.
		/// </summary>
		int _pixel_per_sec = 150;

		readonly string RMC_FILTER = "RMCaption Project File(*.rmc)|*.rmc|All Files(*.*)|*.*";
		readonly string VERSION = "0.0a3";
		readonly string AP_NAME = "RMCaption";

		/// <summary>
		/// _regions starts empty; the first span is added when an AVI is opened or a project is
		/// loaded.
		/// </summary>
		public Form1() {
			_regions = new List<CRegion>();

			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// Builds a mask for rcArea over frames start..end: edge masks from the frames at one third
		/// and two thirds of the range are OR'ed, then pixels whose brightness changes a lot across
		/// the range are cleared. The result is written to mask; the incoming array is replaced.
		/// </summary>
		private void CreateFilter2( Rectangle rcArea, ref byte[,] mask, int start, int end, double threshold ) {
			int width = rcArea.Width;
			int height = rcArea.Height;
			int x = rcArea.X;
			int y = rcArea.Y;

			// 1/3 と 2/3 の位置のフレーム同士で比較
			Bitmap frame = _reader.Export( start + (int)((end - start) * 0.333) );
			byte[,] mask_begin;
			using ( Bitmap bmp = new Bitmap( width, height ) ) {
				using ( Graphics g = Graphics.FromImage( bmp ) ) {
					g.DrawImage( frame, new Rectangle( 0, 0, bmp.Width, bmp.Height ), rcArea, GraphicsUnit.Pixel );
				}
				CreateFilterCore( bmp, out mask_begin, threshold );
			}
			frame.Dispose();
			frame = _reader.Export( start + (int)((end - start) * 0.6667) );
			byte[,] mask_end;
			using ( Bitmap bmp = new Bitmap( width, height ) ) {
				using ( Graphics g = Graphics.FromImage( bmp ) ) {
					g.DrawImage( frame, new Rectangle( 0, 0, bmp.Width, bmp.Height ), rcArea, GraphicsUnit.Pixel );
				}
				CreateFilterCore( bmp, out mask_end, threshold );
			}

			// A pixel is masked if either sampled frame shows an edge there.
			mask = new byte[width, height];
			for ( int i = 0; i < width; i++ ) {
				for ( int j = 0; j < height; j++ ) {
					if ( mask_begin[i, j] == 1 || mask_end[i, j] == 1 ) {
						mask[i, j] = 1;
					} else {
						mask[i, j] = 0;
					}
				}
			}

			double[,] diff;
			{
				diff = new double[width, height];
				// Holds the previous frame's R+G+B sum (0..765) per pixel; it starts at zero, so
				// the first frame read adds its whole brightness to diff.
				int[,] brightness = new int[width, height];
				for ( int i = 0; i < width; i++ ) {
					for ( int j = 0; j < height; j++ ) {
						diff[i, j] = 0;
					}
				}
				for ( int k = start + 1; k < end; k++ ) {
					byte[] buff;
					int wid, hei, bits;
					_reader.ExportToArray( k, out buff, out wid, out hei, out bits );
					// Rows of a DIB are padded to 4 bytes: for wid 101 and 24 bits, (2424 + 31) /
					// 32 * 4 = 304 bytes, one more than 101 * 3.
					int stride = ((wid * bits + 31) / 32) * 4;
					for ( int j = y; j < y + height; j++ ) {
						// Rows are stored bottom-up, so image row j is memory row hei - j - 1; the
						// index starts one pixel left of x because the loop adds 3 before each
						// read, assuming 3 bytes per pixel.
						int index = (hei - j - 1) * stride + 3 * (x - 1);
						for ( int i = x; i < x + width; i++ ) {
							index += 3;
							int prev = brightness[i - x, j - y];
							brightness[i - x, j - y] = buff[index] + buff[index + 1] + buff[index + 2];
							diff[i - x, j - y] += Math.Abs( brightness[i - x, j - y] - prev );
						}
					}
				}
				{
					// Average change per frame: diff summed over end - start - 1 frame steps,
					// divided by end - start + 1.
					double multiplier = 1.0 / (end - start + 1);
					// mask内の各画素について、やってみるよ
					for ( int j = 0; j < height; j++ ) {
						for ( int i = 0; i < width; i++ ) {
							// Pixels whose brightness changes on average by more than 50 (out of
							// 765) per frame are treated as moving content and left out of the
							// mask.
							if ( diff[i, j] * multiplier > 50.0 ) {
								mask[i, j] = 0;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Crops rcArea out of frame, marks edge pixels with CreateFilterCore, then grows each
		/// marked pixel into its eight neighbours so thin strokes are fully covered. The outermost
		/// ring of the mask stays 0: the core pass never marks it and the i &gt;= 2, i &lt; width -
		/// 2 and matching j checks stop growth from reaching it.
		/// </summary>
		static void CreateFilter( Rectangle rcArea, Bitmap frame, ref byte[,] mask, double threshold ) {
			int width = rcArea.Width;
			int height = rcArea.Height;

			// まず、フィルタの敷かれた領域を抽出する
			using ( Bitmap bmp = new Bitmap( width, height ) ) {
				using ( Graphics g = Graphics.FromImage( bmp ) ) {
					g.DrawImage( frame, new Rectangle( 0, 0, bmp.Width, bmp.Height ), rcArea, GraphicsUnit.Pixel );
				}
				CreateFilterCore( bmp, out mask, threshold );
			}

			// かすれないように…。
			byte[,] core = (byte[,])mask.Clone();
			for ( int i = 1; i < width - 1; i++ ) {
				for ( int j = 1; j < height - 1; j++ ) {
					if ( core[i, j] == 1 ) {
						// mask == 1 のセルの周囲8セルを 1 とします
						if ( i >= 2 ) {
							mask[i - 1, j] = 1;
							if ( j >= 2 ) {
								mask[i - 1, j - 1] = 1;
							}
							if ( j < height - 2 ) {
								mask[i - 1, j + 1] = 1;
							}
						}
						if ( j >= 2 ) {
							mask[i, j - 1] = 1;
						}
						if ( j < height - 2 ) {
							mask[i, j + 1] = 1;
						}
						if ( i < width - 2 ) {
							mask[i + 1, j] = 1;
							if ( j >= 2 ) {
								mask[i + 1, j - 1] = 1;
							}
							if ( j < height - 2 ) {
								mask[i + 1, j + 1] = 1;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Scores every pixel with evaluation (0..1), then marks interior pixels whose score
		/// gradient, from forward differences to the right and down, reaches threshold. For
		/// differences 0.3 and 0.4 the strength is sqrt(0.09 + 0.16) = 0.5, so threshold is on the
		/// same 0..1 scale. Border pixels are never marked, and mask is always a new array of the
		/// bitmap's size.
		/// </summary>
		unsafe private static void CreateFilterCore( Bitmap frame, out byte[,] mask, double threshold ) {
			int width = frame.Width;
			int height = frame.Height;
			mask = new byte[width, height];
			double[,] evals = new double[width, height];
            for ( int i = 0; i < width; i++ ) {
				for ( int j = 0; j < height; j++ ) {
					mask[i, j] = 0;
					evals[i, j] = 0.0;
				}
			}
			// 各画素について、評価。
			System.Drawing.Imaging.BitmapData data = frame.LockBits( new Rectangle( 0, 0, frame.Width, frame.Height ), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb );
			// Format24bppRgb stores bytes as B, G, R, which is why red is read at offset 2.
			byte* p = (byte*)data.Scan0;
			int offset = data.Stride;
			for ( int y = 0; y < height; y++ ) {
				// Starts one pixel before the row so the += 3 at the top of the loop lands on
				// pixel 0.
				int index = offset * y - 3;
				for ( int x = 0; x < width; x++ ) {
					index += 3;
					byte r = p[index + 2];
					byte g = p[index + 1];
					byte b = p[index + 0];
					double eval = evaluation( r, g, b );
					evals[x, y] = eval;
				}
			}
			frame.UnlockBits( data );
			
			// 評価値の勾配の大きさを計算、閾値以上なら、そこは属性画素です
			for ( int i = 1; i < width - 1; i++ ) {
				for ( int j = 1; j < height - 1; j++ ) {
					double difx = Math.Abs( evals[i, j] - evals[i + 1, j] );
					double dify = Math.Abs( evals[i, j] - evals[i, j + 1] );
					double strength = Math.Sqrt( difx * difx + dify * dify );
					if ( strength >= threshold ) {
						mask[i, j] = 1;
					}
				}
			}
		}

		/// <summary>
		/// Fills every masked pixel inside rcArea from its unmasked surroundings: masked pixels
		/// start at 0 and are repeatedly replaced by the average of their four neighbours while
		/// unmasked pixels stay fixed, which solves the discrete Laplace equation with the unmasked
		/// pixels as boundary. Only masked pixels are written back to frame. mask is indexed [x, y]
		/// relative to rcArea and must be at least rcArea's size.
		/// </summary>
		unsafe private static void ApplyFilter( Rectangle rcArea, Bitmap frame, byte[,] mask ) {
			int width = rcArea.Width;
			int height = rcArea.Height;
			int frame_height = frame.Height;
			double[,] ret_r = new double[width, height];
			double[,] ret_g = new double[width, height];
			double[,] ret_b = new double[width, height];

			int x = rcArea.X;
			int y = rcArea.Y;
			System.Drawing.Imaging.BitmapData data = frame.LockBits( new Rectangle( 0, 0, frame.Width, frame.Height ), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb );
			byte* p = (byte*)data.Scan0;
			int offset = data.Stride;
			for ( int j = 0; j < height; j++ ) {
				// Row y + j is read from memory row frame_height - 1 - (y + j), counting from the
				// bottom of the bitmap; bgWork_DoWork flips the frame vertically before calling.
				// The index starts one pixel left of x because of the += 3 at the top of the loop.
				int index = offset * (frame_height - (j + y) - 1) + 3 * (x - 1);
				for ( int i = 0; i < width; i++ ) {
					index += 3;
					if ( mask[i, j] == 0 ) {
						ret_b[i, j] = p[index + 0];
						ret_g[i, j] = p[index + 1];
						ret_r[i, j] = p[index + 2];
					} else {
						ret_b[i, j] = 0.0;
						ret_g[i, j] = 0.0;
						ret_r[i, j] = 0.0;
					}
				}
			}
			frame.UnlockBits( data );
			double increment;
			// Each sweep updates in place, so later pixels already see new values; sweeps stop
			// once the total absolute change over all three channels is at most 0.001 per area
			// pixel, e.g. 3.0 for a 100x30 area.
			do {
				increment = 0.0;
				for ( int i = 1; i < width - 1; i++ ) {
					for ( int j = 1; j < height - 1; j++ ) {
						if ( mask[i, j] == 1 ) {
							// ポアソン方程式を解く。離散型ラプラシアンにはこの反復法が有効かと
							double incre = (ret_r[i - 1, j] + ret_r[i + 1, j] + ret_r[i, j - 1] + ret_r[i, j + 1] - ret_r[i, j] * 4.0) / 4.0;
							increment += Math.Abs( incre );
							ret_r[i, j] += incre;

							incre = (ret_g[i - 1, j] + ret_g[i + 1, j] + ret_g[i, j - 1] + ret_g[i, j + 1] - ret_g[i, j] * 4.0) / 4.0;
							increment += Math.Abs( incre );
							ret_g[i, j] += incre;

							incre = (ret_b[i - 1, j] + ret_b[i + 1, j] + ret_b[i, j - 1] + ret_b[i, j + 1] - ret_b[i, j] * 4.0) / 4.0;
							increment += Math.Abs( incre );
							ret_b[i, j] += incre;
						}
					}
				}
			} while ( increment > 0.001 * width * height );

			// 最終画像の構成
			data = frame.LockBits( new Rectangle( 0, 0, frame.Width, frame.Height ), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb );
			// The same bitmap is locked again for writing, with the same bottom-up row addressing
			// as the read.
			p = (byte*)data.Scan0;
			offset = data.Stride;
			for ( int j = 0; j < height; j++ ) {
				int index = offset * (frame_height - (j + y) - 1) + 3 * (x - 1);
				for ( int i = 0; i < width; i++ ) {
					index += 3;
					if ( mask[i, j] == 1 ) {
						// Each value is an average of values in 0..255, so it stays in range; the
						// cast drops the fraction.
						p[index + 0] = (byte)ret_b[i, j];
						p[index + 1] = (byte)ret_g[i, j];
						p[index + 2] = (byte)ret_r[i, j];
					}
				}
			}
			frame.UnlockBits( data );
		}

		/// <summary>
		/// Decreasing rational curve in diff: thr / (diff - tf) + ax. With thr 1000, tf is about
		/// -393.3, which gives about 1.0 at diff 0 and exactly 0 at diff 255, since ax cancels the
		/// first term there.
		/// </summary>
		static double weight( double diff ) {
			double thr = 1000.0;

			// thr - y = | x^2 + 255^2 - y^2 |
			// TF = 0がx∈R+で実数解を持つためのy
			double tf = Math.Sqrt( 255.0 ) * Math.Sqrt( 4.0 * thr + 255.0 ) - 255.0;
			tf /= -2.0;

			// 解の１つの逆数をかけて、y=1を通るようにする
			double ax = thr / (tf - 255.0);
			double y = (thr / (diff - tf) + ax);

			return y;
		}

		// f(R,G,B) = ((R+G+B)/765 + V) / 2
		static double evaluation( int r, int g, int b ) {
			// Pure red (255, 0, 0) scores (1/3 + 1) / 2 = 0.667 and white scores 1; h and s are
			// computed but only v is used.
			double dr = r / 255.0;
			double dg = g / 255.0;
			double db = b / 255.0;
			double h;
			double s;
			double v;
			RGB2HSV( dr, dg, db, out h, out s, out v );
			return ((r + g + b) / 765.0 + v) * 0.5;
		}

		/// <summary>
		/// Converts RGB in 0..1 to HSV with h scaled to 0..1 (divided by 360) and v equal to the
		/// largest channel; e.g. (1, 0.5, 0) gives h = 30 / 360 = 0.083 and v = 1.
		/// </summary>
		static void RGB2HSV( double r, double g, double b, out double h, out double s, out double v ) {
			double max_val;
			max_val = Math.Max( r, g );
			max_val = Math.Max( max_val, b );
			double min_val;
			min_val = Math.Min( r, g );
			min_val = Math.Min( min_val, b );
			if ( max_val == min_val ) {
				h = 0.0;
			} else if ( r == max_val ) {
				h = 60.0 * (g - b) / (max_val - min_val);
			} else if ( g == max_val ) {
				h = 60.0 * (b - r) / (max_val - min_val) + 120.0;
			} else {
				h = 60.0 * (r - g) / (max_val - min_val) + 240.0;
			}
			h = (h % 360.0) / 360.0;
			s = (max_val - min_val) / max_val;
			v = max_val;
		}

		/// <summary>
		/// Channel-wise integer mean of four colours, truncated: reds 10, 11, 11, 11 sum to 43 and
		/// give 10.
		/// </summary>
		private Color average_color( Color c1, Color c2, Color c3, Color c4 ) {
			byte r = (byte)((c1.R + c2.R + c3.R + c4.R) / 4);
			byte g = (byte)((c1.G + c2.G + c3.G + c4.G) / 4);
			byte b = (byte)((c1.B + c2.B + c3.B + c4.B) / 4);
			return Color.FromArgb( r, g, b );
		}

		/// <summary>
		/// Folder holding the running assembly; the settings file RMCaption.config lives there.
		/// </summary>
		public static string CurDir() {
			return Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
		}

		/// <summary>
		/// Restores the environment settings saved by Form1_FormClosing, or uses defaults when the
		/// file does not exist.
		/// </summary>
		private void Form1_Load( object sender, EventArgs e ) {
			{
				string env_path = CurDir() + Path.DirectorySeparatorChar + "RMCaption.config";
				if ( File.Exists( env_path ) ) {
					BinaryFormatter serializer = new BinaryFormatter();
					using ( FileStream fs = new FileStream( env_path, FileMode.Open ) ) {
						_env_config = (EnvConfig)serializer.Deserialize( fs );
					}
				} else {
					_env_config = new EnvConfig();
				}
			}
		}

		/// <summary>
		/// Lets the user pick an AVI, closes any previous reader and opens the new one; if opening
		/// throws, _reader becomes null and a message is shown. On success all spans are discarded
		/// and replaced by one span covering the whole video.
		/// </summary>
		private void menuOpenAvi_Click( object sender, EventArgs e ) {
			using ( OpenFileDialog dlg = new OpenFileDialog() ) {
				dlg.Filter = "Avi Files(*.avi)|*.avi|All files(*.*)|*.*";
				if ( _avi_name != "" ) {
					dlg.FileName = _avi_name;
				}
				if ( dlg.ShowDialog() == DialogResult.OK ) {
					_avi_name = dlg.FileName;
				} else {
					return;
				}
				if ( !File.Exists( _avi_name ) ) {
					return;
				}

				if ( _reader != null ) {
					_reader.Close();
				}
				_reader = new AviReader();
				try {
					_reader.Open( _avi_name );
				} catch {
					_reader = null;
					MessageBox.Show( "ファイル \"" + _avi_name + "\" は有効なaviファイルではありません", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
					return;
				}
				_avi_scale = _reader.dwScale;
				_avi_rate = _reader.dwRate;
				_avi_size = _reader.BitmapSize;
				// Trackbar values are zero-based frame indices.
				trackBar1.Maximum = _reader.CountFrames - 1;
				_regions.Clear();
				// E.g. 300 frames at 30000/1001 fps is about 10.01 seconds.
				_length = _reader.CountFrames / Fps;
				_regions.Add( new CRegion( 0f, _length ) );
				this.Invalidate();
			}
		}

		/// <summary>
		/// Repaints everything tied to the current frame; most handlers call this.Invalidate to get
		/// here. The rectangle list is rebuilt only when the span under the current time changes,
		/// then the frame is decoded into _screen and the timeline is redrawn.
		/// </summary>
		private void Form1_Paint( object sender, PaintEventArgs e ) {
			// マルチウィンドウが被って、領域情報がちぐはぐにならないように
			int idx = GetIndex( Now );
			if ( idx >= 0 && idx != this._listing_region ) {
				this.UpdateRegionList();
				this._listing_region = idx;
			}

			// 画面に画像を出力
			if ( _reader != null && !Generating ) {
				// The buffer is reused between frames and rebuilt only when it is missing or the
				// video size changed.
				if ( _screen == null || _screen.Size != _avi_size ) {
					_screen = new Bitmap( _avi_size.Width, _avi_size.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb );
				}
				_reader.ExportEx( _screen, trackBar1.Value );
				pictureBox1.Image = _screen;
				pictureBox1.Invalidate();
			}
			panel1.Invalidate();
		}

		private void menuExit_Click( object sender, EventArgs e ) {
			if ( _reader != null ) {
				_reader.Close();
			}
			Close();
		}

		/// <summary>
		/// Current time in seconds: frame 60 at 30 fps is 2.0; 0 when no AVI is open.
		/// </summary>
		private float Now {
			get {
				if ( _reader != null ) {
					return trackBar1.Value / Fps;
				} else {
					return 0.0f;
				}
			}
		}

		/// <summary>
		/// Outlines every rectangle of each span that contains the current time, in control
		/// coordinates. The selected rectangle of the listed span gets a black hatched frame with a
		/// white inner line, the others a white hatched frame with a black line. At a split point
		/// two spans both contain the time, so both are drawn.
		/// </summary>
		private void pictureBox1_Paint( object sender, PaintEventArgs e ) {
			// 現在時刻で描画されている領域を描く
			float now = this.Now;
			HatchBrush brush1 = new HatchBrush( HatchStyle.Percent50, Color.White, Color.Transparent );
			HatchBrush brush2 = new HatchBrush( HatchStyle.Percent50, Color.Black, Color.Transparent );
			using ( Pen pen1 = new Pen( brush1, HANDLE_WIDTH ) ) {
				using ( Pen pen2 = new Pen( brush2, HANDLE_WIDTH ) ) {
					for ( int i = 0; i < _regions.Count; i++ ) {
						if ( _regions[i].Begin <= now && now <= _regions[i].End ) {
							for ( int j = 0; j < _regions[i].Count; j++ ) {
								Rectangle rect = CRectFromIRect( _regions[i][j].Rectangle );
								// Outer frame centred on the rectangle's edge, widened by half the
								// pen width on each side.
								Rectangle rect2 = new Rectangle( rect.X - HANDLE_WIDTH / 2, rect.Y - HANDLE_WIDTH / 2, rect.Width + HANDLE_WIDTH + 1, rect.Height + HANDLE_WIDTH + 1 );
								if ( i == _listing_region && j == _selected_index ) {
									e.Graphics.DrawRectangle( pen2, rect2 );
									e.Graphics.DrawRectangle( Pens.White, rect );
								} else {
									e.Graphics.DrawRectangle( pen1, rect2 );
									e.Graphics.DrawRectangle( Pens.Black, rect );
								}
							}
						}
					}
				}
			}
			brush1.Dispose();
			brush2.Dispose();
		}

		/// <summary>
		/// Square of side 2 * HANDLE_R centred on p: (50, 40) gives (47, 37, 6, 6).
		/// </summary>
		private static Rectangle GetResizeHandle( Point p ) {
			return new Rectangle( p.X - HANDLE_R, p.Y - HANDLE_R, 2 * HANDLE_R, 2 * HANDLE_R );
		}

		/// <summary>
		/// Maps a rectangle from image pixels to picture box pixels by converting both corners, so
		/// width and height follow the same rounding as the position.
		/// </summary>
		private Rectangle CRectFromIRect( Rectangle iRect ) {
			float scale;
			float origin_x;
			float origin_y;
			GetScaleAndOrigin( out origin_x, out origin_y, out scale );
			int x = (int)((iRect.Left - origin_x) * scale);
			int y = (int)((iRect.Top - origin_y) * scale);
			Point cNP1 = new Point( x, y );
			x = (int)((iRect.Right - origin_x) * scale);
			y = (int)((iRect.Bottom - origin_y) * scale);
			Point cNP2 = new Point( x, y );
			return new Rectangle( cNP1, new Size( cNP2.X - cNP1.X, cNP2.Y - cNP1.Y ) );
		}

		/// <summary>
		/// Control pixels to image pixels, the inverse of CCoordFromI.
		/// </summary>
		private Point ICoordFromC( Point cCoord ) {
			float scale;
			float origin_x;
			float origin_y;
			GetScaleAndOrigin( out origin_x, out origin_y, out scale );
			int x = (int)(cCoord.X / scale + origin_x);
			int y = (int)(cCoord.Y / scale + origin_y);
			return new Point( x, y );
		}

		/// <summary>
		/// Image pixels to control pixels: (image - origin) * scale.
		/// </summary>
		private Point CCoordFromI( Point iCoord ) {
			float scale;
			float origin_x;
			float origin_y;
			GetScaleAndOrigin( out origin_x, out origin_y, out scale );
			int x = (int)((iCoord.X - origin_x) * scale);
			int y = (int)((iCoord.Y - origin_y) * scale);
			return new Point( x, y );
		}

		/// <summary>
		/// Gives the image coordinate shown at the control's top-left corner (origin) and control
		/// pixels per image pixel (scale) for the current SizeMode. In Zoom mode a 320x240 image in
		/// a 400x240 box gets scale 1 and origin_x (320 - 400) / 2 = -40, so image x 0 is drawn at
		/// control x 40. Modes other than CenterImage and Zoom, or no image, map one to one.
		/// </summary>
		private void GetScaleAndOrigin( out float origin_x, out float origin_y, out float scale ) {
			if ( pictureBox1.Image != null ) {
				if ( pictureBox1.SizeMode == PictureBoxSizeMode.CenterImage ) {
					scale = 1.0f;
					origin_x = (pictureBox1.Image.Width - pictureBox1.Width) / 2.0f;
					origin_y = (pictureBox1.Image.Height - pictureBox1.Height) / 2.0f;
				} else if ( pictureBox1.SizeMode == PictureBoxSizeMode.Zoom ) {
					float ratio_image = (float)pictureBox1.Image.Width / pictureBox1.Image.Height;
					float ratio_box = (float)pictureBox1.Width / pictureBox1.Height;
					if ( ratio_box > ratio_image ) {
						scale = (float)pictureBox1.Height / pictureBox1.Image.Height;
						origin_x = ((pictureBox1.Image.Width * scale - pictureBox1.Width) / 2.0f) / scale;
						origin_y = 0.0f;
					} else {
						scale = (float)pictureBox1.Width / pictureBox1.Image.Width;
						origin_x = 0.0f;
						origin_y = ((pictureBox1.Image.Height * scale - pictureBox1.Height) / 2.0f) / scale;
					}
				} else {
					origin_x = 0;
					origin_y = 0;
					scale = 1;
				}
			} else {
				origin_x = 0;
				origin_y = 0;
				scale = 1;
			}
		}

		private void menuAddFilterRegion_Click( object sender, EventArgs e ) {
			AddFilterRegion();
		}

		/// <summary>
		/// Adds a copy of _last_added to the span under the current time, so later edits to the
		/// template do not move it; nothing happens when no span contains the current time.
		/// </summary>
		private void AddFilterRegion() {
			int now_idx = GetIndex( Now );
			if ( now_idx < 0 ) {
				return;
			}
			if ( _last_added != null ) {
				_regions[now_idx].Add( _last_added.Clone() );
			} else {
				_regions[now_idx].Add( new CRectangle( 10, 10, 100, 30 ) );
			}
			UpdateRegionList();
			this.Invalidate();
		}

		/// <summary>
		/// Splits the span containing the current time into Begin..now and now..End; e.g. 0..10 at
		/// 4 s becomes 0..4 and 4..10. The new span is built from times only, so it does not take
		/// the original's rectangles, and the list is re-sorted with CRegion's own ordering.
		/// </summary>
		private void menuSplitHere_Click( object sender, EventArgs e ) {
			float now = this.Now;
			int current_index = -1;
			for ( int i = 0; i < _regions.Count; i++ ) {
				if ( _regions[i].Begin <= now && now <= _regions[i].End ) {
					current_index = i;
					break;
				}
			}
			if ( current_index < 0 ) {
				return;
			}
			float end = _regions[current_index].End;
			_regions[current_index].End = now;
			_regions.Add( new CRegion( now, end ) );
			_regions.Sort();
			this.Invalidate();
		}

		/// <summary>
		/// Seconds to a pixel width at PixelPerSec, with no scroll offset.
		/// </summary>
		private int GetPixelFromTime( float time ) {
			return (int)(time * PixelPerSec);
		}

		/// <summary>
		/// Time at the panel's left edge, chosen so the current time sits in the middle: width 296,
		/// 150 px/s and now 5 give 5 - 148 / 150 = 4.013 s.
		/// </summary>
		private float StartToDrawX {
			get {
				float now = this.Now;
				// screen_half == now * px_per_sec + start_to_draw
				return now - panel1.Width / 2 / (float)PixelPerSec;
			}
		}

		/// <summary>
		/// Draws the timeline: spans alternate between two greys with a blue border, a faint line
		/// and a label mark each whole second, and the black centre line marks the current time.
		/// </summary>
		private void panel1_Paint( object sender, PaintEventArgs e ) {
			float start_to_draw_x = StartToDrawX;
			int left, right;
			Brush brush;
			for ( int i = 0; i < _regions.Count; i++ ) {
				// Span edges relative to the left edge: Begin 4.5 with start 4.013 gives (0.487 *
				// 150) = 73 px.
				left = (int)((_regions[i].Begin - start_to_draw_x) * PixelPerSec);
				right = (int)((_regions[i].End - start_to_draw_x) * PixelPerSec);
				if ( left < panel1.Width && right > 0 ) {
					if ( i % 2 == 0 ) {
						brush = new SolidBrush( Color.FromArgb( 212, 212, 212 ) );
					} else {
						brush = new SolidBrush( Color.FromArgb( 240, 240, 240 ) );
					}
					e.Graphics.FillRectangle( brush, new Rectangle( left, 21, right - left, 20 ) );
					using ( Pen pen = new Pen( Brushes.DarkBlue, 2 ) ) {
						e.Graphics.DrawRectangle( pen, new Rectangle( left, 20, right - left, 18 ) );
					}
					brush.Dispose();
				}
			}
			// Starts one second before the left edge so the line and label for a partly visible
			// second are still drawn.
			int iSec = (int)start_to_draw_x - 1;
			while ( true ) {
				int this_x = (int)((iSec - start_to_draw_x) * PixelPerSec);
				if ( this_x >= panel1.Width ) {
					break;
				}
				using ( Pen pen = new Pen( Color.FromArgb( 128, Color.Black ) ) ) {
					e.Graphics.DrawLine( pen, new Point( this_x, 0 ), new Point( this_x, panel1.Height ) );
				}
				iSec++;
			}

			iSec = (int)start_to_draw_x - 1;
			while ( true ) {
				int this_x = (int)((iSec - start_to_draw_x) * PixelPerSec);
				if ( this_x >= panel1.Width ) {
					break;
				}
				using ( Font font = new Font( "MS UI Gothic", 10 ) ) {
					e.Graphics.DrawString( iSec + "s", font, Brushes.Black, new Point( this_x, 0 ) );
				}
				iSec++;
			}
			e.Graphics.DrawLine( Pens.Black, new Point( panel1.Width / 2, 0 ), new Point( panel1.Width / 2, panel1.Height ) );
			e.Graphics.DrawRectangle( Pens.Gray, new Rectangle( 0, 0, panel1.Width - 1, panel1.Height - 1 ) );
		}

		private int PixelPerSec {
			get {
				return _pixel_per_sec;
			}
			set {
				_pixel_per_sec = value;
			}
		}

		/// <summary>
		/// Dragging the trackbar changes the frame; repainting the form decodes and shows it.
		/// </summary>
		private void trackBar1_Scroll( object sender, EventArgs e ) {
			this.Invalidate();
		}

		/// <summary>
		/// Inverse of the panel mapping: x 148 with now 5, 150 px/s gives 148 / 150 + 4.013 = 5.0
		/// s.
		/// </summary>
		private float GetTimeFromPixel( int x ) {
			// px == now * px_per_sec + start_to_draw
			return x / (float)PixelPerSec + StartToDrawX;
		}

		/// <summary>
		/// Steps one frame and starts timed playback while the button is held; btnForward_MouseUp
		/// stops it. _started is backdated by the current time so the timer continues from this
		/// position.
		/// </summary>
		private void btnForward_MouseDown( object sender, MouseEventArgs e ) {
			_started = DateTime.Now.AddSeconds( -this.Now );
			int new_value = trackBar1.Value + 1;
			if ( trackBar1.Minimum <= new_value && new_value <= trackBar1.Maximum ) {
				trackBar1.Value = new_value;
				this.Invalidate();
				this.timer1.Enabled = true;
			}
		}

		/// <summary>
		/// Keyboard/menu frame step; ignored during playback because the timer sets the frame from
		/// the clock.
		/// </summary>
		private void MoveForward() {
			if ( !timer1.Enabled ) {
				int new_value = trackBar1.Value + 1;
				if ( trackBar1.Minimum <= new_value && new_value <= trackBar1.Maximum ) {
					trackBar1.Value = new_value;
					this.Invalidate();
				}
			}
		}

		private void MoveBackward() {
			if ( !timer1.Enabled ) {
				int new_value = trackBar1.Value - 1;
				if ( trackBar1.Minimum <= new_value && new_value <= trackBar1.Maximum ) {
					trackBar1.Value = new_value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Steps back one frame unless already at the first.
		/// </summary>
		private void btnBack_MouseDown( object sender, MouseEventArgs e ) {
			int new_value = trackBar1.Value - 1;
			if ( trackBar1.Minimum <= new_value && new_value <= trackBar1.Maximum ) {
				trackBar1.Value = new_value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Computes the frame from wall-clock time rather than counting ticks, so playback keeps
		/// real speed even when ticks arrive late: 2.5 s at 29.97 fps gives frame 74. Playback
		/// stops once the computed frame leaves the trackbar range.
		/// </summary>
		private void timer1_Tick( object sender, EventArgs e ) {
			DateTime now = DateTime.Now;
			TimeSpan subspan = now.Subtract( _started );
			float elapsed = (float)subspan.TotalSeconds;
			int new_value = (int)(elapsed * this.Fps);
			if ( trackBar1.Minimum <= new_value && new_value <= trackBar1.Maximum ) {
				trackBar1.Value = new_value;
				this.Invalidate();
			} else {
				timer1.Enabled = false;
			}
		}

		private void btnForward_MouseUp( object sender, MouseEventArgs e ) {
			this.timer1.Enabled = false;
		}

		/// <summary>
		/// Resuming backdates _started by the current time: at frame 60 and 30 fps, _started is set
		/// 2 s in the past so the next tick lands near frame 60.
		/// </summary>
		private void btnPlayPause_Click( object sender, EventArgs e ) {
			if ( !timer1.Enabled ) {
				_started = DateTime.Now.AddSeconds( -this.Now );
				timer1.Enabled = true;
			} else {
				timer1.Enabled = false;
			}
		}

		/// <summary>
		/// Stops playback and rewinds to the first frame.
		/// </summary>
		private void btnStop_Click( object sender, EventArgs e ) {
			timer1.Enabled = false;
			this.trackBar1.Value = this.trackBar1.Minimum;
		}

		/// <summary>
		/// Frames per second from the AVI header: rate 30000 and scale 1001 give about 29.97.
		/// </summary>
		private float Fps {
			get {
				return _avi_rate / (float)_avi_scale;
			}
		}

		/// <summary>
		/// Rebuilds listView1 with the rectangles of the span under the current time, in the same
		/// order as the span, so list index equals rectangle index. A span with exactly one
		/// rectangle selects it; otherwise _selected_index is left as it was.
		/// </summary>
		private void UpdateRegionList() {
			this._listing_region = GetIndex( this.Now );
			this.listView1.Items.Clear();
			if ( _listing_region >= 0 ) {
				int count = 0;
				for ( int i = 0; i < _regions[_listing_region].Count; i++ ) {
					listView1.Items.Add( _regions[_listing_region][i].ToString() );
					count++;
				}
				if ( count == 1 ) {
					_selected_index = 0;
				}
			}
		}

		/// <summary>
		/// Linear search with both ends inclusive, so at a split point the span that comes first in
		/// the list wins; -1 when no span contains the time.
		/// </summary>
		private int GetIndex( float time ) {
			for ( int i = 0; i < _regions.Count; i++ ) {
				if ( _regions[i].Begin <= time && time <= _regions[i].End ) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Remembers where the right-click landed on the timeline.
		/// </summary>
		private void panel1_MouseDown( object sender, MouseEventArgs e ) {
			if ( e.Button == MouseButtons.Right ) {
				_panel_mouse = e.Location;
			}
		}

		/// <summary>
		/// Hit-tests the rectangles of the current span in control pixels: a click grabs a
		/// rectangle only inside the HANDLE_WIDTH band just outside one of its edges, not in its
		/// interior. For a rectangle spanning x 50..150, y 20..50, a click at (100, 18) hits the
		/// top band 16..20. The first rectangle in list order that matches wins; nothing is grabbed
		/// during playback.
		/// </summary>
		private void pictureBox1_MouseDown( object sender, MouseEventArgs e ) {
			if ( timer1.Enabled ) {
				return;
			}

			_editing_index = GetIndex( this.Now );
			_editing_index_item = -1;
			if ( _editing_index < 0 ) {
				return;
			}

			// どこにマウスが降りたか検知
			for ( int i = 0; i < _regions[_editing_index].Count; i++ ) {
				Rectangle rect = CRectFromIRect( _regions[_editing_index][i].Rectangle );
				if ( rect.X - HANDLE_WIDTH <= e.X && e.X <= rect.X + rect.Width + HANDLE_WIDTH ) {
					if ( rect.Y - HANDLE_WIDTH <= e.Y && e.Y <= rect.Y ) {
						_editing_index_item = i;
						break;
					}
					if ( rect.Y + rect.Height <= e.Y && e.Y <= rect.Y + rect.Height + HANDLE_WIDTH ) {
						_editing_index_item = i;
						break;
					}
				}
				if ( rect.X - HANDLE_WIDTH <= e.X && e.X <= rect.X && rect.Y <= e.Y && e.Y <= rect.Y + rect.Height ) {
					_editing_index_item = i;
					break;
				}
				if ( rect.X + rect.Width <= e.X && e.X <= rect.X + rect.Width + HANDLE_WIDTH && rect.Y <= e.Y && e.Y <= rect.Y + rect.Height ) {
					_editing_index_item = i;
					break;
				}
			}

			if ( _editing_index_item >= 0 ) {
				_initial_location = e.Location;
				_initial_origin = _regions[_editing_index][_editing_index_item].Location;
				// Relies on listView1 listing the same span, so the list index matches the
				// rectangle index.
				listView1.Items[_editing_index_item].Selected = true;
			}
		}

		/// <summary>
		/// While a rectangle is grabbed, moves it by the drag distance: the original origin is
		/// taken to control pixels, shifted by the mouse delta and taken back to image pixels.
		/// </summary>
		private void pictureBox1_MouseMove( object sender, MouseEventArgs e ) {
			if ( timer1.Enabled ) {
				return;
			}

			if ( _editing_index_item >= 0 ) {
				// 移動
				int dx = e.X - _initial_location.X;
				int dy = e.Y - _initial_location.Y;
				Point orgCOrg = CCoordFromI( _initial_origin );
				Point newCOrg = new Point( orgCOrg.X + dx, orgCOrg.Y + dy );
				Point newIOrg = ICoordFromC( newCOrg );
				_regions[_editing_index][_editing_index_item].Location = newIOrg;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Ends a drag: refreshes the list, opens the rectangle context menu on a right-click,
		/// shows the grabbed rectangle (or nothing) in the property grid and clears the drag state.
		/// </summary>
		private void pictureBox1_MouseUp( object sender, MouseEventArgs e ) {
			this.UpdateRegionList();
			if ( e.Button == MouseButtons.Right ) {
				_config_index = _editing_index;
				_config_index_item = _editing_index_item;
				cmenuEditCRegion.Show( this.pictureBox1, e.Location );
			}
			if ( _editing_index >= 0 && _editing_index_item >= 0 ) {
				propertyGrid1.SelectedObject = _regions[_editing_index][_editing_index_item];
			} else {
				propertyGrid1.SelectedObject = null;
			}
			_editing_index = -1;
			_editing_index_item = -1;
		}

		/// <summary>
		/// Makes the clicked list entry the selected rectangle of the listed span and shows it in
		/// the property grid.
		/// </summary>
		private void listView1_SelectedIndexChanged( object sender, EventArgs e ) {
			if ( listView1.SelectedItems.Count <= 0 ) {
				return;
			}

			ListViewItem selected_item = listView1.SelectedItems[0];
			if ( selected_item == null ) {
				return;
			}
			ListView.SelectedIndexCollection sel = listView1.SelectedIndices;
			if ( sel.Count <= 0 ) {
				return;
			}
			this._selected_index = sel[0];
			propertyGrid1.SelectedObject = _regions[this._listing_region][this._selected_index];
		}

		/// <summary>
		/// After an edit in the grid, copies the edited rectangle's geometry into _last_added so
		/// the next added mask gets the same size and place; the grid is only given CRectangle
		/// objects by this form.
		/// </summary>
		private void propertyGrid1_PropertyValueChanged( object s, PropertyValueChangedEventArgs e ) {
			this.UpdateRegionList();
			CRectangle o = (CRectangle)propertyGrid1.SelectedObject;
			_last_added = new CRectangle( o.Rectangle );
			pictureBox1.Invalidate();
		}

		/// <summary>
		/// Generating is set before starting the worker so the UI is locked before any frame is
		/// read.
		/// </summary>
		private void menuGenerate_Click( object sender, EventArgs e ) {
			using ( SaveFileDialog dlg = new SaveFileDialog() ) {
				dlg.Filter = "Avi Files(*.avi)|*.avi|All files(*.*)|*.*";
				if ( dlg.ShowDialog() == DialogResult.OK ) {
					_avi_file = dlg.FileName;
					Generating = true;
					this._current_progress = 0;
					bgWork.RunWorkerAsync();
				}
			}
		}

		/// <summary>
		/// Runs on the worker thread and reads trackBar1's range and _regions directly, which is
		/// why Generating locks the UI first. Each frame is read, flipped, filled where masked and
		/// written; the combined mask is rebuilt only when the active span changes. When the writer
		/// cannot be opened the method returns without output and RunWorkerCompleted still restores
		/// the UI.
		/// </summary>
		private void bgWork_DoWork( object sender, DoWorkEventArgs e ) {
			_cancel_cue = false;
			AviWriter writer = new AviWriter();
			if ( !writer.Open( _avi_file, _avi_scale, _avi_rate, _avi_size.Width, _avi_size.Height, Process.GetCurrentProcess().MainWindowHandle ) ) {
				return;
			}

			Bitmap frame = new Bitmap( _avi_size.Width, _avi_size.Height );
			int working_index = -1;
			int working_index_before = -1;
			// ここで, x, y, widthを_regionを元に作り直し。
			byte[,] mask_sum = new byte[1, 1];
			Rectangle filter_area = new Rectangle();
			for ( int i = trackBar1.Minimum; i <= trackBar1.Maximum; i++ ) {
				if ( _cancel_cue ) {
					break;
				}
				float time = i / Fps;
				// If no span contains this time, working_index keeps its value from the previous
				// frame.
				for ( int j = 0; j < _regions.Count; j++ ) {
					if ( _regions[j].Begin <= time && time <= _regions[j].End ) {
						working_index = j;
						break;
					}
				}
				// regionが終わるたびにマスク作り直し
				if ( working_index != working_index_before ) {
					// The new mask covers the bounding box of all rectangles in the span.
					working_index_before = working_index;
					int x_min = Int32.MaxValue;
					int y_min = Int32.MaxValue;
					int x_max = Int32.MinValue;
					int y_max = Int32.MinValue;
					for ( int j = 0; j < _regions[working_index].Count; j++ ) {
						x_min = Math.Min( x_min, _regions[working_index][j].Left );
						x_max = Math.Max( x_max, _regions[working_index][j].Left + _regions[working_index][j].Width );
						y_min = Math.Min( y_min, _regions[working_index][j].Top );
						y_max = Math.Max( y_max, _regions[working_index][j].Top + _regions[working_index][j].Height );
					}
					// 周りの画素から埋められるよう 1 画素広げ、画面の内側に収めます
					filter_area = Rectangle.Intersect( Rectangle.Inflate( new Rectangle( x_min, y_min, x_max - x_min, y_max - y_min ), 1, 1 ), new Rectangle( new Point( 0, 0 ), _avi_size ) );
					// E.g. rectangles (10, 10, 100, 30) and (50, 60, 40, 20) bound x 10..110, y
					// 10..80; inflated by one pixel this is (9, 9, 102, 72), clipped to the frame.
					mask_sum = new byte[filter_area.Width, filter_area.Height];
					for ( int j = 0; j < _regions[working_index].Count; j++ ) {
						Rectangle rect = _regions[working_index][j].Rectangle;
						byte[,] this_mask = new byte[rect.Width, rect.Height];
						// Without a hand-edited Mask, edges are detected in the frames at one
						// third and two thirds of the span and OR'ed: span 3..9 s at 30 fps
						// samples 4.9998 s (frame 149) and 7.0002 s (frame 210). Otherwise the
						// stored Mask is copied.
						if ( _regions[working_index][j].Mask == null ) {
							byte[,] mask_begin = new byte[rect.Width, rect.Height];
							float time2 = _regions[working_index].Begin + (_regions[working_index].End - _regions[working_index].Begin) * 0.3333f;
							Bitmap img = _reader.Export( (int)(time2 * Fps) );
							CreateFilter( rect, img, ref mask_begin, _regions[working_index][j].Threshold );
							img.Dispose();
							byte[,] mask_end = new byte[rect.Width, rect.Height];
							time2 = _regions[working_index].Begin + (_regions[working_index].End - _regions[working_index].Begin) * 0.6667f;
							img = _reader.Export( (int)(time2 * Fps) );
							CreateFilter( rect, img, ref mask_end, _regions[working_index][j].Threshold );
							img.Dispose();
							for ( int k = 0; k < rect.Width; k++ ) {
								for ( int l = 0; l < rect.Height; l++ ) {
									if ( mask_begin[k, l] == 1 || mask_end[k, l] == 1 ) {
										this_mask[k, l] = 1;
									} else {
										this_mask[k, l] = 0;
									}
								}
							}
						} else {
							for ( int k = 0; k < rect.Width; k++ ) {
								for ( int l = 0; l < rect.Height; l++ ) {
									this_mask[k, l] = _regions[working_index][j].Mask[k, l];
								}
							}
						}
						// Offset from rectangle-local to filter_area-local indices: filter_area.X
						// 9 and rect.X 10 give dx -1, so k 0 lands at column 1.
						int dx = filter_area.X - rect.X;
						int dy = filter_area.Y - rect.Y;
						for ( int k = 0; k < rect.Width; k++ ) {
							for ( int l = 0; l < rect.Height; l++ ) {
								// Only pixels strictly inside filter_area are marked, so a
								// one-pixel unmasked ring always remains for ApplyFilter to
								// average from, and indices stay within mask_sum.
								if ( this_mask[k, l] == 1 && Rectangle.Inflate( filter_area, -1, -1 ).Contains( rect.X + k, rect.Y + l ) ) {
									mask_sum[k - dx, l - dy] = 1;
								}
							}
						}
					}
				}

				Bitmap tmp = _reader.Export( i );
				// Rotate180FlipX is a vertical flip; ApplyFilter's bottom-up row addressing counts
				// on it.
				tmp.RotateFlip( RotateFlipType.Rotate180FlipX );

				// A span without rectangles passes frames through unchanged.
				if ( _regions[working_index].Count > 0 ) {
					ApplyFilter( filter_area, tmp, mask_sum );
				}
				// Every output frame goes through the same frame bitmap at the AVI's size before
				// AddFrame.
				using ( Graphics g = Graphics.FromImage( frame ) ) {
					g.DrawImage( tmp, 0, 0, _avi_size.Width, _avi_size.Height );
				}
				writer.AddFrame( frame );
				tmp.Dispose();

				// Progress is the frame index over the range: frame 150 of 0..299 gives (int)(150
				// / 299 * 100) = 50.
				_current_progress = (int)((double)i / (trackBar1.Maximum - trackBar1.Minimum) * 100.0);
				bgWork.ReportProgress( _current_progress );
			}
			if ( _cancel_cue ) {
				_cancel_cue = false;
			}
			frame.Dispose();
			writer.Close();
		}

		/// <summary>
		/// Runs on the UI thread after the worker finishes, cancelled or not: unlocks the UI,
		/// replaces the progress title with the normal one and reports any exception thrown by the
		/// worker.
		/// </summary>
		private void bgWork_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e ) {
			Generating = false;
			UpdateWindowTitle();
			if ( e.Error != null ) {
				MessageBox.Show( "ファイル \"" + _avi_file + "\" の出力に失敗しました" + Environment.NewLine + e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
			}
		}

		/// <summary>
		/// Loads a project through SaveContaintsBinder, replaces the spans with copies of the
		/// stored ones and reopens the AVI it names. If that AVI cannot be opened, the spans stay
		/// loaded, _reader is null and the title is not updated; if no AVI is named, the current
		/// reader is kept.
		/// </summary>
		private void menuOpen_Click( object sender, EventArgs e ) {
			using ( OpenFileDialog dlg = new OpenFileDialog() ) {
				dlg.Filter = this.RMC_FILTER;
				if ( dlg.ShowDialog() == DialogResult.OK ) {
					_file_path = dlg.FileName;
					SaveContaints tmp;
					BinaryFormatter serializer = new BinaryFormatter();
					serializer.Binder = new SaveContaintsBinder();
					using ( FileStream fs = new FileStream( _file_path, FileMode.Open ) ) {
						tmp = (SaveContaints)serializer.Deserialize( fs );
					}
					if ( this._regions != null ) {
						_regions.Clear();
					}
					for ( int i = 0; i < tmp._regions.Count; i++ ) {
						_regions.Add( tmp._regions[i].Clone() );
					}
					_avi_name = tmp._avi_name;
					if ( !string.IsNullOrEmpty( _avi_name ) ) {
						if ( _reader != null ) {
							_reader.Close();
						}
						_reader = new AviReader();
						try {
							_reader.Open( _avi_name );
						} catch {
							_reader = null;
							MessageBox.Show( "ファイル \"" + _avi_name + "\" は有効なaviファイルではありません", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
							return;
						}
						_avi_rate = _reader.dwRate;
						_avi_scale = _reader.dwScale;
						_avi_size = _reader.BitmapSize;
						trackBar1.Maximum = _reader.CountFrames - 1;
						this._length = _reader.CountFrames / Fps;
						this.Invalidate();
					}
					UpdateWindowTitle();
				}
			}
		}

		/// <summary>
		/// Asks for a path only when the project has none yet; afterwards Ctrl+S overwrites the
		/// same file.
		/// </summary>
		private void menuSave_Click( object sender, EventArgs e ) {
			if ( _file_path == "" ) {
				using ( SaveFileDialog dlg = new SaveFileDialog() ) {
					dlg.Filter = this.RMC_FILTER;
					if ( dlg.ShowDialog() == DialogResult.OK ) {
						_file_path = dlg.FileName;
					} else {
						return;
					}
				}
			}
			SaveToFile( _file_path );
		}

		/// <summary>
		/// Always asks, starting from the current path, and makes the chosen file the project's
		/// path.
		/// </summary>
		private void menuSaveWithName_Click( object sender, EventArgs e ) {
			using ( SaveFileDialog dlg = new SaveFileDialog() ) {
				if ( _file_path != "" ) {
					dlg.FileName = _file_path;
				}
				dlg.Filter = this.RMC_FILTER;
				if ( dlg.ShowDialog() == DialogResult.OK ) {
					_file_path = dlg.FileName;
					this.SaveToFile( _file_path );
				}
			}
		}

		/// <summary>
		/// Saves copies of the spans and the AVI path; FileMode.Create overwrites an existing file.
		/// </summary>
		private void SaveToFile( string file ) {
			SaveContaints tmp = new SaveContaints();
			tmp._regions = new List<CRegion>();
			for ( int i = 0; i < _regions.Count; i++ ) {
				tmp._regions.Add( _regions[i].Clone() );
			}
			tmp._avi_name = _avi_name;
			BinaryFormatter serializer = new BinaryFormatter();
			using ( FileStream fs = new FileStream( file, FileMode.Create ) ) {
				serializer.Serialize( fs, tmp );
			}
			UpdateWindowTitle();
		}

		/// <summary>
		/// Asks any running export to stop and keeps the UI thread pumping messages until it ends,
		/// so the worker's progress and completion callbacks, which run on this thread, can still
		/// be delivered. Then all project and video state is dropped.
		/// </summary>
		private void menuClose_Click( object sender, EventArgs e ) {
			_avi_name = "";
			_cancel_cue = true;
			while ( bgWork.IsBusy ) {
				Application.DoEvents();
			}
			_cancel_cue = false;
			this._regions.Clear();
			if ( _reader != null ) {
				_reader.Close();
			}
			_reader = null;
			if ( _screen != null ) {
				_screen.Dispose();
			}
			_screen = null;
			if ( pictureBox1.Image != null ) {
				pictureBox1.Image.Dispose();
				pictureBox1.Image = null;
			}
			// No video: the trackbar range is reduced to the single value 0.
			trackBar1.Maximum = 0;
			this.UpdateRegionList();
			_file_path = "";
			this.UpdateWindowTitle();
		}

		/// <summary>
		/// Steps one frame forward unless already at the last.
		/// </summary>
		private void btnNext_MouseDown( object sender, MouseEventArgs e ) {
			int new_value = trackBar1.Value + 1;
			if ( trackBar1.Minimum <= new_value && new_value <= trackBar1.Maximum ) {
				trackBar1.Value = new_value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Waits for any export the same way as Close, releases the reader and writes the
		/// environment settings next to the executable.
		/// </summary>
		private void Form1_FormClosing( object sender, FormClosingEventArgs e ) {
			_cancel_cue = true;
			while ( bgWork.IsBusy ) {
				Application.DoEvents();
			}
			_cancel_cue = false;
			if ( _reader != null ) {
				_reader.Close();
				_reader = null;
			}
			BinaryFormatter serializer = new BinaryFormatter();
			using ( FileStream fs = new FileStream( Form1.CurDir() + "\\RMCaption.config", FileMode.Create ) ) {
				serializer.Serialize( fs, _env_config );
			}
		}

		/// <summary>
		/// Shows the version dialog with VERSION.
		/// </summary>
		private void menuVersionInfo_Click( object sender, EventArgs e ) {
			using ( VersionInfo info = new VersionInfo( VERSION ) ) {
				info.ShowDialog();
			}
		}

		private void menuDebugExport_Click( object sender, EventArgs e ) {
		}

		/// <summary>
		/// Changing SizeMode changes the mapping used by GetScaleAndOrigin for drawing and
		/// hit-testing.
		/// </summary>
		private void menuZoom_Click( object sender, EventArgs e ) {
			pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
		}

		private void menuCenter_Click( object sender, EventArgs e ) {
			pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
		}

		/// <summary>
		/// Shows progress in the title bar; UpdateWindowTitle puts the normal title back on
		/// completion.
		/// </summary>
		private void bgWork_ProgressChanged( object sender, ProgressChangedEventArgs e ) {
			this.Text = "[進捗: " + e.ProgressPercentage + "% ] " + AP_NAME;
		}

		/// <summary>
		/// Title is the app name, plus " - " and the project file name once a path exists; it is
		/// assigned only when it differs.
		/// </summary>
		private void UpdateWindowTitle() {
			string title;
			if ( _file_path != "" ) {
				title = AP_NAME + " - " + Path.GetFileName( _file_path );
			} else {
				title = AP_NAME;
			}
			if ( this.Text != title ) {
				this.Text = title;
			}
		}

		/// <summary>
		/// Menu frame steps do nothing during playback (see MoveForward).
		/// </summary>
		private void menuNextFrame_Click( object sender, EventArgs e ) {
			this.MoveForward();
		}

		private void menuBackFrame_Click( object sender, EventArgs e ) {
			this.MoveBackward();
		}

		private void menuAddMask_Click( object sender, EventArgs e ) {
			this.AddFilterRegion();
		}

		/// <summary>
		/// Moves the selected rectangle one image pixel and copies the new coordinate into
		/// _last_added so the next added mask appears at the same place; the other three move
		/// commands work the same way.
		/// </summary>
		private void menuMoveMaskUp_Click( object sender, EventArgs e ) {
			if ( _listing_region >= 0 && _selected_index >= 0 ) {
				_regions[_listing_region][_selected_index].Top -= 1;
				_last_added.Top = _regions[_listing_region][_selected_index].Top;
				this.Invalidate();
			}
		}

		private void menuMoveMaskDown_Click( object sender, EventArgs e ) {
			if ( _listing_region >= 0 && _selected_index >= 0 ) {
				_regions[_listing_region][_selected_index].Top += 1;
				_last_added.Top = _regions[_listing_region][_selected_index].Top;
				this.Invalidate();
			}
		}

		private void menuMoveMaskRight_Click( object sender, EventArgs e ) {
			if ( _listing_region >= 0 && _selected_index >= 0 ) {
				_regions[_listing_region][_selected_index].Left += 1;
				_last_added.Left = _regions[_listing_region][_selected_index].Left;
				this.Invalidate();
			}
		}

		private void menuMoveMaskLeft_Click( object sender, EventArgs e ) {
			if ( _listing_region >= 0 && _selected_index >= 0 ) {
				_regions[_listing_region][_selected_index].Left -= 1;
				_last_added.Left = _regions[_listing_region][_selected_index].Left;
				this.Invalidate();
			}
		}

		/// <summary>
		/// "Up" shrinks the selected rectangle by one pixel in height and "Down" grows it; the
		/// width commands below do the same, and each updates _last_added.
		/// </summary>
		private void menuChangeSizeUp_Click( object sender, EventArgs e ) {
			if ( _listing_region >= 0 && _selected_index >= 0 ) {
				_regions[_listing_region][_selected_index].Height -= 1;
				_last_added.Height = _regions[_listing_region][_selected_index].Height;
				this.Invalidate();
			}
		}

		private void menuChangeSizeDown_Click( object sender, EventArgs e ) {
			if ( _listing_region >= 0 && _selected_index >= 0 ) {
				_regions[_listing_region][_selected_index].Height += 1;
				_last_added.Height = _regions[_listing_region][_selected_index].Height;
				this.Invalidate();
			}
		}

		private void menuChangeSizeRight_Click( object sender, EventArgs e ) {
			if ( _listing_region >= 0 && _selected_index >= 0 ) {
				_regions[_listing_region][_selected_index].Width += 1;
				_last_added.Width = _regions[_listing_region][_selected_index].Width;
				this.Invalidate();
			}
		}

		private void menuChangeSizeLeft_Click( object sender, EventArgs e ) {
			if ( _listing_region >= 0 && _selected_index >= 0 ) {
				_regions[_listing_region][_selected_index].Width -= 1;
				_last_added.Width = _regions[_listing_region][_selected_index].Width;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Removes the selected rectangle and keeps the selection valid: with three rectangles and
		/// index 2 removed, the count becomes 2, so the selection moves to 1; an empty span clears
		/// it.
		/// </summary>
		private void menuDeleteMask_Click( object sender, EventArgs e ) {
			if ( _listing_region >= 0 && _selected_index >= 0 ) {
				_regions[_listing_region].RemoveAt( _selected_index );
				if ( _regions[_listing_region].Count == 0 ) {
					_selected_index = -1;
				} else if ( _regions[_listing_region].Count == _selected_index ) {
					_selected_index--;
				}
				UpdateRegionList();
				this.Invalidate();
			}
		}

		/// <summary>
		/// Mask commands are enabled only when a rectangle of the listed span is selected.
		/// </summary>
		private void menuEdit_DropDownOpening( object sender, EventArgs e ) {
			if ( _listing_region >= 0 && _selected_index >= 0 ) {
				this.MenuEnabled = true;
			} else {
				MenuEnabled = false;
			}
		}

		/// <summary>
		/// Enables or disables the mask-specific Edit items together.
		/// </summary>
		private bool MenuEnabled {
			get {
				return _menu_enabled;
			}
			set {
				_menu_enabled = value;
				menuMoveMask.Enabled = value;
				menuChangeSize.Enabled = value;
				menuDeleteMask.Enabled = value;
				menuEditMask.Enabled = value;
				menuMaskReset.Enabled = value;
			}
		}

		/// <summary>
		/// Only raises the flag; the worker stops before its next frame and closes the file,
		/// keeping the frames already written.
		/// </summary>
		private void menuStop_Click( object sender, EventArgs e ) {
			this._cancel_cue = true;
		}

		/// <summary>
		/// Opens the mask editor for the selected rectangle, after an optional confirmation the
		/// user can turn off. The image under the rectangle is cut from the frame shown in the
		/// picture box, and the editor starts from the stored Mask or from fresh edge detection. On
		/// OK the mask array is stored on the rectangle; the editor's scale and colour choices are
		/// saved in either case.
		/// </summary>
		private void menuEditMask_Click( object sender, EventArgs e ) {
			if ( _listing_region >= 0 && _selected_index >= 0 ) {
				bool proceed = true;
				if ( _env_config.ShowMaskEditDialog ) {
					using ( MsgBoxWithCheck dlg = new MsgBoxWithCheck( "マスク形状を編集すると、マスクの位置・サイズ変更ができなくなります。続けますか？", "確認" ) ) {
						if ( dlg.ShowDialog() != DialogResult.OK ) {
							proceed = false;
						}
						if ( dlg.Remember ) {
							_env_config.ShowMaskEditDialog = false;
						}
					}
				}
				if ( proceed ) {
					Rectangle rect = _regions[_listing_region][_selected_index].Rectangle;
					using ( Bitmap original = new Bitmap( rect.Width, rect.Height ) ) {
						using ( Graphics g = Graphics.FromImage( original ) ) {
							g.DrawImage( pictureBox1.Image, new Rectangle( 0, 0, original.Width, original.Height ), rect, GraphicsUnit.Pixel );
						}
						byte[,] mask;
						if ( _regions[_listing_region][_selected_index].Mask == null ) {
							CreateFilterCore( original, out mask, _regions[_listing_region][_selected_index].Threshold );
						} else {
							mask = (byte[,])_regions[_listing_region][_selected_index].Mask.Clone();
						}
						using ( MaskEditor editor = new MaskEditor( original, mask, rect.Width, rect.Height ) ) {
							editor.DefaultScale = _env_config.DefaultScale;
							editor.MaskAreaColor = _env_config.MaskAreaColor;
							if ( editor.ShowDialog() == DialogResult.OK ) {
								_regions[_listing_region][_selected_index].Mask = (byte[,])mask.Clone();
							}
							_env_config.DefaultScale = editor.DefaultScale;
							_env_config.MaskAreaColor = editor.MaskAreaColor;
						}
					}
				}
			}
		}

		/// <summary>
		/// Clearing Mask makes export detect edges again for this rectangle.
		/// </summary>
		private void menuMaskReset_Click( object sender, EventArgs e ) {
			if ( _listing_region >= 0 && _selected_index >= 0 ) {
				_regions[_listing_region][_selected_index].Mask = null;
			}
		}

		// 雑多な情報の表示
		private void menuAviInfo_Click( object sender, EventArgs e ) {
			// Shows the AVI path and the frame rate with its raw rate and scale.
			MessageBox.Show(
				"File Name: " + _avi_name + System.Environment.NewLine +
				"Frame Rate: " + Fps + " (dwRate/dwScale=" + _avi_rate + "/" + _avi_scale + ")" );
		}

		/// <summary>
		/// AVI information is offered only while a video is open.
		/// </summary>
		private void menuHelp_DropDownOpening( object sender, EventArgs e ) {
			menuAviInfo.Enabled = (_reader != null);
		}

		private void menuChangeExportMethod_Click( object sender, EventArgs e ) {
		}
	}
}
