/*
 * Each Update copies a live value into this object's TextMesh, chosen by the inspector bools:
 * playerenter's static points, score or enemy count, or the saved float "point". The shop flag
 * instead fills two UI Text fields with saved stars and medals. levelupdate stores the number of
 * the loaded levelN scene under "level".
 */
using UnityEngine;
using UnityEngine.UI;
public class textshow : MonoBehaviour {
	public bool point;
	public bool score;
	public bool enemy;
	public bool currentgems;
	public bool currentStarsShop;
	TextMesh text;
	public Text currentStars;
	float num;
	public Text currentMedals;
	// Use this for initialization
	void Start () {
		text=GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		// The checks are independent, so if several flags are set the last matching one decides
		// the TextMesh text each frame.
		if(point){text.text=playerenter.points.ToString();}
		if(score){text.text=playerenter.score.ToString();}
		if(enemy){text.text=playerenter.enemy.ToString();}
		if(currentgems){text.text=PlayerPrefs.GetFloat("point").ToString();}
		if(currentStarsShop)
			{
				currentStars.text = PlayerPrefs.GetFloat("point").ToString();
				currentMedals.text = (PlayerPrefsManager.GetPlayerMedals()).ToString();
			}
	}
		
	void levelupdate()
		{
			// Each check only raises the stored value: in level3 a saved 1 becomes 3, while a
			// saved 5 stays 5, so progress never goes backwards.
			if(Application.loadedLevelName=="level1"&&PlayerPrefs.GetInt("level")<1)
			  {PlayerPrefs.SetInt("level",1);}
		      if(Application.loadedLevelName=="level2"&&PlayerPrefs.GetInt("level")<2)
		      	{PlayerPrefs.SetInt("level",2);}
		      if(Application.loadedLevelName=="level3"&&PlayerPrefs.GetInt("level")<3)
		      	{PlayerPrefs.SetInt("level",3);}
		      if(Application.loadedLevelName=="level4"&&PlayerPrefs.GetInt("level")<4)
		      	{PlayerPrefs.SetInt("level",4);}
		      if(Application.loadedLevelName=="level5"&&PlayerPrefs.GetInt("level")<5)
		      	{PlayerPrefs.SetInt("level",5);}
		      if(Application.loadedLevelName=="level6"&&PlayerPrefs.GetInt("level")<6)
		      	{PlayerPrefs.SetInt("level",6);}
		      if(Application.loadedLevelName=="level7"&&PlayerPrefs.GetInt("level")<7)
		      	{PlayerPrefs.SetInt("level",7);}
		      if(Application.loadedLevelName=="level8"&&PlayerPrefs.GetInt("level")<8)
		      	{PlayerPrefs.SetInt("level",8);}
		      if(Application.loadedLevelName=="level9"&&PlayerPrefs.GetInt("level")<9)
		      	{PlayerPrefs.SetInt("level",9);}
		      if(Application.loadedLevelName=="level10"&&PlayerPrefs.GetInt("level")<10)
		      	{PlayerPrefs.SetInt("level",10);}
		}
}
