using UnityEngine;

/// <summary>
/// Holds a level id and a test flag set in the inspector.
/// </summary>
public class ExportLevelId : MonoBehaviour {

    public bool isRunTest = false;

    public int levelId = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}   
}
