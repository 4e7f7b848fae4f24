/*
 * Runs a 90 second round timer while Main_flow.game_state is 1. When the timer ends it sets the
 * state to 9, disables FireSnipeHud and saves a new best score. Main_flow then moves the state to
 * 10. OnGUI draws the time and score during play and a game-over panel with restart and menu
 * buttons in state 10. All layout uses a 1280x800 virtual space scaled by AutoResize. Escape loads
 * scene 0.
 */
using UnityEngine;

[System.Serializable]
public class GameOverHud : MonoBehaviour
{
	private float Swidth;
	private float Sheight;
	public GUISkin gui_skin;
	private float time_count = 0;

	public Texture bg;
	public Texture score_bg;
	
	public Texture gameover_bg;
	public Texture go_text;
	public Texture go_bg;

	public Texture restart_btn;
	public Texture main_btn;
	
	public virtual void Start (){
		Swidth = 1280;
		Sheight = 800;
		
		// The score is reset whenever this component starts.
		PlayerPrefs.SetInt("Local_Score",0);
		
		time_count = 90;
	}
	
	public virtual void Update (){
		if(Main_flow.game_state==1)time_count -= Time.deltaTime;
		
		// Clamping to 0 keeps the display at "0.0". Changing the state to 9 stops this branch from
		// running again.
		if(time_count<0 && Main_flow.game_state==1){
			time_count = 0;
			Main_flow.game_state = 9;
			
			// Expects a FireSnipeHud on the same GameObject, which stops its touch handling.
			gameObject.GetComponent<FireSnipeHud>().enabled = false;
			
			// Only a strictly higher score is written, and an unset High_Score reads as 0.
			if(PlayerPrefs.GetInt("Local_Score")>PlayerPrefs.GetInt("High_Score")){
				PlayerPrefs.SetInt("High_Score",PlayerPrefs.GetInt("Local_Score"));
			}			
		}
		
		if(Input.GetKey("escape")) Application.LoadLevel(0);
	}
	
	public virtual void OnGUI (){
		// Must run before any drawing so the virtual 1280x800 rects are scaled to the real screen.
		AutoResize((int)Swidth, (int)Sheight);
		
		
		if(Main_flow.game_state == 1){
			
			GUI.Button(new Rect(50, 50, score_bg.width, score_bg.height), "Time Left: "+time_count.ToString("F1"), gui_skin.customStyles[2]);
			GUI.Button(new Rect(50, 150, score_bg.width/1.3F, score_bg.height), "Score: "+ PlayerPrefs.GetInt("Local_Score"), gui_skin.customStyles[2]);
		}
		else if(Main_flow.game_state == 10){
			
			// Draws bg tinted black at 0.9 alpha to dim the scene behind the panel.
			GUI.color = Color.black;
			var alpha2 = 0.9F;
			var color2 = GUI.color;
			color2.a = alpha2;
			GUI.color=color2;
			GUI.DrawTexture(new Rect(0, 0, Swidth, Sheight), bg);
			
			var alpha = 1;
			var color = GUI.color;
			color.a = alpha;
			GUI.color=color;
			// Resets the tint to opaque white so the textures below draw in their own colours.
			GUI.color = Color.white;
				
			GUI.DrawTexture(new Rect(Swidth/2 - gameover_bg.width/2, Sheight/2 - gameover_bg.height/2, gameover_bg.width, gameover_bg.height), gameover_bg);
			
			GUI.DrawTexture(new Rect(Swidth/2 - go_text.width/2, (Sheight/4) - go_text.height/2, go_text.width, go_text.height), go_text);
			
			GUI.Label(new Rect(Swidth/2 - 120, 320, score_bg.width/1.3F, score_bg.height), "Score: "+ PlayerPrefs.GetInt("Local_Score"), gui_skin.customStyles[6]);
			GUI.Label(new Rect(Swidth/2 - 200, 370, 10, 10), "Best Score: "+ PlayerPrefs.GetInt("High_Score"), gui_skin.customStyles[6]);
			
			if(GUI.Button(new Rect((Swidth/2 - 150) - restart_btn.width/2, (Sheight/2 + 100) - restart_btn.height/2, restart_btn.width, restart_btn.height),string.Empty, gui_skin.customStyles[3])){
				// Reloads the current scene, which restarts the timer and score.
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect((Swidth/2 + 150) - main_btn.width/2, (Sheight/2+ 100) - main_btn.height/2, main_btn.width, main_btn.height),string.Empty, gui_skin.customStyles[5])){
				Application.LoadLevel(0);
			}
		}
	}
	
	//auto screen resizer
	static public void AutoResize(int screenWidth,int  screenHeight) {
		// On a 1920x1080 screen the scale is (1.5, 1.35), so a rect at x=50 draws at x=75.
		Vector2 rs = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rs.x,rs.y, 1));
	}
}
