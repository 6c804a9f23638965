/*
 * Holds the board as a grid where true marks a wall or snake cell, along with the snake, the fruit
 * and the win or loss state. SetFrame runs once per tick: it checks for eating, frees the tail
 * cell, advances the snake and marks the old head. It then ends the game if the new head lands on
 * an occupied cell. The hook methods only update the grid here, so a subclass can render each
 * change.
 */
using System.Reflection;
using System.IO;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Guss {
	

	public class GussLand {
		protected bool[,] terrain;
		private Guss g;
		protected Point fruit;

		private int fruitCount = 0;
		private bool lost = false;


		protected GussLand(bool[,] terrain,int row,int col) {
			this.terrain = terrain;
			// Point takes (column, row), and the growth of 4 lengthens the snake over its first
			// frames.
			g = new Guss(new Point(col, row), 4);
		}

		public virtual void Init() {
			fruitCount = 0;
			lost = false;
			SetHeadOn(g.Head, g.LastHead);
			PutFruit();
		}




		public int Rows {
			get { return terrain.GetLength(0); }
		}

		public int Columns {
			get { return terrain.GetLength(1); }
		}

		protected virtual void PutFruit() {
			Random r = new Random();
			// Random cells are retried until one is free.
			do {
				fruit = new Point(r.Next(terrain.GetLength(1)), r.Next(terrain.GetLength(0)));
			} while (terrain[fruit.Y, fruit.X]);
			fruitCount++;
		}

		protected virtual void Erase(Point p) {
			this[p] = false;
		}

		protected virtual void SetBodyOn(Point p, Point p1,Point p2) {
			this[p] = true;
		}

		protected virtual void SetHeadOn(Point p, Point p1) {
		}
		protected virtual void SetBackOn(Point p, Point p1) {
		}


		public void SetFrame() {
			if (Lost || Won)
				return;

			// This is the head from two steps ago, the segment behind the cell about to become
			// body, and it is used to pick that cell's shape.
			Point hold = g.LastHead;
			bool ate = false;
			if (g.Head.X == fruit.X && g.Head.Y == fruit.Y) {
				SoundPPCLibray.SoundStorage.SoundPlayer.Play(GussForm.SoundS["eat"]);
				g.Grow(5);
				ate = true;
			}

			// When not growing, Advance drops the tail, so its cell is freed first.
			if (!g.Growing)
				Erase(g.Back);

			g.Advance();


			SetBodyOn(g.LastHead, g.Head,hold);
			if(!g.Growing)
				SetBackOn(g.Back, g.PrevBack);
			SetHeadOn(g.Head,g.LastHead);

			// SetBodyOn already marked the old head, so running into the body or a wall both end
			// the game.
			if (this[g.Head]) {
				lost = true;
				return;
			}
			if(ate)
				PutFruit();
		}

		public void SetOnDirection(Direction dir) {
			g.Direction = dir;
		}




		
		public Guss Guss {
			get { return g; }
		}


		private bool this[Point p] {
			get { return terrain[p.Y, p.X]; }
			set { terrain[p.Y, p.X] = value; }
		}




		public bool Won {
			// Init places the first fruit, so this becomes true after nine are eaten.
			get { return fruitCount > 9; }
		}
		public int FruitCount {
			get { return fruitCount; }
		}
		public bool Lost {
			get { return lost; }
		}



		public static GussLand LoadFromFile(string file) {
			string path;
			path = Assembly.GetExecutingAssembly().GetName().CodeBase;
			path = Path.GetDirectoryName(new Uri(path).LocalPath);

			
			// The file has rows, columns, start row and start column on separate lines, then one
			// digit string per row in which nonzero digits are walls.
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
				return new GussLand(terrain, startRow, startCol);
			}
		}




	}
}
