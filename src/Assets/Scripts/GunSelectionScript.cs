using UnityEngine;

public class GunSelectionScript : MonoBehaviour {
    public Texture bg;
    public GameObject gun;
    /// <summary>
    /// Reads Screen on every access, so the sizes follow resolution changes.
    /// </summary>
    private float SW { get { return Screen.width; } }
    private float SH { get { return Screen.height; } }
	// Use this for initialization
	void Start () {
	
	}
	
	 
	// Update is called once per frame
	void Update () {
	
	}
    void OnGUI()
    {
        // Stretches bg over the whole screen on every GUI pass.
        GUI.DrawTexture(new Rect(0, 0, SW, SH), bg);

    }
}
