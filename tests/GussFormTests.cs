/*
 * Checks what the form draws. Each test builds a real GussForm on Level.txt and compares the
 * centre pixel of a grid cell with the centre pixel of the tile expected there. Tiles are read
 * from the land's image list by GussImage value.
 */
using System.Drawing;
using Xunit;

namespace Guss {
	// Level.txt: 10 rows, 12 columns, walls all round, the snake starts on row 7, column 6. In the
	// 240x300 window the cells are 20 pixels and the grid starts 50 pixels down.
	public class GussFormTests {

		static Color Cell(Bitmap shot, int r, int c) {
			// Row 7, column 6 maps to pixel (130, 200), the middle of its 20-pixel cell.
			return shot.GetPixel(c * 20 + 10, 50 + r * 20 + 10);
		}

		static Color Tile(GussForm form, GussImage img) {
			return ((Bitmap)form.land.imageList.Images[(int)img]).GetPixel(32, 32);
		}

		static void AssertTile(GussForm form, Bitmap shot, GussImage img, int r, int c) {
			Assert.Equal(Tile(form, img), Cell(shot, r, c));
		}

		[Fact]
		public void OpensWithTheWallsTheHeadAndOneFruit() {
			using (GussForm form = new GussForm()) {
				form.Show();
				Bitmap shot = new Bitmap(240, 300);
				form.DrawToBitmap(shot, new Rectangle(0, 0, 240, 300));
				AssertTile(form, shot, GussImage.Block, 0, 0);
				AssertTile(form, shot, GussImage.Block, 9, 11);
				Color fruit = Tile(form, GussImage.Fruit);
				// The fruit may fall on the head's cell, which the game leaves free.
				if (Cell(shot, 7, 6) != fruit)
					AssertTile(form, shot, GussImage.HeadUp, 7, 6);
				// Counting the cells of the fruit's colour over all 10x12 cells checks that
				// exactly one fruit is drawn.
				int fruits = 0;
				for (int r = 0; r < 10; r++)
					for (int c = 0; c < 12; c++)
						if (Cell(shot, r, c) == fruit)
							fruits++;
				Assert.Equal(1, fruits);
			}
		}

		[Fact]
		public void DrawsTheHeadBodyTailAndErasedCellsWithTheirTiles() {
			using (GussForm form = new GussForm()) {
				GussLand land = form.land;
				// The fruit goes on the corner wall, so the snake cannot eat it during these
				// moves.
				GussLandTests.Fruit(land, new Point(0, 0));
				land.SetFrame();
				land.SetOnDirection(Direction.Left);
				land.SetFrame();
				// The head starts at row 7, column 6. One frame up brings it to row 6, and the
				// left turn brings it to column 5.
				AssertTile(form, form.bitmap, GussImage.HeadLeft, 6, 5);
				land.SetOnDirection(Direction.Down);
				land.SetFrame();
				AssertTile(form, form.bitmap, GussImage.HeadDown, 7, 5);
				AssertTile(form, form.bitmap, GussImage.RightDown, 6, 5);
				AssertTile(form, form.bitmap, GussImage.LeftDown, 6, 6);
				AssertTile(form, form.bitmap, GussImage.UpDown, 7, 6);
				land.SetFrame();
				land.SetOnDirection(Direction.Right);
				GussLandTests.Frames(land, 2);
				AssertTile(form, form.bitmap, GussImage.HeadRight, 8, 7);
				AssertTile(form, form.bitmap, GussImage.LeftRight, 8, 6);
				AssertTile(form, form.bitmap, GussImage.RightUp, 8, 5);
				AssertTile(form, form.bitmap, GussImage.UpDown, 7, 5);
				AssertTile(form, form.bitmap, GussImage.BackRight, 6, 6);
				// Expects the start cell to be erased once the tail has left it.
				AssertTile(form, form.bitmap, GussImage.Nothing, 7, 6);
				land.SetOnDirection(Direction.Up);
				land.SetFrame();
				AssertTile(form, form.bitmap, GussImage.HeadUp, 7, 7);
				AssertTile(form, form.bitmap, GussImage.LeftUp, 8, 7);
				AssertTile(form, form.bitmap, GussImage.BackUp, 6, 5);
				AssertTile(form, form.bitmap, GussImage.Nothing, 6, 6);
			}
		}
	}
}
