/*
 * Draws the main menu in a 1280x800 virtual space: a half-transparent black overlay, a title
 * texture and a start button that loads the "mountain" scene. Update uses the same countdown and
 * state-9 logic as GameOverHud, but with a one second timer. It only runs while the static
 * Main_flow.game_state is 1. Escape quits the application.
 */
using UnityEngine;

[System.Serializable]
public class main_menu : MonoBehaviour
{
	private float Swidth;
	private float Sheight;
	public GUISkin gui_skin;
	
	public Texture bg;
	public Texture start_btn;
	
	public Texture white;
	
	private float time_count = 0;
		
	public virtual void Start (){
		Swidth = 1280;
		Sheight = 800;
		
		PlayerPrefs.SetInt("Local_Score",0);
		
		// When the state is 1, the timer drops below zero after about one second.
		time_count = 1;
	}
	
	public virtual void Update (){
		if(Main_flow.game_state==1)time_count -= Time.deltaTime;
		
		if(time_count<0 && Main_flow.game_state==1){
			time_count = 0;
			Main_flow.game_state = 9;
			
			// Expects a FireSnipeHud on the same GameObject.
			gameObject.GetComponent<FireSnipeHud>().enabled = false;
			
			if(PlayerPrefs.GetInt("Local_Score")>PlayerPrefs.GetInt("High_Score")){
				PlayerPrefs.SetInt("High_Score",PlayerPrefs.GetInt("Local_Score"));
			}			
		}
		
		if(Input.GetKey("escape")) Application.Quit();
	}
	
	public virtual void OnGUI (){
		AutoResize((int)Swidth, (int)Sheight);
		
		GUI.color = Color.black;
		var alpha2 = 0.50F;
		var color2 = GUI.color;
		color2.a = alpha2;
		GUI.color=color2;
		// The white texture is tinted black at 0.5 alpha, dimming everything behind the menu.
		GUI.DrawTexture(new Rect(0, 0, Swidth, Sheight), white);
		
		var alpha = 1;
		var color = GUI.color;
		color.a = alpha;
		GUI.color=color;
		GUI.color = Color.white;
		// The title is centred horizontally and vertically centred on one sixth of the height,
		// about y=133 in virtual units.
		GUI.DrawTexture(new Rect(Swidth/2 - bg.width/2, (Sheight/6) - bg.height/2, bg.width, bg.height), bg);
		
		// The start button is centred horizontally with its centre 200 units below the middle, at
		// y=600.
		if(GUI.Button(new Rect(Swidth/2 - start_btn.width/2, Sheight/2 - (start_btn.height/2) + 200, start_btn.width, start_btn.height),string.Empty, gui_skin.customStyles[4])){
			
			Application.LoadLevel("mountain");
		}
	}
	
	//auto screen resizer
	static public void AutoResize(int screenWidth,int  screenHeight) {
		Vector2 rs = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rs.x,rs.y, 1));
	}
}
