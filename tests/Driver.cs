using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Mirebex.RMCaption;
using RMCaption;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Drives Form1 as a user would: menus, buttons and mouse through the controls' own events,
/// modal dialogs answered in turn from a timer on the test's thread.
/// </summary>
public abstract class Driver : IDisposable {
	protected const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
	protected static readonly Color BACK = Color.FromArgb( 40, 40, 40 );
	protected static readonly string DIR = Path.Combine( Path.GetTempPath(), "rmcaption-tests" );
	protected static readonly string CONFIG = Path.Combine( Form1.CurDir(), "RMCaption.config" );
	protected readonly string _avi = Path.Combine( DIR, "in.avi" );
	protected Form1 _form;
	readonly Queue<Action<Form>> _answers = new Queue<Action<Form>>();
	readonly Timer _timer = new Timer();
	Form _answered;
	string _unexpected;

	protected Driver() {
		Directory.CreateDirectory( DIR );
		foreach ( string f in Directory.GetFiles( DIR ) ) {
			File.Delete( f );
		}
		File.Delete( CONFIG );
		WriteAvi( _avi, 78, 60, 20 );
		_timer.Interval = 50;
		_timer.Tick += ( s, e ) => {
			Form f = Application.OpenForms.Cast<Form>().FirstOrDefault( x => x.Modal && x != _answered );
			if ( f == null ) {
				return;
			}
			_answered = f;
			if ( _answers.Count > 0 ) {
				_answers.Dequeue()( f );
			} else {
				_unexpected = f.GetType().Name;
				f.Close();
			}
		};
		_timer.Start();
	}

	public void Dispose() {
		_timer.Dispose();
		if ( _form != null && !_form.IsDisposed ) {
			_form.Close();
		}
		Assert.Null( _unexpected );
	}

	/// <summary>
	/// Frames of a dark picture: a red marker at (5, 7), a light 3x3 block at (30, 40), the frame's number in the blue of (70, 5).
	/// Written as ffmpeg writes raw RGB: top row first, an audio stream before the video, frames inside LIST rec.
	/// </summary>
	protected static void WriteAvi( string path, int width, int height, int frames ) {
		int stride = (width * 3 + 3) & ~3;
		int rec = 4 + 8 + stride * height;
		int movi = 4 + 12 + frames * (8 + rec);
		using ( BinaryWriter w = new BinaryWriter( File.Create( path ) ) ) {
			Action<string> id = s => w.Write( Encoding.ASCII.GetBytes( s ) );
			id( "RIFF" ); w.Write( 4 + 8 + 4 + 2 * (12 + 64) + 8 + 48 + 8 + movi ); id( "AVI " );
			id( "LIST" ); w.Write( 4 + 2 * (12 + 64) + 8 + 48 ); id( "hdrl" );
			id( "LIST" ); w.Write( 4 + 64 ); id( "strl" );
			id( "strh" ); w.Write( 56 ); id( "auds" ); w.Write( new byte[16] ); w.Write( 1 ); w.Write( 8000 ); w.Write( new byte[28] );
			id( "JUNK" ); w.Write( 0 );
			id( "LIST" ); w.Write( 4 + 64 + 48 ); id( "strl" );
			id( "strh" ); w.Write( 56 ); id( "vids" ); w.Write( new byte[16] ); w.Write( 1 ); w.Write( 10 ); w.Write( new byte[28] );
			id( "strf" ); w.Write( 40 ); w.Write( 40 ); w.Write( width ); w.Write( -height ); w.Write( (short)1 ); w.Write( (short)24 ); w.Write( new byte[24] );
			id( "LIST" ); w.Write( movi ); id( "movi" );
			id( "00wb" ); w.Write( 4 ); w.Write( 0 );
			for ( int i = 0; i < frames; i++ ) {
				id( "LIST" ); w.Write( rec ); id( "rec " );
				id( "01dc" ); w.Write( stride * height );
				for ( int y = 0; y < height; y++ ) {
					for ( int x = 0; x < width; x++ ) {
						Color c = x == 5 && y == 7 ? Color.Red : x == 70 && y == 5 ? Color.FromArgb( 0, 0, i % 25 * 10 ) : 30 <= x && x < 33 && 40 <= y && y < 43 ? Color.FromArgb( 230, 230, 230 ) : BACK;
						w.Write( new byte[] { c.B, c.G, c.R } );
					}
					w.Write( new byte[stride - width * 3] );
				}
			}
		}
	}

