/*
 * Extends the board with drawing, echoing each grid change by drawing a tile from an image list
 * onto a Graphics surface. SetToGraphic must supply the surface, the size and the images before
 * Init or SetFrame, because every draw uses them. Tiles are square, and the board is centred in
 * the given area.
 */
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System;

namespace Guss {
	public class VisualGussLand : GussLand {

		private Graphics gr;
		public ImageList imageList;
		private ImageAttributes at;
		/// <summary>
		/// Parses the file the same way as the base loader but builds this drawing subclass.
		/// </summary>
		public static new VisualGussLand LoadFromFile(string file) {
			string path;
			path = Assembly.GetExecutingAssembly().GetName().CodeBase;
			path = Path.GetDirectoryName(new Uri(path).LocalPath);


			using (StreamReader sr = new StreamReader(Path.Combine(path, file))) {
				int rows = int.Parse(sr.ReadLine());
				int columns = int.Parse(sr.ReadLine());
				int startRow = int.Parse(sr.ReadLine());
				int startCol = int.Parse(sr.ReadLine());
				bool[,] terrain = new bool[rows, columns];
				for (int row = 0; row < rows; row++) {
					string line = sr.ReadLine();
					for (int col = 0; col < columns; col++) {
						terrain[row, col] = int.Parse(line.Substring(col, 1)) > 0;
					}
				}
				return new VisualGussLand(terrain, startRow, startCol);
			}
		}

		private int Width = 100, Height = 100;

		

		private VisualGussLand(bool [,] terrain,int row,int col):base(terrain,row,col) {
			at = new ImageAttributes();
			// Pixels of this one colour are drawn transparent.
			at.SetColorKey(Color.FromArgb(248, 248, 240), Color.FromArgb(248, 248, 240));

		}

		public void SetToGraphic(Graphics gr, int width, int height, ImageList imageList) {
			this.gr = gr;
			this.Height = height;
			this.Width = width;
			this.imageList = imageList;
		}


		/// <summary>
		/// Walls are drawn once here, and later frames redraw only the cells passed to the hooks.
		/// </summary>
		public override void Init() {
			for (int r = 0; r < Rows; r++)
				for (int col = 0; col < Columns; col++)
					if (terrain[r, col])
						DrawImg(GussImage.Block, r, col);
			base.Init();
		}

		private void DrawImg(GussImage img,int r,int c) {
			float imgWidth = (float)Width / Columns;
			float imgHeight = (float)Height / Rows;
			// Cells are sized by the tighter axis and centred: width 300, height 100, 10 columns
			// and 5 rows give size 20, xAddOn 50 and yAddOn 0.
			float sizeOfFrame = Math.Min(imgWidth,imgHeight);
			float xAddOn = Width / 2 - Columns * sizeOfFrame / 2.0f;
			float yAddOn = Height / 2 - Rows* sizeOfFrame / 2.0f;
			
			// Each size is the difference of rounded edges, so neighbouring cells meet without
			// gaps.
			gr.DrawImage(imageList.Images[(int)img],
				new Rectangle((int)(xAddOn + c * sizeOfFrame), (int)(yAddOn + r * sizeOfFrame), (int)(xAddOn + (c + 1) * sizeOfFrame) - (int)(xAddOn + c * sizeOfFrame), (int)(yAddOn + (r + 1) * sizeOfFrame) - (int)(yAddOn + r * sizeOfFrame)),
				1, 1, 63, 63, GraphicsUnit.Pixel,at);
			
		}


		protected override void SetHeadOn(Point p, Point p1) {
			base.SetHeadOn(p, p1);
			
			
			// p1 is the previous head, and p1 one row below means the head moved up. With no
			// offset, as on Init, HeadUp is drawn.
			if (p1.Y - p.Y == 1) {
				DrawImg(GussImage.HeadUp, p.Y, p.X);
				return;
			}
			if (p1.Y - p.Y == -1) {
				DrawImg(GussImage.HeadDown, p.Y, p.X);
				return;
			}
			if (p1.X - p.X == 1) {
				DrawImg(GussImage.HeadLeft, p.Y, p.X);
				return;
			}
			if (p1.X - p.X == -1) {
				DrawImg(GussImage.HeadRight, p.Y, p.X);
				return;
			}
			DrawImg(GussImage.HeadUp, p.Y, p.X);
		}

		protected override void SetBackOn(Point p, Point p1) {
			base.SetBackOn(p, p1);
			// The tile depends on which side of the tail p1, the next segment, lies on.
			if (p1.Y - p.Y == 1) 
				DrawImg(GussImage.BackUp, p.Y, p.X);
				
			if (p1.Y - p.Y == -1) 
				DrawImg(GussImage.BackDown, p.Y, p.X);
			
			if (p1.X - p.X == 1) 
				DrawImg(GussImage.BackLeft, p.Y, p.X);
				
			if (p1.X - p.X == -1) 
				DrawImg(GussImage.BackRight, p.Y, p.X);
				
		}

		protected override void SetBodyOn(Point p, Point p1, Point p2) {
			base.SetBodyOn(p, p1,p2);

			// Summing both neighbours' offsets finds corners: p=(5,5), p1=(6,5), p2=(5,6) gives
			// (1,1), so RightDown is drawn. A straight run sums to (0,0) and is matched by the
			// shared X or Y below.
			int x = p1.X - p.X + p2.X - p.X;
			int y = p1.Y - p.Y + p2.Y - p.Y;

			if (x == 1 && y == 1) {
				DrawImg(GussImage.RightDown, p.Y, p.X);
			}
			if (x == -1 && y == 1) {
				DrawImg(GussImage.LeftDown, p.Y, p.X);
			}
			if (x == -1 && y == -1) {
				DrawImg(GussImage.LeftUp, p.Y, p.X);
			}
			if (x == 1 && y == -1) {
				DrawImg(GussImage.RightUp, p.Y, p.X);
			}
			if (p2.X == p1.X)
				DrawImg(GussImage.UpDown, p.Y, p.X);
			if (p2.Y == p1.Y)
				DrawImg(GussImage.LeftRight, p.Y, p.X);

		}

		protected override void Erase(Point p) {
			base.Erase(p);
			DrawImg(GussImage.Nothing, p.Y, p.X);
		}

		protected override void PutFruit() {
			base.PutFruit();
			DrawImg(GussImage.Fruit, fruit.Y, fruit.X);
		}


		


	}
}
