/*
 * End-to-end tests that drive the caption-masking window through its menus, buttons, dialogs and
 * mouse events, then check its private state and drawn pixels. Helpers inherited from Driver open
 * the test AVI (Open), queue answers for modal dialogs in the order they appear (Answer), click
 * menu items by name (Click) and read private fields or call private methods by name (Get, Call).
 * The test AVI's frames have red at (5,7) and a blue channel at (70,5) equal to ten times the
 * frame index, so a pixel read shows which frame is displayed or written. Saved settings and
 * projects go through BinaryFormatter, and the tests check that they load again in a later run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Mirebex.Lib.Avi;
using Mirebex.RMCaption;
using RMCaption;
using Xunit;

public class JobTests : Driver {
	[Fact]
	public void MainOpensTheWindowAndReadsTheSettings() {
		// The settings file is written before Main runs, so the window has to pick up DefaultScale
		// 7 from disk rather than use its own default.
		using ( FileStream fs = File.Create( CONFIG ) ) {
			new BinaryFormatter().Serialize( fs, new EnvConfig { DefaultScale = 7 } );
		}
		int scale = 0;
		// Main blocks inside its message loop, so a timer on that loop polls for the visible
		// window, reads the loaded setting, stops itself and closes the window to let Main return.
		Timer t = new Timer { Interval = 50 };
		t.Tick += ( s, e ) => {
			_form = Application.OpenForms.OfType<Form1>().FirstOrDefault( f => f.Visible );
			if ( _form != null ) {
				t.Stop();
				scale = Get<EnvConfig>( "_env_config" ).DefaultScale;
				_form.Close();
			}
		};
		t.Start();
		// Main is not public, so it is found on the program type by reflection with the ANY
		// binding flags.
		typeof( Form1 ).Assembly.GetType( "Mirebex.RMCaption.Program" ).GetMethod( "Main", ANY ).Invoke( null, null );
		Assert.Equal( 7, scale );
	}

	[Fact]
	public void OpenAviShowsTheFirstFrameOverTheWholeLength() {
		Open();
		Assert.Equal( 19, Get<TrackBar>( "trackBar1" ).Maximum );
		// The frame rate is dwRate/dwScale, so 20 frames at 10 per second give a trackbar maximum
		// of 19 and one region running from 0 to 2 seconds.
		Assert.Equal( 10u, Get<uint>( "_avi_rate" ) / Get<uint>( "_avi_scale" ) );
		Assert.Equal( new Size( 78, 60 ), Get<Size>( "_avi_size" ) );
		Assert.Equal( new[] { 0f, 2f }, new[] { Regions.Single().Begin, Regions.Single().End } );
		Assert.Equal( Color.Red.ToArgb(), Pixel( 5, 7 ).ToArgb() );

		// another AVI of another size
		string small = Path.Combine( DIR, "small.avi" );
		WriteAvi( small, 41, 30, 3 );
		Answer( FileName( small ) );
		Click( "menuOpenAvi" );
		Assert.Equal( Color.Red.ToArgb(), Pixel( 5, 7 ).ToArgb() );
		Assert.Equal( new Size( 41, 30 ), Get<PictureBox>( "pictureBox1" ).Image.Size );

		// cancelling the dialog keeps the open AVI and its masks
		Click( "menuAddMask" );
		// Closing the file dialog instead of confirming it counts as cancel, so the open AVI and
		// the mask added just before must both remain.
		Answer( f => f.Close() );
		Click( "menuOpenAvi" );
		Assert.Equal( 1, Regions.Single().Count );
	}

	[Fact]
	public void FileThatIsNoAviGivesTheMessage() {
		Start();
		string text = Path.Combine( DIR, "text.avi" );
		File.WriteAllText( text, "RIFF, but no video" );
		string shown = null;
		// The file dialog is answered with the text file, then the message box that follows is
		// read and dismissed with OK.
		Answer( FileName( text ), f => { shown = Shown( f ); Ok( f ); } );
		Click( "menuOpenAvi" );
		Assert.Contains( "有効なaviファイルではありません", shown );
		Assert.Null( Get<AviReader>( "_reader" ) );
	}

	[Fact]
	public void ButtonsMenusAndPlaybackMoveThroughTheVideo() {
		Open();
		TrackBar bar = Get<TrackBar>( "trackBar1" );
		// A mouse-down on the Next button and the menu item each advance one frame, so the
		// trackbar reaches 2 and pixel (70,5) has blue 20.
		Raise( Get<Button>( "btnNext" ), "MouseDown", Mouse( MouseButtons.Left, 1, 1 ) );
		Click( "menuNextFrame" );
		Assert.Equal( 2, bar.Value );
		Assert.Equal( 20, Pixel( 70, 5 ).B );
		Click( "menuBackFrame" );
		Raise( Get<Button>( "btnBack" ), "MouseDown", Mouse( MouseButtons.Left, 1, 1 ) );
		Assert.Equal( 0, Pixel( 70, 5 ).B );

		Get<Button>( "btnPlayPause" ).PerformClick();
		Pump( () => bar.Value >= 3 );
		Get<Button>( "btnPlayPause" ).PerformClick();
		Assert.False( Get<Timer>( "timer1" ).Enabled );
		// Playback stops at whatever frame the timer reached, so the check is blue = 10 × trackbar
		// value, not a fixed frame.
		Assert.Equal( bar.Value * 10, Pixel( 70, 5 ).B );
		Get<Button>( "btnStop" ).PerformClick();
		Assert.Equal( 0, bar.Value );

		// Fast-forward runs only while the button is held: mouse-down starts the timer and
		// mouse-up must stop it.
		Raise( Get<Button>( "btnForward" ), "MouseDown", Mouse( MouseButtons.Left, 1, 1 ) );
		Pump( () => bar.Value >= 3 );
		Raise( Get<Button>( "btnForward" ), "MouseUp", Mouse( MouseButtons.Left, 1, 1 ) );
		Assert.False( Get<Timer>( "timer1" ).Enabled );
	}

	[Fact]
	public void AddedMaskIsListedAndDrawnAtTheLastPlace() {
		Open();
		Click( "menuAddMask" );
		Assert.Equal( new Rectangle( 0, 0, 100, 30 ), Regions[0][0].Rectangle );
		Assert.Equal( Regions[0][0].ToString(), Get<ListView>( "listView1" ).Items[0].Text );
		PictureBox picture = Get<PictureBox>( "pictureBox1" );
		// CRectFromIRect maps image coordinates to control coordinates, so the white outline is
		// looked for at the middle of the mask's drawn left edge.
		Rectangle drawn = (Rectangle)Call( "CRectFromIRect", Regions[0][0].Rectangle );
		using ( Bitmap bmp = new Bitmap( picture.Width, picture.Height ) ) {
			picture.DrawToBitmap( bmp, new Rectangle( Point.Empty, bmp.Size ) );
			Assert.Equal( Color.White.ToArgb(), bmp.GetPixel( drawn.X, drawn.Y + drawn.Height / 2 ).ToArgb() );
		}

		Click( "menuMoveMaskRight" );
		Click( "menuAddFilterRegion" );
		// The new mask takes the place of the last added one after it moved right by one pixel,
		// giving (1,0) instead of the default (0,0).
		Assert.Equal( new Rectangle( 1, 0, 100, 30 ), Regions[0][1].Rectangle );
		Assert.Equal( 2, Get<ListView>( "listView1" ).Items.Count );
	}

	[Fact]
	public void MaskSelectedInTheListOrDraggedInThePictureIsEditedInTheGrid() {
		Open();
		Click( "menuAddMask" );
		Click( "menuAddMask" );
		ListView list = Get<ListView>( "listView1" );
		PropertyGrid grid = Get<PropertyGrid>( "propertyGrid1" );
		list.Items[1].Selected = true;
		Assert.Same( Regions[0][1], grid.SelectedObject );
		foreach ( string name in new[] { "Left", "Top", "Width", "Height" } ) {
			System.ComponentModel.TypeDescriptor.GetProperties( grid.SelectedObject )[name].SetValue( grid.SelectedObject, 10 );
			// The grid is bypassed by setting the property through TypeDescriptor, so the change
			// event is raised by hand after each property to let the form refresh the list and its
			// last-added rectangle.
			Raise( grid, "PropertyValueChanged", new PropertyValueChangedEventArgs( null, 0 ) );
		}
		Assert.Equal( "(10, 10) 10x10", list.Items[1].Text );
		Assert.Equal( Regions[0][1].Rectangle, Get<CRectangle>( "_last_added" ).Rectangle );

		list.Items[0].Selected = true;
		PictureBox picture = Get<PictureBox>( "pictureBox1" );
		Rectangle drawn = (Rectangle)Call( "CRectFromIRect", Regions[0][1].Rectangle );
		// The drag starts just inside the drawn second mask, which lies at (10,10,10,10), and
		// moves by its drawn size, so the mask shifts by about 10 image pixels to near (20,20).
		// The range 19–21 allows for rounding between control and image scale.
		Raise( picture, "MouseDown", Mouse( MouseButtons.Left, drawn.X - 1, drawn.Y + 2 ) );
		Raise( picture, "MouseMove", Mouse( MouseButtons.Left, drawn.X - 1 + drawn.Width, drawn.Y + 2 + drawn.Height ) );
		Raise( picture, "MouseUp", Mouse( MouseButtons.Left, drawn.X - 1 + drawn.Width, drawn.Y + 2 + drawn.Height ) );
		Assert.InRange( Regions[0][1].Left, 19, 21 );
		Assert.InRange( Regions[0][1].Top, 19, 21 );
		Assert.Same( Regions[0][1], grid.SelectedObject );
		Assert.Equal( new Rectangle( 0, 0, 100, 30 ), Regions[0][0].Rectangle );
	}

	[Fact]
	public void SelectedMaskIsMovedResizedAndDeleted() {
		Open();
		Click( "menuAddMask" );
		// Each direction gets two steps one way and one step back, so position and size both end
		// up one pixel larger: (1,1,101,31).
		foreach ( string name in new[] { "MoveMaskRight", "MoveMaskRight", "MoveMaskLeft", "MoveMaskDown", "MoveMaskDown", "MoveMaskUp",
				"ChangeSizeRight", "ChangeSizeRight", "ChangeSizeLeft", "ChangeSizeDown", "ChangeSizeDown", "ChangeSizeUp" } ) {
			Click( "menu" + name );
		}
		Assert.Equal( new Rectangle( 1, 1, 101, 31 ), Regions[0][0].Rectangle );
		Click( "menuDeleteMask" );
		Assert.Equal( 0, Regions[0].Count );
		Assert.Empty( Get<ListView>( "listView1" ).Items );
		// Opening and closing the Edit drop-down makes the form recompute its items' Enabled
		// state, and with no mask left Delete must be off.
		Get<ToolStripMenuItem>( "menuEdit" ).ShowDropDown();
		Get<ToolStripMenuItem>( "menuEdit" ).HideDropDown();
		Assert.False( Get<ToolStripMenuItem>( "menuDeleteMask" ).Enabled );
	}

	[Fact]
	public void SplitRegionsAreSortedAndKeepTheirOwnMasks() {
		Open();
		TrackBar bar = Get<TrackBar>( "trackBar1" );
		// At 10 frames per second frame 12 is 1.2 s and frame 6 is 0.6 s. Splitting at the later
		// point first checks that regions are kept sorted by start time.
		bar.Value = 12;
		Click( "menuSplitHere" );
		bar.Value = 6;
		Click( "menuSplitHere" );
		Assert.Equal( new[] { 0f, 0.6f, 1.2f }, Regions.Select( r => r.Begin ) );
		Assert.Equal( new[] { 0.6f, 1.2f, 2f }, Regions.Select( r => r.End ) );

		bar.Value = 8;
		Click( "menuAddMask" );
		// Frame 8 is 0.8 s, which falls in the middle region [0.6, 1.2), so only that region
		// receives the mask.
		Assert.Equal( new[] { 0, 1, 0 }, Regions.Select( r => r.Count ) );
		// Frame 15 (1.5 s) lies in the last region, which has no masks, so the list must come up
		// empty once that frame is shown.
		bar.Value = 15;
		Pixel( 0, 0 );
		Assert.Empty( Get<ListView>( "listView1" ).Items );
	}

	[Fact]
	public void EditedMaskShapeIsKeptAfterOkAndUsedForTheOutput() {
		Open();
		CRectangle mask = AddMaskOverBlock();
		// A left click on cell (0,0) followed by OK sets that cell, and the right click on the
		// same cell is then cancelled, so the cell must still be 1 after the second edit.
		Answer( Ok, f => Paint( f, MouseButtons.Left, 0, 0, true ) );
		Click( "menuEditMask" );
		Assert.Equal( 1, mask.Mask[0, 0] );
		Answer( Ok, f => Paint( f, MouseButtons.Right, 0, 0, false ) );
		Click( "menuEditMask" );
		Assert.Equal( 1, mask.Mask[0, 0] );

		// place and size are held while the shape is set
		Click( "menuMoveMaskRight" );
		Click( "menuChangeSizeDown" );
		// Moving and resizing one step each keeps the edited shape and gives (24,34,16,16) from
		// the mask that AddMaskOverBlock placed.
		Assert.Equal( new Rectangle( 24, 34, 16, 16 ), mask.Rectangle );

		// a shape with a pixel on the right edge of all masks, over the dark frame number
		Click( "menuAddMask" );
		Regions[0][1].Location = new Point( 66, 3 );
		Regions[0][1].Width = 5;
		Regions[0][1].Height = 5;
		// Mask is indexed [x, y] across the mask's width and height, so cell [4,2] of the mask at
		// (66,3) covers image pixel (70,5), the frame-number pixel.
		Regions[0][1].Mask = new byte[5, 5];
		Regions[0][1].Mask[4, 2] = 1;

		// the edited shape marks the block's edges only: its middle stays
		AviReader reader = Generate();
		using ( Bitmap frame = reader.Export( 0 ) ) {
			Assert.Equal( 230, frame.GetPixel( 31, 41 ).R );
			// Pixel (70,5) is filled to near the background colour because it was marked in the
			// shape. The 8-step tolerance allows for fill and compression.
			Assert.InRange( frame.GetPixel( 70, 5 ).B, BACK.B - 8, BACK.B + 8 );
		}
		reader.Close();

		// Resetting clears the shape but keeps the position, so one more move right takes Left
		// from 24 to 25.
		Click( "menuMaskReset" );
		Assert.Null( mask.Mask );
		Click( "menuMoveMaskRight" );
		Assert.Equal( 25, mask.Left );
	}

	static void Paint( Form editor, MouseButtons button, int x, int y, bool ok ) {
		// Mask cells are drawn DefaultScale pixels wide, so cell (x,y) is clicked at (x·scale+1,
		// y·scale+1). With scale 7, cell (0,0) is clicked at (1,1), inside the cell.
		int scale = ((MaskEditor)editor).DefaultScale;
		Control picture = editor.Controls.Find( "pictureBox1", true )[0];
		Raise( picture, "MouseDown", Mouse( button, x * scale + 1, y * scale + 1 ) );
		if ( ok ) {
			Ok( editor );
		} else {
			editor.CancelButton.PerformClick();
		}
	}

	[Fact]
	public void OutputAviHasEveryFrameWithTheMaskedBlockFilled() {
		Open();
		AddMaskOverBlock();
		// a mask that reaches past the picture's corner
		Click( "menuAddMask" );
		// With the default 100x30 size, a mask at (60,50) runs past the 78x60 frame, and the
		// corner pixel (77,59) must still be written as background.
		Regions[0][1].Location = new Point( 60, 50 );
		string title = null;
		bool open_enabled = true;
		// Progress reports happen while the work is running, so the handler records the first
		// window title and whether Open is enabled at that moment.
		Get<System.ComponentModel.BackgroundWorker>( "bgWork" ).ProgressChanged += ( s, e ) => {
			title = title ?? _form.Text;
			open_enabled = Get<ToolStripMenuItem>( "menuOpen" ).Enabled;
		};
		AviReader reader = Generate();
		Assert.Contains( "進捗", title );
		Assert.False( open_enabled );
		Assert.Equal( "RMCaption", _form.Text );
		Assert.Equal( 20, reader.CountFrames );
		for ( int i = 0; i < reader.CountFrames; i++ ) {
			using ( Bitmap frame = reader.Export( i ) ) {
				Assert.Equal( Color.Red.ToArgb(), frame.GetPixel( 5, 7 ).ToArgb() );
				// Each output frame keeps its own blue value 10·i, so frames are neither dropped,
				// repeated nor reordered.
				Assert.Equal( 10 * i, frame.GetPixel( 70, 5 ).B );
				for ( int x = 30; x < 33; x++ ) {
					for ( int y = 40; y < 43; y++ ) {
						Assert.InRange( frame.GetPixel( x, y ).G, BACK.G - 8, BACK.G + 8 );
					}
				}
				Assert.Equal( BACK.ToArgb(), frame.GetPixel( 77, 59 ).ToArgb() );
			}
		}
		reader.Close();

		// the found edges grow by one pixel, not on to the corner
		using ( Bitmap dot = new Bitmap( 9, 9 ) ) {
			dot.SetPixel( 4, 4, Color.White );
			// The argument array holds the area, the source bitmap, a slot for the produced mask
			// and the threshold 0.2. The third element is read back afterwards as the mask.
			object[] args = { new Rectangle( 0, 0, 9, 9 ), dot, null, 0.2 };
			Call( "CreateFilter", args );
			byte[,] mask = (byte[,])args[2];
			// One lit pixel at (4,4) yields a mask that reaches (5,5), one step out, but not
			// (7,7).
			Assert.Equal( 1, mask[5, 5] );
			Assert.Equal( 0, mask[7, 7] );
		}
	}

	[Fact]
	public void OutputThatFailsSaysSo() {
		Start();
		string shown = null;
		Answer( FileName( Path.Combine( DIR, "out.avi" ) ), f => { shown = Shown( f ); Ok( f ); } );
		Click( "menuGenerate" );
		Pump( () => shown != null );
		Assert.Contains( "出力に失敗しました", shown );
	}

	[Fact]
	public void OutputStoppedMidwayIsAShorterAvi() {
		WriteAvi( _avi, 78, 60, 200 );
		Open();
		// Stop is clicked on the first progress report, so out of 200 source frames at least one
		// but not all reach the output.
		Get<System.ComponentModel.BackgroundWorker>( "bgWork" ).ProgressChanged += ( s, e ) => Click( "menuStop" );
		AviReader reader = Generate();
		Assert.InRange( reader.CountFrames, 1, 199 );
		reader.Close();
	}

	[Fact]
	public void SavedProjectComesBackWithRegionsMasksAndAvi() {
		Open();
		Click( "menuAddMask" );
		Regions[0][0].Mask = new byte[100, 30];
		Regions[0][0].Mask[3, 4] = 1;
		Get<TrackBar>( "trackBar1" ).Value = 10;
		Click( "menuSplitHere" );
		string project = Path.Combine( DIR, "p.rmc" );
		Answer( FileName( project ) );
		Click( "menuSaveWithName" );
		Assert.Equal( "RMCaption - p.rmc", _form.Text );

		Get<TrackBar>( "trackBar1" ).Value = 15;
		Click( "menuAddMask" );
		// Save writes to the name chosen by Save As without asking again, and Close clears the
		// regions, the reader and the title.
		Click( "menuSave" );
		Click( "menuClose" );
		Assert.Empty( Regions );
		Assert.Null( Get<AviReader>( "_reader" ) );
		Assert.Equal( "RMCaption", _form.Text );

		Answer( FileName( project ) );
		Click( "menuOpen" );
		Assert.Equal( new[] { 0f, 1f }, Regions.Select( r => r.Begin ) );
		Assert.Equal( new[] { 1, 1 }, Regions.Select( r => r.Count ) );
		Assert.Equal( new Rectangle( 0, 0, 100, 30 ), Regions[0][0].Rectangle );
		Assert.Equal( 1, Regions[0][0].Mask[3, 4] );
		Assert.Equal( _avi, Get<string>( "_avi_name" ) );
		Assert.Equal( 19, Get<TrackBar>( "trackBar1" ).Maximum );
		Assert.Equal( Color.Red.ToArgb(), Pixel( 5, 7 ).ToArgb() );

		// With the AVI moved, the project still loads its two regions but reports the AVI as
		// invalid and leaves no reader.
		File.Move( _avi, _avi + ".moved" );
		string shown = null;
		Answer( FileName( project ), f => { shown = Shown( f ); Ok( f ); } );
		Click( "menuOpen" );
		Assert.Contains( "有効なaviファイルではありません", shown );
		Assert.Null( Get<AviReader>( "_reader" ) );
		Assert.Equal( 2, Regions.Count );

		string other = Path.Combine( DIR, "other.rmc" );
		using ( FileStream fs = File.Create( other ) ) {
			new BinaryFormatter().Serialize( fs, new NoProject() );
		}
		Answer( FileName( other ) );
		// A file holding another serialized type makes Open throw. NoProject's deserializing
		// callback must not run, and the loaded regions stay as they were.
		Assert.NotNull( Record.Exception( () => Click( "menuOpen" ) ) );
		Assert.False( NoProject.Made );
		Assert.Equal( 2, Regions.Count );
	}

	[Serializable]
	class NoProject {
		public static bool Made = false;

		/// <summary>
		/// The callback is called only if the formatter starts building a NoProject, so Made shows
		/// whether the stream's type got that far.
		/// </summary>
		[System.Runtime.Serialization.OnDeserializing]
		void Making( System.Runtime.Serialization.StreamingContext context ) {
			Made = true;
		}
	}

	[Fact]
	public void PictureIsFittedToTheWindowOrAtItsOwnSize() {
		Open();
		PictureBox picture = Get<PictureBox>( "pictureBox1" );
		Rectangle whole = new Rectangle( 0, 0, 78, 60 );
		Click( "menuCenter" );
		Assert.Equal( whole.Size, ((Rectangle)Call( "CRectFromIRect", whole )).Size );
		Click( "menuZoom" );
		Size fitted = ((Rectangle)Call( "CRectFromIRect", whole )).Size;
		// Zoom scales by one factor, so only one side is sure to match the picture box, within a
		// pixel of rounding.
		Assert.True( Math.Abs( fitted.Width - picture.Width ) <= 1 || Math.Abs( fitted.Height - picture.Height ) <= 1 );
	}

	[Fact]
	public void VersionAndAviInformationBoxes() {
		Start();
		string shown = null;
		Answer( f => { shown = Shown( f ); Ok( f ); } );
		Click( "menuVersionInfo" );
		Assert.Contains( "0.0a3", shown );

		Click( "menuAviInfo" );
		// With no AVI open the info item is disabled, so this click shows no box and the first
		// queued answer is left for the next dialog.
		Assert.False( Get<ToolStripMenuItem>( "menuAviInfo" ).Enabled );
		Answer( FileName( _avi ), f => { shown = Shown( f ); Ok( f ); } );
		Click( "menuOpenAvi" );
		Click( "menuAviInfo" );
		Assert.Contains( "Frame Rate: 10 (dwRate/dwScale=10/1)", shown );
	}

	[Fact]
	public void ConfirmBoxScaleAndColourAreKeptForTheNextRun() {
		Open();
		Click( "menuAddMask" );
		// Answers are used in order: the confirmation box's checkbox is ticked first, then the
		// editor's scale and mask colour are changed. Exiting afterwards has to save them for the
		// second run.
		Answer( f => { f.Controls.OfType<CheckBox>().Single().Checked = true; Ok( f ); }, f => {
			((NumericUpDown)f.Controls.Find( "numScale", true )[0]).Value = 6;
			((MaskEditor)f).MaskAreaColor = Color.Blue;
			Ok( f );
		} );
		Click( "menuEditMask" );
		Click( "menuExit" );

		Open();
		Click( "menuAddMask" );
		MaskEditor editor = null;
		Answer( f => { editor = (MaskEditor)f; Ok( f ); } );
		Click( "menuEditMask" );
		Assert.Equal( 6, editor.DefaultScale );
		Assert.Equal( Color.Blue.ToArgb(), editor.MaskAreaColor.ToArgb() );
	}

	[Fact]
	public void ExitClosesTheWindowAndTheAvi() {
		Open();
		Click( "menuExit" );
		Assert.True( _form.IsDisposed );
		// Opening with FileShare.None succeeds only if no other handle to the AVI is still open.
		File.Open( _avi, FileMode.Open, FileAccess.ReadWrite, FileShare.None ).Close();
		Assert.True( File.Exists( CONFIG ) );
	}

	[Fact]
	public void RegionCloneIsDeep() {
		CRegion region = new CRegion( 0f, 1f );
		region.Add( new CRectangle( 1, 2, 3, 4 ) );
		region[0].Mask = new byte[3, 4];
		// Clone must copy the masks, the mask arrays and the list, so every change to the copy
		// (array cell, Mask reference, Left, Add) leaves the source unchanged.
		CRegion copy = region.Clone();
		copy[0].Mask[0, 0] = 1;
		copy[0].Mask = null;
		copy[0].Left = 9;
		copy.Add( new CRectangle( 0, 0, 1, 1 ) );
		Assert.Equal( 1, region.Count );
		Assert.Equal( 1, region[0].Left );
		Assert.Equal( 0, region[0].Mask[0, 0] );
	}
}
