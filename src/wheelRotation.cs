/*
 * Places the truck's centre of mass at the scaled COM point, textures the body from a saved index,
 * and spins every wheel mesh from one collider's rpm each frame.
 */
using UnityEngine;

public class wheelRotation : MonoBehaviour 
{
	public Transform[] Wheels;
	public WheelCollider Wheel;
	public Transform COM;
	private object[] textures = null;

	void Start ()
	{	
			
			textures = Resources.LoadAll ("TruckTextures");
		
			// COM's local position is scaled per axis, so 0.5 at scale 2 gives 1.
			rigidbody.centerOfMass = new Vector3(COM.localPosition.x * transform.localScale.x, 
		                                    	 COM.localPosition.y * transform.localScale.y, 
		        	                             COM.localPosition.z * transform.localScale.z);
			
			GiveCurrentMaterial().mainTexture = (Texture)textures[PlayerPrefs.GetInt("CurrentTexture")];
			
		
	}
	
	// Update is called once per frame
	void Update ()
	{
			foreach (Transform wheel in Wheels) 
			{
				wheel.Rotate(new Vector3 (Wheel.rpm * 12 * Time.deltaTime, 0, 0));
			}
	}
	
	//To Select the texture of truck
	public Material GiveCurrentMaterial()
	{
		GameObject body = GameObject.Find("body");
		foreach(Material thisMat in body.renderer.materials)
		{
			// Instanced materials carry an "(Instance)" suffix, stripped before comparing.
			if(thisMat.name.Replace("(Instance)",string.Empty) == "TruckII_Texture ")
				return thisMat;
		}
		return null;
	}
}
