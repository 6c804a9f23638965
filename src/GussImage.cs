/*
 * These enum values index the image list and the movement offsets.
 */
namespace Guss {
	public enum GussImage { Nothing, Fruit, Block, HeadUp, HeadRight, HeadDown, HeadLeft, BackUp, BackRight, BackDown, BackLeft, UpDown, LeftRight, LeftDown, LeftUp, RightDown, RightUp };

	
		public enum Direction { Up, Right, Down, Left ,Center};
	
}
