// Stand-in for the Mirebex.Lib.Avi library (Windows' Video for Windows), which can't be had here:
// it reads the video stream of an uncompressed 24-bit AVI (BI_RGB), stored bottom row first or top row first.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Mirebex.Lib.Avi {
	public class AviReader {
		public uint dwScale;
		public uint dwRate;
		public Size BitmapSize;
		private BinaryReader _reader;
		private List<long> _frames = new List<long>();
		private int _streams = 0;
		private int _video = -1;
		private int _bits = 0;
		private uint _compression = 0;
		private bool _top_down = false;

		public int CountFrames {
			get {
				return _frames.Count;
			}
		}

		public void Open( string path ) {
			_reader = new BinaryReader( new FileStream( path, FileMode.Open, FileAccess.Read, FileShare.Read ) );
			try {
				Stream s = _reader.BaseStream;
				if ( FourCC() != "RIFF" ) {
					throw new FormatException( "RIFF ではありません" );
				}
				s.Position = 0;
				while ( s.Position + 12 <= s.Length && FourCC() == "RIFF" ) {
					long end = s.Position + 4 + _reader.ReadUInt32();
					string type = FourCC();
					if ( type != "AVI " && type != "AVIX" ) {
						throw new FormatException( "AVI ではありません" );
					}
					ReadChunks( Math.Min( end, s.Length ) );
				}
				if ( _video < 0 || _bits != 24 || _compression != 0 ) {
					throw new FormatException( "非圧縮 24 bit の映像がありません" );
				}
			} catch {
				Close();
				throw;
			}
		}

		private string FourCC() {
			return Encoding.ASCII.GetString( _reader.ReadBytes( 4 ) );
		}

		private void ReadChunks( long end ) {
			Stream s = _reader.BaseStream;
			while ( s.Position + 8 <= end ) {
				string id = FourCC();
				uint size = _reader.ReadUInt32();
				long next = s.Position + size + (size & 1);
				if ( id == "LIST" ) {
					FourCC();
					ReadChunks( Math.Min( next, end ) );
				} else if ( id == "strh" ) {
					if ( FourCC() == "vids" && _video < 0 ) {
						_video = _streams;
						_reader.ReadBytes( 16 );
						dwScale = _reader.ReadUInt32();
						dwRate = _reader.ReadUInt32();
					}
					_streams++;
				} else if ( id == "strf" && _video == _streams - 1 ) {
					_reader.ReadUInt32();
					int width = _reader.ReadInt32();
					int height = _reader.ReadInt32();
					_reader.ReadUInt16();
					_bits = _reader.ReadUInt16();
					_compression = _reader.ReadUInt32();
					_top_down = height < 0;
					BitmapSize = new Size( width, Math.Abs( height ) );
				} else if ( _video >= 0 && (id == _video.ToString( "00" ) + "db" || id == _video.ToString( "00" ) + "dc") ) {
					_frames.Add( s.Position );
				}
				s.Position = next;
			}
		}

		/// <summary>
		/// フレームのデータを、格納されている形 (下の行から) で返します
		/// </summary>
		public void ExportToArray( int frame, out byte[] buff, out int width, out int height, out int bits ) {
			width = BitmapSize.Width;
			height = BitmapSize.Height;
			bits = _bits;
			int stride = ((width * bits + 31) / 32) * 4;
			_reader.BaseStream.Position = _frames[frame];
			byte[] data = _reader.ReadBytes( stride * height );
			if ( !_top_down ) {
				buff = data;
				return;
			}
			buff = new byte[stride * height];
			for ( int y = 0; y < height; y++ ) {
				Buffer.BlockCopy( data, y * stride, buff, (height - 1 - y) * stride, stride );
			}
		}

		public Bitmap Export( int frame ) {
			Bitmap bmp = new Bitmap( BitmapSize.Width, BitmapSize.Height, PixelFormat.Format24bppRgb );
			ExportEx( bmp, frame );
			return bmp;
		}

		/// <summary>
		/// フレームを、上下を正しくして 24 bit の bmp に描きます
		/// </summary>
		public void ExportEx( Bitmap bmp, int frame ) {
			byte[] buff;
			int width, height, bits;
			ExportToArray( frame, out buff, out width, out height, out bits );
			int stride = buff.Length / height;
			BitmapData data = bmp.LockBits( new Rectangle( 0, 0, width, height ), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb );
			for ( int y = 0; y < height; y++ ) {
				Marshal.Copy( buff, (height - 1 - y) * stride, data.Scan0 + y * data.Stride, width * 3 );
			}
			bmp.UnlockBits( data );
		}

		public void Close() {
			if ( _reader != null ) {
				_reader.Close();
				_reader = null;
			}
		}
	}
}
