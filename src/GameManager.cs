/*
 * Keeps score and kill count, with each AddScore call counting one kill, and GameOver switches any
 * GameUI found to Mode 1.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public int Score;
	public int Killed;
	public bool isDeathAds;
	void Start(){
		
		Score = 0;
		Killed = 0;
	}
	
	void Update () {
	
		
	}

	public void AddScore(int score){
		Score = Score + score;
		Killed ++;
	}
	
	void OnGUI(){
	}
	
	
	public void GameOver(){
		GameUI gameui = (GameUI)FindObjectOfType(typeof(GameUI));
		if(gameui){
			gameui.Mode = 1;
			
			if(isDeathAds){
				
				
				isDeathAds = false;
			}
		}
	}
	
}
