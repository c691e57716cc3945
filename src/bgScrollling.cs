using UnityEngine;

// Scrolls the texture of a renderer's material at a specified speed.

public class bgScrollling : MonoBehaviour {
	
	public float speed;   // The speed at which the texture will be scrolled.

	private Vector2 savedOffset;    // The offset of the renderer's texture 
	// when the script was enabled.
	
	void Start() {
		// Save the offset of the renderer's texture when the script 
		// starts.
		
		// Note that the texture's offset must be saved here and not when 
		// OnEnable() is called because all texture offsets are reset after 
		// recompilation of the code (for example when you enter play 
		// mode).
		
		savedOffset = 
			GetComponent<Renderer>().sharedMaterial.GetTextureOffset ("_MainTex");
		// Start also needs objects named collision and partical1 with particle systems; Find
		// returns null for a missing one, and Start throws.
		var collisionParticles = GameObject.Find ("collision").GetComponent<ParticleSystem> ();


		// Sorting order 50 draws these particles over renderers with lower orders.
		collisionParticles.GetComponent<Renderer>().sortingOrder = 50;

		GameObject.Find("collision").GetComponent<ParticleSystem>().Play ();
		var particles1 = GameObject.Find ("partical1").GetComponent<ParticleSystem> ();

		particles1.GetComponent<Renderer>().sortingOrder = 50;
		GameObject.Find("partical1").GetComponent<ParticleSystem>().Play ();
		
	}

	/// <summary>
	/// sharedMaterial edits the asset used by every renderer that shares it, which is why OnDisable
	/// restores the saved offset.
	/// </summary>
	void Update() {
		// UV coordinates are in the range from 0 to 1 and a texture is 
		// repeated when UV coordinates leave this range.
		// The Repeat() function returns the value of t modulo length.





		float x = Mathf.Repeat(Time.time * speed , 1);    // The horizontal
		// scrolling is 
		// derived from the 
		// current time and 
		// the movement 
		// speed.
		Debug.Log ("X1 :" + x);
		// With speed 0.1 at time 12.5, x is Repeat(1.25, 1) = 0.25.
		Vector2 offset = new Vector2(
			x, 0              // The vertical scrolling is zero.
			);
		
		// Apply the resulting offset to the renderer's material.
		
		GetComponent<Renderer>().sharedMaterial.
			SetTextureOffset ("_MainTex", offset);


	}

	void OnDisable() {
		// When the script is disabled we just set the original offset to the 
		// material.
		
		GetComponent<Renderer>().sharedMaterial.
			SetTextureOffset ("_MainTex", savedOffset);
	}
}
