/*
 * Holds the level path as one public array of Vector2 steps for other code to read; by the comment
 * inside the class, each X is a time and each Y an angle to turn. The blank lines only split the
 * list visually into three groups.
 */
using UnityEngine;

/// <summary>
/// Because the array is a public serialized field, values saved in the scene replace these
/// initializers. Angles are not clamped: entries such as 300 and -330 are larger than half a turn.
/// </summary>
public class LeveStructureData : MonoBehaviour 
{

	//X is the time, Y is the angle to turn
	public Vector2[]LevelStructure = 
	{
		new Vector2(1.11f, 30f),
		new Vector2(1.09f, -60f),
		new Vector2(1.04f, 60f),
		new Vector2(0.87f, -70f),
		new Vector2(1.23f, 70f),
		new Vector2(1.11f, -100f),
		new Vector2(1.19f, -70f),
		new Vector2(1.35f, 300f),
	new Vector2(1.19f, -330f),
	new Vector2(1.05f, 340f),
	new Vector2(0.92f, -290f),
	new Vector2(1.07f, 80f),
	new Vector2(1.10f, 60f),
	new Vector2(1.19f, -20f),
	new Vector2(1.07f, -20f),
	new Vector2(1.03f, 40f),
	new Vector2(1.36f, -110f),
	new Vector2(0.88f, -80f),
	new Vector2(1.03f, 330f),

	new Vector2(0.89f, 0f),
	new Vector2(0.92f, -290f),
	new Vector2(1.01f, 300f),
	new Vector2(1.01f, -10f),
	new Vector2(0.99f, -250f),
	new Vector2(0.99f, 50f),
	new Vector2(1.13f, 50f),
	new Vector2(1.03f, -30f),
	new Vector2(0.91f, 60f),
	new Vector2(1.08f, -70f),
	new Vector2(1.07f, -20f),
	new Vector2(0.97f, -120f),
	new Vector2(1.06f, -10f),
	new Vector2(1.07f, 10f),
	new Vector2(0.97f, 320f),
	new Vector2(1.26f, -310f),
	new Vector2(1.02f, 70f),
	new Vector2(1.17f, 110f),
	new Vector2(1.36f, -50f),
	new Vector2(1.13f, 50f),
	new Vector2(1.27f, -20f),
	new Vector2(0.96f, -60f),
	new Vector2(1.11f, -90f),


	new Vector2(1.14f, 320f),
	new Vector2(1.06f, -330f),
	new Vector2(0.99f, 300f),
	new Vector2(1.15f, -300f),
	new Vector2(1.02f, 70f),
	new Vector2(1.28f, 70f),
	new Vector2(1.07f, 30f),
	new Vector2(0.98f, -30f),
	new Vector2(1.01f, 50f),
	new Vector2(1.00f, -70f),
	new Vector2(1.09f, -80f),
	new Vector2(1.18f, -60f),
	new Vector2(1.13f, 350f),
	new Vector2(1.02f, -310f),
	new Vector2(1.17f, 300f),
	new Vector2(1.16f, -260f),
	new Vector2(1.43f, 80f),
	new Vector2(1.17f, 40f)

	}; 

}
