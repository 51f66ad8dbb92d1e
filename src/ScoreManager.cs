using UnityEngine;

public class ScoreManager : MonoBehaviour {
	public float score;
	public UILabel scoreLabel;
	public CoinManager coinManager;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		scoreLabel.text = score.ToString();
	}
	
	public void AddScore(float val){
		score += val;
		UpdateCoin();
	}
	
	public void MinusScore(float val){
		if(score>0){
			score -= val;
			UpdateCoin();
		}
	}

	/// <summary>
	/// Adds the whole running score, not the change. Two AddScore(10) calls add 10 and then 20
	/// coins.
	/// </summary>
	public void UpdateCoin(){

		coinManager.AddCoin(score);
	}

}
