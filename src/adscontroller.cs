/*
 * Activates one entry of ads at each start, cycling through them with an index stored under "ads".
 */
using UnityEngine;

[System.Serializable]
public class adscontroller : MonoBehaviour
{
	public GameObject[] ads;

	public virtual void Start (){
		ads[PlayerPrefs.GetInt ("ads")].SetActive(true);
		PlayerPrefs.SetInt("ads",PlayerPrefs.GetInt("ads")+1);
		// With three ads, showing index 2 stores 3, which is greater than 2, so it wraps to 0.
		if(PlayerPrefs.GetInt("ads")>ads.Length-1)PlayerPrefs.SetInt("ads",0);
	}
}
