/*
 * Runs the game in a window. The constructor loads Level.txt, gives the land a Graphics over an
 * off-screen 240x300 bitmap and a tile strip, and starts it. Each 250 ms tick advances one frame,
 * shows the fruit count in the title and repaints by copying the bitmap. Arrow keys pass a
 * direction to the land.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Guss {
	public class GussForm : Form {

		/// <summary>
		/// CodeBase is a URI, and LocalPath turns it into a file path whose folder holds the wave
		/// and png files.
		/// </summary>
		private static string path = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

		/// <summary>
		/// The sounds by name, each the path of a wave file in the program's folder.
		/// </summary>
		public static Hashtable SoundS = new Hashtable();

		static GussForm() {
			SoundS["eat"] = Path.Combine(path, "eat.wav");
		}

		public VisualGussLand land;
		public Bitmap bitmap = new Bitmap(240, 300);
		private Timer timer = new Timer();

		public GussForm() {
			ClientSize = bitmap.Size;
			Graphics gr = Graphics.FromImage(bitmap);
			gr.Clear(Color.Black);

			// The tiles are 64x64 and in GussImage order, in one strip.
			ImageList imageList = new ImageList();
			imageList.ImageSize = new Size(64, 64);
			// AddStrip cuts the strip into 64-pixel-wide images, so a strip 640 pixels wide gives
			// ten tiles.
			imageList.Images.AddStrip(Image.FromFile(Path.Combine(path, "Guss.png")));

			land = VisualGussLand.LoadFromFile("Level.txt");
			land.SetToGraphic(gr, bitmap.Width, bitmap.Height, imageList);
			land.Init();
			Text = "Guss " + land.FruitCount;

			timer.Interval = 250;
			timer.Tick += new EventHandler(Tick);
			timer.Enabled = true;
		}

		private void Tick(object sender, EventArgs e) {
			land.SetFrame();
			Text = "Guss " + land.FruitCount;
			Invalidate();
			// The timer is stopped before the modal box because that box's message loop would
			// otherwise keep firing Tick and open more boxes.
			if (land.Lost || land.Won) {
				timer.Enabled = false;
				MessageBox.Show(land.Won ? "You won!" : "You lost.");
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			e.Graphics.DrawImage(bitmap, 0, 0);
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			if (e.KeyCode == Keys.Up)
				land.SetOnDirection(Direction.Up);
			if (e.KeyCode == Keys.Right)
				land.SetOnDirection(Direction.Right);
			if (e.KeyCode == Keys.Down)
				land.SetOnDirection(Direction.Down);
			if (e.KeyCode == Keys.Left)
				land.SetOnDirection(Direction.Left);
		}

		[STAThread]
		static void Main() {
			Application.Run(new GussForm());
		}
	}
}
