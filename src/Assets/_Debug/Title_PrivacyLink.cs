/*
 * Opens an external web page when a left click lands on this object's own 2D collider, checked
 * each frame in world space.
 */
using UnityEngine;

public class Title_PrivacyLink : MonoBehaviour {


	Vector2 tp;

	Collider2D col;


	void Update(){
		if(Input.GetMouseButtonDown(0)){
			tp = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
			col = Physics2D.OverlapPoint(tp);
			if(col != null && col.gameObject == gameObject){
				Application.OpenURL("https://developer.example/unity/privacy");
			}
		}
	}
}
