/*
 * An immutable grid position whose X and Y are fixed at construction.
 */
namespace Guss {
	public class Point {
		private int x, y;

		public Point(int x, int y) {
			this.x = x;
			this.y = y;
		}

		public int X {
			get { return x; }
		}

		public int Y {
			get { return y; }
		}
	}
}
