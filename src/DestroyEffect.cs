using UnityEngine;

[System.Serializable]
public class DestroyEffect : MonoBehaviour {

	// Update is called once per frame
	public void Update () {

           // Any of the preview keys (Z, X, C) removes this object, so pressing one clears the
           // current effect.
           if (Input.GetKeyDown("x") || Input.GetKeyDown("z") || Input.GetKeyDown("c"))
            Destroy(gameObject);
	}
}
