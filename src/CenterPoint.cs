using UnityEngine;

/// <summary>
/// This script is used to maintain the center point and bounds of the level/line
/// </summary>
public class CenterPoint : MonoBehaviour
{
		/// <summary>
		/// CenterCordinates - holds the boundary values of the all line;
		/// </summary>
		public Vector4 CenterCords = Vector4.zero;

		/// <summary>
		/// Function to find the center point.Called from the Bg controller.
		/// Has been using a visitor(receipient) for all the turning points and outputs a cneter of all the turningpoints
		/// </summary>
		/// <returns>The center point.</returns>
		/// <param name="TPoint">Turning Point.</param>
		public Vector2 FindCenterPoint (Vector2 TPoint)
		{
				// converts the tuning point to a center point eventually broaded by itself
				if (TPoint.x > CenterCords.w)
						CenterCords.w = TPoint.x;

				// Each bound starts at 0, so the origin is always inside the box: x min, y max, z
				// min, w max.
				if (TPoint.x < CenterCords.x)
						CenterCords.x = TPoint.x;
		
				if (TPoint.y > CenterCords.y)
						CenterCords.y = TPoint.y;

				if (TPoint.y < CenterCords.z)
						CenterCords.z = TPoint.y;

				// The midpoint of the box, e.g. x from −2 to 6 gives 2.
				Vector2 NewCenterPoint = new Vector2 (CenterCords.x + (CenterCords.w - CenterCords.x) / 2, CenterCords.z + (CenterCords.y - CenterCords.z) / 2);


				return NewCenterPoint;
		}
}
