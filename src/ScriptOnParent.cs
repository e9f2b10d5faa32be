using UnityEngine;

public class ScriptOnParent : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public virtual void onChildTriggerEnter(GameObject childGameObject, Collider2D other) {
	}
}
