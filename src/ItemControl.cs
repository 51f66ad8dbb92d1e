/*
 * Lets a held item destroy itself and pick one of its textures; AvatarManager spawns it,
 * randomizes its texture and later destroys it.
 */
using UnityEngine;

public class ItemControl : MonoBehaviour {

	public MeshRenderer mat;
	public Texture2D[]  tex;
	public float waitTime;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void DestroySelf(){
		Debug.Log("DestroySelf");
		Destroy(gameObject);
	}

	public void ChangeTexture(int idx){
		// Indices out of range fall back to texture 0.
		if(idx >= tex.Length || idx<0){
			idx = 0;
		}
		mat.material.mainTexture = tex[idx];
	}

	public void ChangeTextureRandom(){
		int idx = Random.Range(0,tex.Length);
		ChangeTexture(idx);
	}

}
