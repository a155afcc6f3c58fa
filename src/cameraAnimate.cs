using UnityEngine;

public class cameraAnimate : MonoBehaviour {
	public iTweenPath path;
	
	private float percent;
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void SetItweenPath () {
		// Move the camera along the Intro path
		if(percent < 1.0f)
			percent += 0.001f;
		
		//Put the camera on the current point on path
		iTween.PutOnPath(gameObject,  iTweenPath.GetPath(path.pathName), percent);
		
		// Add some dynamics : make the camera look a bit ahead of it's current position so that we don't just sit watching the level design
		transform.LookAt( iTween.PointOnPath(  iTweenPath.GetPath(path.pathName), percent+0.1f));
	}
}
