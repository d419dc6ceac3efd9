// Stand-in for the Mirebex.Lib.Avi library (Windows' Video for Windows), which can't be had here:
// it writes an uncompressed 24-bit AVI (BI_RGB, no codec dialog) with an idx1 index.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Mirebex.Lib.Avi {
	public class AviWriter {
		private BinaryWriter _writer;
		private uint _scale;
		private uint _rate;
		private int _width;
		private int _height;
		private int _frame_size;
		private int _count;

		public bool Open( string path, uint scale, uint rate, int width, int height, IntPtr hwnd ) {
			try {
				_writer = new BinaryWriter( new FileStream( path, FileMode.Create ) );
			} catch {
				return false;
			}
			_scale = scale;
			_rate = rate;
			_width = width;
			_height = height;
			_frame_size = ((width * 24 + 31) / 32) * 4 * height;
			_count = 0;
			WriteHeader();
			return true;
		}

		private void FourCC( string id ) {
			_writer.Write( Encoding.ASCII.GetBytes( id ) );
		}

		// ヘッダは 224 バイト。Close で枚数と大きさを書き直します
		private void WriteHeader() {
			_writer.BaseStream.Position = 0;
			FourCC( "RIFF" );
			_writer.Write( (uint)Math.Max( _writer.BaseStream.Length, 224 ) - 8 );
			FourCC( "AVI " );
			FourCC( "LIST" );
			_writer.Write( 192 );
			FourCC( "hdrl" );
			FourCC( "avih" );
			_writer.Write( 56 );
			_writer.Write( (uint)(1000000.0 * _scale / _rate) );
			_writer.Write( (uint)((double)_frame_size * _rate / _scale) );
			_writer.Write( 0 );
			_writer.Write( 0x10 ); // AVIF_HASINDEX
			_writer.Write( _count );
			_writer.Write( 0 );
			_writer.Write( 1 );
			_writer.Write( _frame_size );
			_writer.Write( _width );
			_writer.Write( _height );
			_writer.Write( new byte[16] );
			FourCC( "LIST" );
			_writer.Write( 116 );
			FourCC( "strl" );
			FourCC( "strh" );
			_writer.Write( 56 );
			FourCC( "vids" );
			_writer.Write( new byte[16] );
			_writer.Write( _scale );
			_writer.Write( _rate );
			_writer.Write( 0 );
			_writer.Write( _count );
			_writer.Write( _frame_size );
			_writer.Write( -1 );
			_writer.Write( 0 );
			_writer.Write( 0 );
			_writer.Write( (ushort)_width );
			_writer.Write( (ushort)_height );
			FourCC( "strf" );
			_writer.Write( 40 );
			_writer.Write( 40 );
			_writer.Write( _width );
			_writer.Write( _height );
			_writer.Write( (ushort)1 );
			_writer.Write( (ushort)24 );
			_writer.Write( 0 ); // BI_RGB
			_writer.Write( _frame_size );
			_writer.Write( new byte[16] );
			FourCC( "LIST" );
			_writer.Write( 4 + _count * (8 + _frame_size) );
			FourCC( "movi" );
		}

		/// <summary>
		/// bmp の行を、並んでいる順 (最初の行から) に 1 フレームとして書きます
		/// </summary>
		public void AddFrame( Bitmap bmp ) {
			int stride = _frame_size / _height;
			byte[] buff = new byte[_frame_size];
			BitmapData data = bmp.LockBits( new Rectangle( 0, 0, _width, _height ), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb );
			for ( int y = 0; y < _height; y++ ) {
				Marshal.Copy( data.Scan0 + y * data.Stride, buff, y * stride, _width * 3 );
			}
			bmp.UnlockBits( data );
			FourCC( "00db" );
			_writer.Write( _frame_size );
			_writer.Write( buff );
			_count++;
		}

		public void Close() {
			FourCC( "idx1" );
			_writer.Write( 16 * _count );
			for ( int i = 0; i < _count; i++ ) {
				FourCC( "00db" );
				_writer.Write( 0x10 ); // AVIIF_KEYFRAME
				_writer.Write( 4 + i * (8 + _frame_size) );
				_writer.Write( _frame_size );
			}
			WriteHeader();
			_writer.Close();
		}
	}
}
