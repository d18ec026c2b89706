/*
 * Builds a 3x3 grid of background tile copies, centred on the world origin and parented to this
 * object, then shifts the grid as a whole by whole-tile steps.
 */
using UnityEngine;

public class InfiniteBG : MonoBehaviour {

	public GameObject BgTile;
	private float TileBoundSize;
	// Use this for initialization
	void Awake () {
		CreateBackground();
	}


	public void CreateBackground(){
		transform.position = Vector3.zero;
		TileBoundSize=BgTile.renderer.bounds.size.x;
		// With xx and yy from 0 to 2, tiles land at -size, 0 and +size on each axis; a width of 4
		// gives -4, 0 and 4.
		Vector2 Origin=-Vector2.one*TileBoundSize;
		for(int xx=0;xx<3;xx++){
			for(int yy=0;yy<3;yy++){
				Vector2 currentPoint=Origin+new Vector2(TileBoundSize*xx,TileBoundSize*yy);
				GameObject g = (GameObject)Instantiate(BgTile, currentPoint, Quaternion.identity);
				g.transform.parent=this.transform;		
			}
		}

	}

	public void SetPosition(Vector3 Pose){
		transform.position=Pose;
	}

	public Vector2 DisplaceBg(Vector2 DisplaceAmount){
		// DisplaceAmount counts tiles: (1,0) with a width of 4 moves 4 units.
		transform.position+=(Vector3)DisplaceAmount*TileBoundSize;
		return transform.position;
	}
}
