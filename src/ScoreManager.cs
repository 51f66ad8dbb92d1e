using UnityEngine;

public class ScoreManager : MonoBehaviour {
	public float score;
	public UILabel scoreLabel;
	public CoinManager coinManager;
	private float lastScore;
	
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
			score = Mathf.Max(score - val, 0);
			UpdateCoin();
		}
	}

	/// <summary>
	/// Adds the change in score since the last update, so two AddScore(10) calls add 10 coins each.
	/// </summary>
	public void UpdateCoin(){

		coinManager.AddCoin(score - lastScore);
		lastScore = score;
	}

}
