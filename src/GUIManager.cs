/*
 * Handles UI button actions. Each one plays a sound, adjusts energy and asks the AvatarManager on
 * chrModel to animate, so gifts spend energy and gems restore it.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {
	public Animator chrAnimator;
	public GameObject chrModel;
	public EnergyManager energyManager;
	public AudioSource audioSource;
	public AudioClip giftSFx;
	public AudioClip changeDressSFx;
	public AudioClip gemSFx;	
	public CoinManager coinManager;
	public UILabel  coinLabel;
	
	// Use this for initialization
	void Start () {
		coinLabel.text =coinManager.coin.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OfferGem(){
		audioSource.PlayOneShot(gemSFx);
		energyManager.AddPoint(0.05f);
		chrAnimator.SetBool("Items_Bool",false);		
		chrModel.GetComponent<AvatarManager>().PlayClip("Success_00",0);
	}

	public void TakeOutItem(){
		float energy = energyManager.currentEnergy;
		// Below half energy the button does nothing, which matches the 0.5 threshold at which
		// EnergyManager turns the bar red.
		if(energy < 0.5){
			return;
		}
		audioSource.PlayOneShot(giftSFx);
		energyManager.MinusPoint(0.05f);
		// Item flag 1 makes AvatarManager spawn a held item; OfferGem passes 0, which removes it.
		chrModel.GetComponent<AvatarManager>().PlayClip("TakeOutItem_00",1);
	}

	public void ChangeTexture(){
		audioSource.PlayOneShot(changeDressSFx);
		chrModel.GetComponent<AvatarManager>().ChangeTexture();
	}

	public void PlayGame(){
		Application.LoadLevel("BubbleShooterGameScene");

	}
}
