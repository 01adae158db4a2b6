using UnityEngine;
using System.Collections;

[System.Serializable]
public class levelScript : MonoBehaviour {

	public string thisLevelButton;
	public int thisLevelNumber;
	public int currentLevelPref;

	public UISprite thisSprite;
	public GameObject loading;

	// Use this for initialization
	public virtual void Start () {
		// Read once here, so progress saved while this button exists is only seen through Update
		// if this field is changed elsewhere; a missing key yields 0, leaving only level 1 open.
		currentLevelPref = PlayerPrefs.GetInt("levelProgress");
		
		thisSprite = (UISprite)gameObject.GetComponent(typeof(UISprite));

		if (thisLevelNumber == 1) //unlocks the first level to start
			levelUnlocked();
	}
	
	// Update is called once per frame
	public virtual void Update () {

		if(thisLevelNumber <= currentLevelPref)
			levelUnlocked();

	}

	public virtual void levelUnlocked() {
		thisSprite.spriteName = thisLevelButton;
		gameObject.collider.enabled = true;
	}

	public virtual IEnumerator StartLevel() {
		loading.SetActive(true);
		yield return new WaitForSeconds(1);
		// thisLevelButton serves as both sprite name and scene name, so both must match.
		Application.LoadLevel(thisLevelButton); //the button name itself has the level code built in
	}
}
