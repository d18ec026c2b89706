// Stand-in for the RevMob ad SDK (not the SDK itself): Start and CreateBanner make objects, Show
// prints one line with the banner's size. No ad is fetched and nothing goes over the network.
using System.Collections.Generic;
using UnityEngine;

public class RevMob
{
	public enum Position { Top, Bottom }

	readonly Dictionary<string, string> appIds;

	RevMob (Dictionary<string, string> appIds)
	{
		this.appIds = appIds;
	}

	/// <summary>The session for these media ids; the game object name is where the SDK would send its callbacks.</summary>
	public static RevMob Start (Dictionary<string, string> appIds, string gameObjectName)
	{
		return new RevMob (new Dictionary<string, string> (appIds));
	}

	public RevMobBanner CreateBanner (Position position, int x, int y, int width, int height)
	{
		return new RevMobBanner (position, width, height);
	}
}

public class RevMobBanner
{
	readonly RevMob.Position position;
	readonly int width, height;

	internal RevMobBanner (RevMob.Position position, int width, int height)
	{
		this.position = position;
		this.width = width;
		this.height = height;
	}

	public void Show ()
	{
		Debug.Log ("Ad banner " + width + "x" + height + " at the " + position.ToString ().ToLower () + " (ad stand-in: nothing is fetched)");
	}
}
