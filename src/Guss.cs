/*
 * Models the snake as a queue of points, with the tail at the front and the head at the back, plus
 * a growth counter and a queue of requested directions. Each Advance applies at most one pending
 * turn, steps the head by the offset table, and drops the tail unless growth remains.
 */
using System.Collections;
using System.Windows.Forms;

namespace Guss {
	public class Guss {


		public Guss(Point startPoint, int initLenght) {
			
			body.Enqueue(startPoint);
			head = startPoint;
			_prevBack = head;

			// Two segments on the same cell let Back and PrevBack both return a point from the
			// start.
			body.Enqueue(new Point(startPoint.X, startPoint.Y));

			_back = body.Peek() as Point;

			Direction = Direction.Up;

			toGrow = initLenght;
		}

		#region variables and Q

		private int toGrow;
		private Point _back,_lastHead, _prevBack;
		/// <summary>
		/// Offsets are indexed by Direction (Up, Right, Down, Left, Center), and Y grows downward.
		/// </summary>
		private static Point[] mov = new Point[]{
														new Point(0,-1),new Point(1,0),
														new Point(0,1),new Point(-1,0),new Point(0,0)
												};
		private Point head;
		private Queue body = new Queue();
		Queue directionQueue = new Queue();


		#endregion


		public Point Head {
			get { return head; }
		}

		public Point LastHead {
			get {
				if(_lastHead != null)
					return _lastHead;
				return Head; 
			}
		}

		public Point PrevBack {
			get {
				bool at = false;
				foreach(Point p in body)
				{
					if(at)
						return p;
					at = true;
				}
				return null;
			}
		}


		public Point Back {
			get { return body.Peek() as Point; }
		}


		public Point HeadOnDirection(Direction dir) {
			return new Point(Head.X + mov[(int)dir].X, Head.Y + mov[(int)dir].Y);
		}

		public void Grow(int grow) {
			toGrow += grow;
		}


		public void Advance() {
			_lastHead = Head;
			// With queue [Up, Right], Up is dropped, so this step moves Right.
			if (directionQueue.Count > 1) {
				directionQueue.Dequeue();
			}
			head = HeadOnDirection(Direction);
			body.Enqueue(head);
			if (toGrow <= 0)
				body.Dequeue();
			else
				toGrow--;
		}


		


		public Direction Direction {
			get { return (Direction)directionQueue.Peek(); }
			set { directionQueue.Enqueue(value); }
		}

		public bool Growing {
			get { return toGrow > 0; }
		}

	}
}
