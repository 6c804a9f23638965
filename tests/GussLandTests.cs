using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Guss {
	// Land.txt: 12 rows, 4 columns, the snake starts on row 10, column 1; walls all round and a
	// wall written as 2 on row 5, column 2.
	public class GussLandTests {

		/// <summary>
		/// Moves the fruit; the game places it at random.
		/// </summary>
		internal static void Fruit(GussLand land, Point p) {
			typeof(GussLand).GetField("fruit", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(land, p);
		}

		internal static void Frames(GussLand land, int n) {
			for (int i = 0; i < n; i++)
				land.SetFrame();
		}

		// Started, with the fruit on a wall, out of the snake's way.
		static GussLand Land() {
			GussLand land = GussLand.LoadFromFile("Land.txt");
			land.Init();
			Fruit(land, new Point(0, 0));
			return land;
		}

		static void AssertHead(GussLand land, int x, int y) {
			Assert.Equal(x, land.Guss.Head.X);
			Assert.Equal(y, land.Guss.Head.Y);
		}

		[Fact]
		public void LoadsTheLevelFile() {
			GussLand land = GussLand.LoadFromFile("Land.txt");
			Assert.Equal(12, land.Rows);
			Assert.Equal(4, land.Columns);
			AssertHead(land, 1, 10);
		}

		[Fact]
		public void MovesUpAndAppliesQueuedTurnsOnePerStep() {
			GussLand land = Land();
			land.SetFrame();
			AssertHead(land, 1, 9);
			land.SetOnDirection(Direction.Right);
			land.SetOnDirection(Direction.Up);
			land.SetFrame();
			AssertHead(land, 2, 9);
			land.SetFrame();
			AssertHead(land, 2, 8);
		}

		[Fact]
		public void EatingCountsTheFruitAndGrowsByFive() {
			GussLand land = Land();
			Fruit(land, land.Guss.Head);
			land.SetFrame();
			Assert.Equal(2, land.FruitCount);
			Fruit(land, new Point(0, 0));
			// 4 cells to grow from the start, 5 from the fruit: growing ends on the ninth step.
			Frames(land, 7);
			Assert.True(land.Guss.Growing);
			land.SetFrame();
			Assert.False(land.Guss.Growing);
		}

		[Fact]
		public void RunningIntoAWallOrTheBodyLosesAndStops() {
			GussLand land = Land();
			land.SetOnDirection(Direction.Right);
			land.SetOnDirection(Direction.Up);
			Frames(land, 5);
			Assert.False(land.Lost);
			land.SetFrame();
			Assert.True(land.Lost);
			land.SetFrame();
			AssertHead(land, 2, 5);

			land = Land();
			Frames(land, 2);
			land.SetOnDirection(Direction.Right);
			land.SetOnDirection(Direction.Down);
			land.SetOnDirection(Direction.Left);
			Frames(land, 2);
			Assert.False(land.Lost);
			land.SetFrame();
			Assert.True(land.Lost);
			AssertHead(land, 1, 9);
		}

		[Fact]
		public void TheTenthFruitWinsAndStops() {
			GussLand land = Land();
			for (int i = 0; i < 9; i++) {
				Assert.False(land.Won);
				Fruit(land, land.Guss.Head);
				land.SetFrame();
			}
			Assert.Equal(10, land.FruitCount);
			Assert.True(land.Won);
			land.SetFrame();
			AssertHead(land, 1, 1);
		}
	}
}
