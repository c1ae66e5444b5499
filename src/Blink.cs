/*
 * Flashes a cyan rim on child renderers that use the CharacterUnlit shader. BlinkNow resets the
 * timer and enables the component, and Update fades the rim each frame. Once t reaches max, Update
 * sets the rim to black at strength 3 and disables itself.
 */
using UnityEngine;

public class Blink : MonoBehaviour {

	public float speed = 1.0f;
	public float max = 0.4f;
	public float middle = 0.15f;

	bool animate;
	Renderer[] renders;

	float t = 1;

	void Start () {
		renders = GetComponentsInChildren<Renderer>(true);
		enabled = false;
	}

    public bool IsBlink { get { return animate; } }
	
	void Update () {
		if (!animate) 
			return;

		if (t < max) {
			t = t + Time.deltaTime * speed;
			foreach (Renderer r in renders) {
				if (r != null && r.material.shader.name == "CharacterUnlit") {					
					// Below middle, a stays 1. With the defaults at t = 0.3, a = 1 - 0.75 = 0.25,
					// so the rim dims and its strength rises to 2.625.
					float a = 1 - (t < middle ? 0 : t /max);
					r.material.SetColor ("_Rim_Color", new Color(0.34f*a, 0.95f*a, a));
					r.material.SetFloat ("_Rim_Strength", 1.5f + 1.5f * (1-a));
				}
			}
		} else {
			foreach (Renderer r in renders) {
				if (r != null && r.material.shader.name == "CharacterUnlit") {
					r.material.SetColor ("_Rim_Color", new Color(0, 0, 0));
					r.material.SetFloat ("_Rim_Strength", 3f);
				}
			}
			animate = false;
			enabled = false;
		}
	}
	
	public void BlinkNow() {

		t = 0;
		animate = true;
		enabled = true;
	}
}
