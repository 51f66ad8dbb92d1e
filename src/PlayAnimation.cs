/*
 * On click, plays a named legacy animation on the avatar with a sound and shifts energy by point.
 * When energy is below half, it plays "A_cry" instead, except for "A_eat".
 */
using UnityEngine;
using System.Collections;

public class PlayAnimation : MonoBehaviour {
	public GameObject avatar;
	public GameObject foodContainer;
	public string animation;
	public float  point; // positive value add point, negative value minus point
	public int audioClipIndex;
	public AudioClip audioClip1;
	public AudioClip defaultAudioClip;
	public AudioSource audioSource;
	public EnergyManager energyManager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	void OnClick(){
		Debug.Log("PlayAnim");
		StartCoroutine(PlayAnim());
	}
	
	
	public IEnumerator PlayAnim () {
		Debug.Log("animation");
		audioSource.Stop();
		float energy = energyManager.currentEnergy;
		Debug.Log("energy level "+energy);
		// The food container is shown only for "A_eat", the one animation allowed at low energy.
		if(animation == "A_eat"){
			foodContainer.SetActive(true);
		}else{
			foodContainer.SetActive(false);
		}
		if(!avatar.animation.IsPlaying(animation)){
			if(energy >= 0.5 || animation == "A_eat" )
			{ 
				// A positive point adds and a negative one subtracts its magnitude, so -0.1 calls
				// MinusPoint(0.1); zero leaves energy unchanged.
				if(point>0){
					energyManager.AddPoint(point);
				}else if(point<0){
					energyManager.MinusPoint(Mathf.Abs(point));
				}
				avatar.animation.CrossFade(animation);
				audioSource.PlayOneShot(audioClip1);
			}
			else if(energy<0.5){
				avatar.animation.CrossFade("A_cry");
				audioSource.PlayOneShot(defaultAudioClip);
			}
			yield return new WaitForSeconds(avatar.animation.GetClip(animation).length);
		}
	}

}
