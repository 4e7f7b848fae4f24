/*
 * Holds the shared game state, starting at 1. When the state becomes 9, FixedUpdate moves it to 10
 * and activates game_over.
 */
using UnityEngine;

[System.Serializable]
public class Main_flow : MonoBehaviour
{
	public static int game_state;
	public GameObject game_over;

	public virtual void Start (){
	
		game_state = 1;

	}
	
	public virtual void FixedUpdate (){
		
		if (game_state == 9) {
			game_state = 10;
			game_over.SetActive(true);
		}
	}
}