	protected void Start() {
		_form = new Form1();
		_form.Show();
		Pump( () => Get<ToolStripMenuItem>( "menuFile" ).GetCurrentParent() != null );
	}

	/// <summary>
	/// Starts the program and opens the test's AVI with ファイル > AVI を開く
	/// </summary>
	protected void Open() {
		Start();
		Answer( FileName( _avi ) );
		Click( "menuOpenAvi" );
		_form.Refresh();
	}

	/// <summary>
	/// Adds a mask and lays it over the light block
	/// </summary>
	protected CRectangle AddMaskOverBlock() {
		Click( "menuAddMask" );
		CRectangle mask = Regions[0][0];
		mask.Location = new Point( 24, 34 );
		mask.Width = 16;
		mask.Height = 16;
		return mask;
	}

	/// <summary>
	/// Writes the output AVI with ファイル > AVI 出力, waits for it and opens it
	/// </summary>
	protected Mirebex.Lib.Avi.AviReader Generate() {
		string output = Path.Combine( DIR, "out.avi" );
		Answer( FileName( output ) );
		Click( "menuGenerate" );
		Pump( () => !Get<System.ComponentModel.BackgroundWorker>( "bgWork" ).IsBusy );
		Mirebex.Lib.Avi.AviReader reader = new Mirebex.Lib.Avi.AviReader();
		reader.Open( output );
		return reader;
	}

	protected void Answer( params Action<Form>[] answers ) {
		foreach ( Action<Form> a in answers ) {
			_answers.Enqueue( a );
		}
	}

	protected static Action<Form> FileName( string path ) {
		return f => {
			f.Controls.OfType<ComboBox>().First( c => c.DropDownStyle == ComboBoxStyle.DropDown ).Text = path;
			f.AcceptButton.PerformClick();
		};
	}

	protected static void Ok( Form f ) {
		f.AcceptButton.PerformClick();
	}

	/// <summary>
	/// What a dialog shows: its controls' texts and, for a message box, its message
	/// </summary>
	protected static string Shown( Form f ) {
		return string.Join( "\n", f.GetType().GetFields( ANY ).Where( x => x.FieldType == typeof( string ) ).Select( x => x.GetValue( f ) )
			.Concat( f.Controls.Cast<Control>().Select( c => c.Text ) ) );
	}

	protected T Get<T>( string name ) {
		return (T)typeof( Form1 ).GetField( name, ANY ).GetValue( _form );
	}

	protected object Call( string name, params object[] args ) {
		return typeof( Form1 ).GetMethod( name, ANY ).Invoke( _form, args );
	}

	protected List<CRegion> Regions {
		get {
			return Get<List<CRegion>>( "_regions" );
		}
	}

	/// <summary>
	/// Raises a control's or menu item's event through its protected On... method
	/// </summary>
	protected static void Raise( object target, string name, EventArgs e ) {
		target.GetType().GetMethod( "On" + name, ANY, null, new[] { e.GetType() }, null ).Invoke( target, new object[] { e } );
	}

	protected static MouseEventArgs Mouse( MouseButtons button, int x, int y ) {
		return new MouseEventArgs( button, 1, x, y, 0 );
	}

	/// <summary>
	/// Opens the menus above the item, then clicks it
	/// </summary>
	protected void Click( string item ) {
		ToolStripMenuItem m = Get<ToolStripMenuItem>( item );
		for ( ToolStripItem p = m.OwnerItem; p != null; p = p.OwnerItem ) {
			((ToolStripMenuItem)p).ShowDropDown();
		}
		m.PerformClick();
		for ( ToolStripItem p = m.OwnerItem; p != null; p = p.OwnerItem ) {
			((ToolStripMenuItem)p).HideDropDown();
		}
	}

	protected Color Pixel( int x, int y ) {
		_form.Refresh();
		return ((Bitmap)Get<PictureBox>( "pictureBox1" ).Image).GetPixel( x, y );
	}

	protected void Pump( Func<bool> done ) {
		DateTime limit = DateTime.Now.AddSeconds( 60 );
		while ( !done() && DateTime.Now < limit ) {
			Application.DoEvents();
			System.Threading.Thread.Sleep( 5 );
		}
		Assert.True( done() );
	}
}
