/*
 * Holds a UI root, a texture and logo textures; Start and Update do nothing.
 */
using UnityEngine;
using Utils;

public class zplaylogosceneios : MonoBehaviour 
{

	public UIRoot urt;	
	public UITexture ut;
	public Texture2D[] logos;
	void Start () {
		
	}

	void Update () {
	}
}
