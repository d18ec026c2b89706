/*
 * Checks the rules the tracks are built from, by building LineScript, CenterPoint and
 * TurningPointScript directly on new objects rather than through a scene. Each check feeds in
 * coordinates and angles, then compares the resulting points within 1e-3 units.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the tracks are built from: segments, their bounds and the turning points.</summary>
public class TrackRulesTests
{
	public TrackRulesTests ()
	{
		Host.Reset ();
	}

	static LineScript Track ()
	{
		LineScript track = new GameObject ("Track").AddComponent<LineScript> ();
		track.LineObj = Host.Prefab ("Line");
		track.LineObj.AddComponent<SpriteRenderer> ().sprite = new Sprite ("Line", 1, 0.2f);
		track.CircleObj = Host.Prefab ("Circle");
		track.CircleObj.AddComponent<SpriteRenderer> ().sprite = new Sprite ("Circle", 0.2f, 0.2f);
		return track;
	}

	static void Near (float x, float y, Vector2 actual)
	{
		Assert.True (Vector2.Distance (new Vector2 (x, y), actual) < 1e-3f, "expected (" + x + ", " + y + "), got " + actual);
	}

	/// <summary>CreateLine's three points, given as x, y pairs.</summary>
	static void Points (Vector2[] points, params float[] xy)
	{
		Assert.Equal (3, points.Length);
		for (int i = 0; i < 3; i++)
			Near (xy [2 * i], xy [2 * i + 1], points [i]);
	}

	[Fact]
	public void FixedSegmentsFollowOnAndTurnsAddUp ()
	{
		LineScript track = Track ();
		track.LinePose = new Vector3 (1, 0, 0);
		// Per the checks below, this first segment starts with zero length at LinePose.
		track.InitialLineSetUp (0, 0, 0, 4, null);
		// The first line and circle stand at the start.
		foreach (GameObject o in Host.Objects)
			if (o.name == "First")
				Near (1, 0, o.transform.position);
		// Heading 90 with length 2 from (1, 0) ends at (1, 2); the third point is always the new
		// segment's end.
		Points (track.CreateLine (90, 2, 0), 1, 0, 1, 0, 1, 2);
		// -90 after +90: heading 0 again. The first point is where the previous segment began
		// (the level's turning point), the second where it ended.
		Points (track.CreateLine (-90, 3, 0), 1, 0, 1, 2, 4, 2);
		// Heading 90 again, length 1: from (4, 2) up to (4, 3).
		Points (track.CreateLine (90, 1, 0), 1, 2, 4, 2, 4, 3);
	}

	[Fact]
	public void GrowingSegmentsFollowOnFromTheLengthGrown ()
	{
		GameData.GameSpeed = GameData.StartGameSpeed;
		LineScript track = Track ();
		track.InitialLineSetUp (0, 1, 0, 4, null);
		Transform first = Play.Get<LineGrowScript> ().transform;
		Host.Frames (60);
		// Growing segments advance about 1/12 unit a frame at the start speed: 60 frames give 5,
		// 30 give 2.5, 12 give 1.
		Points (track.CreateLine (90, 0, 1), 5, 0, 5, 0, 5, 0);
		Host.Frames (30);
		float stopped = first.localScale.x;
		Points (track.CreateLine (-90, 0, 1), 5, 2.5f, 5, 2.5f, 5, 2.5f);
		Host.Frames (12);
		Points (track.CreateLine (0, 0, 1), 6, 2.5f, 6, 2.5f, 6, 2.5f);
		// A segment that has been followed on stops growing.
		Assert.Equal (stopped, first.localScale.x);
	}

	[Fact]
	public void CenterPointWidensTheBoundsFromTheOrigin ()
	{
		CenterPoint center = new GameObject ("CenterPoint").AddComponent<CenterPoint> ();
		// Bounds start at the origin: (6, 2) spans x 0..6 and y 0..2, centred at (3, 1); (-2, -4)
		// widens them to centre (2, -1), and (1, 1) lies inside, so nothing changes.
		Near (3, 1, center.FindCenterPoint (new Vector2 (6, 2)));
		Near (2, -1, center.FindCenterPoint (new Vector2 (-2, -4)));
		Near (2, -1, center.FindCenterPoint (new Vector2 (1, 1)));
		Vector4 b = center.CenterCords;
		// CenterCords holds min x, max y, min y and max x, in that order.
		Assert.Equal (new[] { -2f, 2f, -4f, 6f }, new[] { b.x, b.y, b.z, b.w });
	}

	[Fact]
	public void TurningPointSitsOnTheUpcomingPointAndHandsOutItsAngles ()
	{
		TurningPointScript point = new GameObject ("TurningPoint").AddComponent<TurningPointScript> ();
		point.TurningPointPoseAndAngle (new Vector3 (1, 1, 0), 10);
		// After one point the object has not moved; after three it stands on the second, at (4,
		// 0).
		Near (0, 0, point.transform.position);
		point.TurningPointPoseAndAngle (new Vector3 (4, 0, 0), 20);
		point.TurningPointPoseAndAngle (new Vector3 (4, 3, 0), 30);
		Near (4, 0, point.transform.position);
		Assert.Equal (new[] { 10, 20 }, point.TurnCheckerTriggerEnter ());
		point.TurnCheckerTriggerExit ();
		Near (4, 3, point.transform.position);
		Assert.Equal (10, point.transform.eulerAngles.z, 3);
		Assert.Equal (new[] { 20, 30 }, point.TurnCheckerTriggerEnter ());
		Assert.Equal (new[] { 30 }, point.TurnAngles);
		point.TurnCheckerTriggerExit ();
		Near (4, 3, point.transform.position);
		// With no point left, exit keeps the position and only turns to the last angle.
		Assert.Equal (30, point.transform.eulerAngles.z, 3);
	}
}
