/*
 * Drives the avatar character. A touch that hits a collider tagged "spine" plays a reaction, and
 * PlayClip, which GUIManager also calls, cross-fades the Animator to a state named with the "na_"
 * prefix while it adds or removes a held item. Held items are random prefabs spawned at
 * itemPoint[0] and tracked in itemInHand. ChangeTexture cycles the body texture through tex.
 */
using UnityEngine;

public class AvatarManager : MonoBehaviour {
	public AudioClip audioClip1;
	public AudioClip audioClip2;
	public AudioClip audioClip3;

	public AudioSource audioSource;
	public EnergyManager energyManager;
	public Animator chrAnimator;
	public RuntimeAnimatorController  chrAnimatorController;
	public SkinnedMeshRenderer  mat;
	public Texture2D[]  tex;
	private float texIdx;


	public GameObject[] items;
	public GameObject itemInHand;
	public Transform[] itemPoint = new Transform[2];
		

	void Start () {
	}

	void Update () {
		RaycastHit hit = new RaycastHit();     
		for (var i = 0; i < Input.touchCount; ++i) {
			// Only touches in their first frame count, so a finger held down fires just once.
			if (Input.GetTouch(i).phase.Equals(TouchPhase.Began)) {
				// Construct a ray from the current touch coordinates
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				if (Physics.Raycast(ray, out hit)){
					// Only the spine tag starts an animation; the hand tags only log.
					if(hit.transform.tag == "spine"){
						Debug.Log("spine touched!");
						PlaySpineAnim();
					}else if(hit.transform.tag == "left_hand"){
						Debug.Log("left hand touched!");
					}else if(hit.transform.tag == "right_hand"){
						Debug.Log("right hand touched!");
					}
				}
			}
		}
		
	}

	public void PlayIdleAnim(){
		
	}

	public void PlayClip(string stateName,int item){
		// An item value of 0 removes a held item, and 1 spawns one if none is held; any other
		// value leaves the hand unchanged.
		if(item == 0){
			if(itemInHand){
				Debug.Log("item == 0 ");
				itemInHand.GetComponent<ItemControl>().DestroySelf();
			}
		}else if (item == 1){
			if(!itemInHand){
				Debug.Log("item == 1");
				InstanceItem();
			}
		}
		
		chrAnimator.CrossFade("na_"+stateName,0.05f);
		
	}

	void InstanceItem(){
		Debug.Log("InstanceItem");
		if(!itemInHand){
			Debug.Log("!itemInHand");
			int idx = Random.Range(0,items.Length);
			Debug.Log("idx : " + idx);
			itemInHand = Instantiate(items[idx], itemPoint[0].position, itemPoint[0].rotation) as GameObject;
			// The local transform is reset after parenting so the item sits exactly on the hand
			// point, whatever offsets the prefab carries.
			itemInHand.transform.parent = itemPoint[0];
			itemInHand.transform.localPosition = Vector3.zero ;
			itemInHand.transform.localRotation = Quaternion.identity ;
			itemInHand.transform.localScale = Vector3.one;
			itemInHand.GetComponent<ItemControl>().ChangeTextureRandom();
		}
	}

	public void PlaySpineAnim(){
		Debug.Log("PlaySpineAnim");
		PlayClip("Guard_Hit_00",0);
	}

	public void ChangeTexture(){
		texIdx ++;
		Debug.Log("texIdx :" + texIdx);
		// The index wraps into the range 0 to tex.Length; with three textures, 2 becomes 3 and
		// then 0. Because the increment comes first, the first call shows tex[1].
		texIdx = Mathf.Repeat (texIdx,tex.Length );
		int idx = (int)texIdx;
		mat.material.mainTexture = tex[idx]; 
	}


}
