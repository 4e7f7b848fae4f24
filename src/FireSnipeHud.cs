/*
 * Shows fire and snipe buttons at the right edge of the screen, sized from the screen dimensions,
 * and turns on the matching GameObject when a new touch lands on one. Awake builds every rect
 * once. OnGUI draws the buttons from rect_fire and rect_reload. LateUpdate tests touches against
 * the bottom-origin copies of those rects.
 */
using UnityEngine;

[System.Serializable]
public class FireSnipeHud : MonoBehaviour
{
	public GUISkin guiSkin;
	public GameObject fire;
	public GameObject snipe;
	private Vector2 fire_button;
	private Rect rect_fire;
	private Rect rect_fire2;
	private Rect rect_reload;
	private Rect rect_reload2;

	public virtual void Awake (){
		// Integer division sizes the fire button at one eighth of the width and one fifth of the
		// height, so a 1280x800 screen gives 160x160.
		fire_button.x = Screen.width / 8;
		fire_button.y = Screen.height / 5;

		// The rect_* rects are GUI coordinates with a top-left origin. Touch positions start
		// bottom-left, so touches are tested against rect_fire2 and rect_reload2 instead.
		rect_fire = new Rect(Screen.width-fire_button.x-(Screen.width/40), Screen.height-fire_button.y-(Screen.height/40), fire_button.x, fire_button.y);
		// Same column as rect_fire, with y measured from the bottom: on 800 high, rect_fire spans
		// y 620–780 from the top, which is 20–180 from the bottom.
		rect_fire2 = new Rect(Screen.width-fire_button.x-(Screen.width/40), (Screen.height/40), fire_button.x, fire_button.y);

		rect_reload = new Rect(Screen.width-(Screen.width/10)-(Screen.width/40), Screen.height/2, (Screen.width/11.5F), Screen.height/8);
		// Mirrors rect_reload, which spans 400–500 from the top on an 800 high screen, into
		// 300–400 from the bottom.
		rect_reload2 = new Rect(Screen.width-(Screen.width/10)-(Screen.width/40), Screen.height/2-(Screen.height/8), (Screen.width/11.5F), Screen.height/8);
	}

	public virtual void LateUpdate (){
		if(Input.touchCount!=0){
			for(int i=0;i<Input.touchCount;i++){
				var touch =Input.GetTouch(i);
				// Only the Began phase counts, so a held finger triggers once. This code only
				// activates the objects and never deactivates them.
				if(rect_fire2.Contains(touch.position)&&touch.phase == TouchPhase.Began){
					fire.SetActive(true);
				}
				if(rect_reload2.Contains(touch.position)&&touch.phase == TouchPhase.Began){
					snipe.SetActive(true);
				}
			}
		}
	}
	
	public virtual void OnGUI (){
		// The button's return value is not used; presses come from the touch test in LateUpdate.
		if(GUI.Button(rect_fire, string.Empty, guiSkin.customStyles[0])){
			
		}
		
		if(GUI.Button(rect_reload, string.Empty, guiSkin.customStyles[1])){
			
		}
	}
}
