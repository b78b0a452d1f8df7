using UnityEngine;

/// <summary>
/// Opens the first level as soon as this scene starts.
/// </summary>
public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Application.LoadLevel("Level1");
    }

	
	// Update is called once per frame
	void Update () {
		
	}
}
