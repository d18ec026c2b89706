using UnityEngine;

/// <summary>
/// The machine at the head of the endless track: BGController sets it on each new segment and it
/// drills along its heading at the game speed, so it stays at the growing line's end.
/// </summary>
public class DrillingMachine : MonoBehaviour
{
		public SpwansMaker SpwansScript;

		private bool Drilling;

		/// <summary>
		/// Hides the machine; the leveled game has no drilling.
		/// </summary>
		public void Hide ()
		{
				gameObject.SetActive (false);
		}

		public void StartDrilling ()
		{
				Drilling = true;
		}

		public void StopMachine ()
		{
				Drilling = false;
		}

		/// <summary>
		/// Moves to the start of the new segment and adds its turn to the heading, as LineScript adds
		/// each turn.
		/// </summary>
		public void UpdatePositionAndDirection (Vector2 Point, int Turn)
		{
				transform.position = Point;
				transform.eulerAngles += new Vector3 (0.0f, 0.0f, Turn);
		}

		/// <summary>
		/// Has a diamond placed where the machine is, turned as it is.
		/// </summary>
		public void MakeSpawnables ()
		{
				SpwansScript.MakeObjects (transform.eulerAngles, transform.position);
		}

		void Update ()
		{
				if (Drilling)
						transform.Translate (Vector3.right * Time.deltaTime * GameData.GameSpeed);
		}
}
