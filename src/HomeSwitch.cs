/*
 * Takes string commands and applies them to the scene. Each LateUpdate it eases its own transform
 * and the `go` object toward a target set by camOffsetFactor, but only after Touch("yes") has set
 * allowed. The vertical flag, which Angle sets, chooses whether the movement is along x or along
 * z. Other calls swap materials and start colours on the particle systems tagged Left, Right and
 * Center, show or hide their renderers, and change the time scale, the target frame rate or
 * whether `go` is active.
 */
using UnityEngine;

public class HomeSwitch : MonoBehaviour {

	public float scaleFactor = 6.0f;
	/// <summary>
	/// 0.5 is the neutral value. The target offset is (camOffsetFactor - 0.5) * scaleFactor, so
	/// with scaleFactor 6 a factor of 0 gives -3 and a factor of 1 gives +3.
	/// </summary>
	private float camOffsetFactor = 0.5f;
	/// <summary>
	/// Used as the Lerp fraction once per LateUpdate and not scaled by deltaTime. Each frame covers
	/// 0.5% of the remaining distance, so the easing speed follows the frame rate.
	/// </summary>
	public float camSpeed = 0.005f;

	/// <summary>
	/// Base coordinates for the neutral offset. xpos and zpos are for this object, and x2pos and
	/// z2pos are for `go`, so both shift by the same amount from different bases.
	/// </summary>
	private float xpos = -9.8f;
	private float x2pos = -10.1f;
	private float zpos = -33.77f;
	private float z2pos = -33.1f;

	/// <summary>
	/// True means LateUpdate moves along x, false means along z. It starts true and only Angle
	/// changes it.
	/// </summary>
	private bool vertical = true;

	private Vector3 newPosition;
	private Vector3 newPosition2;

	public TextMesh touchCoord;
	/// <summary>
	/// When false, LateUpdate moves nothing, so both objects stay wherever the last eased frame
	/// left them.
	/// </summary>
	private bool allowed=false; 

	public GameObject go;
	public GameObject l;				

	public string time;
	private bool doit;

	// For AnimationType
	public Material a;
	public Material b;
	public Material c;
	public Material d;
	public Material e;
	public Material f;
	public Material g;

	/// <summary>
	/// Runs after all Update calls. Nothing happens until Touch has been called with "yes".
	/// </summary>
	void LateUpdate () {

		if (allowed==true) {

			// interpolate camera x offset when phone is vertical
			if(vertical){

				// adjust camera offset
				newPosition = new Vector3(xpos + ((camOffsetFactor-.5f)*scaleFactor), transform.position.y, transform.position.z);
				// Only x is recomputed, and y and z are kept. Because the fraction is fixed, the
				// position approaches the target geometrically and never lands on it exactly.
				// Example: factor 0 and scale 6 give a target x of -9.8 - 3 = -12.8.
				transform.position = Vector3.Lerp (transform.position, newPosition, camSpeed);
				
				// `go` gets the same offset added to its own base, so the two objects keep their x
				// spacing while they move.
				newPosition2 = new Vector3(x2pos + ((camOffsetFactor-.5f)*scaleFactor), go.transform.position.y, go.transform.position.z);
				go.transform.position = Vector3.Lerp(go.transform.position, newPosition2, camSpeed);
			}

			// interpolate camera z offset when phone is horizontal
			else{
				
				// move camera while swiping
				newPosition = new Vector3(transform.position.x, transform.position.y, zpos + ((camOffsetFactor-.5f)*scaleFactor));
				// In horizontal mode only z changes. Any x offset from vertical mode stays where
				// it was, because switching axes does not reset it.
				transform.position = Vector3.Lerp (transform.position, newPosition, camSpeed);
				
				newPosition2 = new Vector3(go.transform.position.x, go.transform.position.y,  z2pos + ((camOffsetFactor-.5f)*scaleFactor));
				go.transform.position = Vector3.Lerp(go.transform.position, newPosition2, camSpeed);
			}
		}
	}
	
	// Allow camera movement?
	public void Touch(string t) {
		// The match is exact and case-sensitive, so any other string, including null, stops
		// movement.
		if (t == "yes") {
			allowed = true;
		} else {
			allowed = false;
		}
	}

	/// <summary>
	/// "1" to "7" select materials a to g and apply the same one to all three tagged particle
	/// systems. Any other value changes nothing. Each tag must be on an active object that has a
	/// ParticleSystem, or the chained GetComponent access fails.
	/// </summary>
	public void AnimationType (string t) {

		if (t == "1") {
			GameObject.FindGameObjectWithTag ("Left").GetComponent<ParticleSystem> ().renderer.material = a;		
			GameObject.FindGameObjectWithTag ("Right").GetComponent<ParticleSystem> ().renderer.material = a;	
			GameObject.FindGameObjectWithTag ("Center").GetComponent<ParticleSystem> ().renderer.material = a;	
		}

		if (t == "2") {
			GameObject.FindGameObjectWithTag ("Left").GetComponent<ParticleSystem> ().renderer.material = b;		
			GameObject.FindGameObjectWithTag ("Right").GetComponent<ParticleSystem> ().renderer.material = b;	
			GameObject.FindGameObjectWithTag ("Center").GetComponent<ParticleSystem> ().renderer.material = b;	
		}

		if (t == "3") {
			GameObject.FindGameObjectWithTag ("Left").GetComponent<ParticleSystem> ().renderer.material = c;		
			GameObject.FindGameObjectWithTag ("Right").GetComponent<ParticleSystem> ().renderer.material = c;	
			GameObject.FindGameObjectWithTag ("Center").GetComponent<ParticleSystem> ().renderer.material = c;	
		}

		if (t == "4") {
			GameObject.FindGameObjectWithTag ("Left").GetComponent<ParticleSystem> ().renderer.material = d;		
			GameObject.FindGameObjectWithTag ("Right").GetComponent<ParticleSystem> ().renderer.material = d;	
			GameObject.FindGameObjectWithTag ("Center").GetComponent<ParticleSystem> ().renderer.material = d;	
		}

		if (t == "5") {
			GameObject.FindGameObjectWithTag ("Left").GetComponent<ParticleSystem> ().renderer.material = e;		
			GameObject.FindGameObjectWithTag ("Right").GetComponent<ParticleSystem> ().renderer.material = e;	
			GameObject.FindGameObjectWithTag ("Center").GetComponent<ParticleSystem> ().renderer.material = e;	
		}

		if (t == "6") {
			GameObject.FindGameObjectWithTag ("Left").GetComponent<ParticleSystem> ().renderer.material = f;		
			GameObject.FindGameObjectWithTag ("Right").GetComponent<ParticleSystem> ().renderer.material = f;	
			GameObject.FindGameObjectWithTag ("Center").GetComponent<ParticleSystem> ().renderer.material = f;	
		}

		if (t == "7") {
			GameObject.FindGameObjectWithTag ("Left").GetComponent<ParticleSystem> ().renderer.material = g;		
			GameObject.FindGameObjectWithTag ("Right").GetComponent<ParticleSystem> ().renderer.material = g;	
			GameObject.FindGameObjectWithTag ("Center").GetComponent<ParticleSystem> ().renderer.material = g;	
		}
	}

	// Set left particle colors
	public void LeftColor (string particlecolor) {
		
		// Red is the fallback, so unknown or misspelled names (the checks are case-sensitive) give
		// red. The ifs are independent, but the names are distinct, so at most one of them
		// matches.
		Color c = new Color(1f, 0f, 0f, 1f);
		
		// Change particle color
		if (particlecolor == "Orange") {
			c = new Color(1f, .49019608f, 0f, 1f);
		}
		
		if (particlecolor == "Green") {
			c = new Color(0f, 1f, 0f, 1f);
		}
		
		if (particlecolor == "Yellow") {
			c = new Color(1f, 1f, 0f, 1f);
		}
		
		if (particlecolor == "Lightblue") {
			c = new Color(0f, 1f, 1f, 1f);
		}
		
		if (particlecolor == "Blue") {
			c = new Color (0f, .078431375f, 1f, 1f);
		}
		
		if (particlecolor == "Pink") {
			c = new Color (.9764706f, .56078434f, .5882353f, 1f);
		}
		
		if (particlecolor == "Red") {
			c = new Color (1f, 0f, 0f, 1f);
		}
		
		if (particlecolor == "Black") {
			c = new Color (0f, 0f, 0f, 1f);
		}
		
		if (particlecolor == "White") {
			c = new Color (1f, 1f, 1f, 1f);
		}
		
		if (particlecolor == "Purple") {
			c = new Color (1f, 0f, .8627451f, 1.0f);
		}
		
		// startColor applies to particles emitted from now on. Particles already alive keep their
		// colour.
		GameObject.FindGameObjectWithTag("Left").GetComponent<ParticleSystem>().startColor = c;

	}
	
	// Right
	public void RightColor (string particlecolor) {

		// Same name-to-colour table and red fallback as LeftColor, applied to the Right-tagged
		// system.
		Color c = new Color(1f, 0f, 0f, 1f);

		// Change particle color
		if (particlecolor == "Orange") {
			c = new Color(1f, .49019608f, 0f, 1f);
		}
		
		if (particlecolor == "Green") {
			c = new Color(0f, 1f, 0f, 1f);
		}
		
		if (particlecolor == "Yellow") {
			c = new Color(1f, 1f, 0f, 1f);
		}
		
		if (particlecolor == "Lightblue") {
			c = new Color(0f, 1f, 1f, 1f);
		}
		
		if (particlecolor == "Blue") {
			c = new Color(0f, .078431375f, 1f, 1f);
		}
		
		if (particlecolor == "Pink") {
			c = new Color(.9764706f, .56078434f, .5882353f, 1f);
		}
		
		if (particlecolor == "Red") {
			c = new Color(1f, 0f, 0f, 1f);
		}
		
		if (particlecolor == "Black") {
			c = new Color(0f, 0f, 0f, 1f);
		}
		
		if (particlecolor == "White") {
			c = new Color(1f, 1f, 1f, 1f);
		}
		
		if (particlecolor == "Purple") {
			c = new Color(1f, 0f, .8627451f, 1.0f);
		}

		GameObject.FindGameObjectWithTag("Right").GetComponent<ParticleSystem>().startColor = c;
	}
	
	// Center
	public void CenterColor (string particlecolor) {
		
		// Same table again, applied to the Center-tagged system. A change to one colour must be
		// made in all three methods.
		Color c = new Color(1f, 0f, 0f, 1f);
		
		// Change particle color
		if (particlecolor == "Orange") {
			c = new Color(1f, .49019608f, 0f, 1f);
		}
		
		if (particlecolor == "Green") {
			c = new Color(0f, 1f, 0f, 1f);
		}
		
		if (particlecolor == "Yellow") {
			c = new Color(1f, 1f, 0f, 1f);
		}
		
		if (particlecolor == "Lightblue") {
			c = new Color(0f, 1f, 1f, 1f);
		}
		
		if (particlecolor == "Blue") {
			c = new Color(0f, .078431375f, 1f, 1f);
		}
		
		if (particlecolor == "Pink") {
			c = new Color(.9764706f, .56078434f, .5882353f, 1f);
		}
		
		if (particlecolor == "Red") {
			c = new Color(1f, 0f, 0f, 1f);
		}
		
		if (particlecolor == "Black") {
			c = new Color(0f, 0f, 0f, 1f);
		}
		
		if (particlecolor == "White") {
			c = new Color(1f, 1f, 1f, 1f);
		}
		
		if (particlecolor == "Purple") {
			c = new Color(1f, 0f, .8627451f, 1.0f);
		}
		
		GameObject.FindGameObjectWithTag("Center").GetComponent<ParticleSystem>().startColor = c;

	}

	// Time Scale
	public void SetTime (string time) {
		// "normal" maps to 0.8, and only "fast" gives real-time speed 1.0. Unrecognised strings
		// leave Time.timeScale unchanged.
		if (time == "veryslow") {
			Time.timeScale = 0.3f;
		}
		
		if (time == "slow") {
			Time.timeScale = 0.5f;
		}
		
		if (time == "normal") {
			Time.timeScale = 0.8f;
		}
		
		if (time == "fast") {
			Time.timeScale = 1.0f;
		}
		
		if (time == "veryfast") {
			Time.timeScale = 1.3f;
		}
	}

	// Frame Rate
	private void FrameRate (string s) {

		// Words map to frames per second. Any other string leaves Application.targetFrameRate as
		// it was.
		if (s == "thirty") {
			Application.targetFrameRate = 30;
		}
		
		else if (s == "twenty") {
			Application.targetFrameRate = 20;
		}
		
		else if (s == "ten") {
			Application.targetFrameRate = 10;
		}
		
		else if (s == "fifty") {
			Application.targetFrameRate = 50;
		}
		
		else if (s == "forty") {
			Application.targetFrameRate = 40;
		}
		
		else if (s == "sixty") {
			Application.targetFrameRate = 60;
		}

	}

	// Set camera offset
	public void SetCamOffset (string offset) {
		// The parse uses the current culture and does not clamp the value. On failure TryParse
		// writes 0, so bad text swings to the full negative offset. "2" would give (2 - 0.5) * 6 =
		// 9.
		float.TryParse (offset, out camOffsetFactor);
	}
	
	// Simulate camera offset
	public void SetSimulateCamOffset (string swipe) {
		// The factor steps between three stops: 0, 0.5 and 1. RIGHT moves one stop toward 0.
		// Values strictly between 0.49 and 0.51 count as centre. Once the first if has set 0.0,
		// the second test fails, so one call moves at most one stop.
		if (swipe == "RIGHT") {
			if (camOffsetFactor > .49f && camOffsetFactor < .51f) {
				SetCamOffset ("0.0");
			}

			if (camOffsetFactor >= .51f && camOffsetFactor <= 1.0f) {
				SetCamOffset ("0.5");
			}
		}
		
		// LEFT mirrors RIGHT and moves toward 1. A factor above 1 or below 0 matches neither test
		// and stays as it is.
		if (swipe == "LEFT") {

			if (camOffsetFactor > .49f && camOffsetFactor < .51f) {
				SetCamOffset ("1.0");
			}
			
			if (camOffsetFactor >= 0.0f && camOffsetFactor <= .49f) {
				SetCamOffset ("0.5");
			}
		}
	}

	// Set Center active
	public void Center(string opt) {

		// Only the renderer is switched, so the tagged object stays active and its other
		// components keep running.
		if (opt == "yes") {
			GameObject.FindGameObjectWithTag ("Center").renderer.enabled = true;
		}
		
		else {
			GameObject.FindGameObjectWithTag ("Center").renderer.enabled = false;
		}
	}
	
	// Set Left active
	public void Left(string opt) {
		
		if (opt == "yes") {
			GameObject.FindGameObjectWithTag ("Left").renderer.enabled = true;
		}
		
		else {
			GameObject.FindGameObjectWithTag ("Left").renderer.enabled = false;
		}
	}
	
	// Set Right active
	public void Right(string opt) {
		
		if (opt == "yes") {
			GameObject.FindGameObjectWithTag ("Right").renderer.enabled = true;
		}
		
		else {
			GameObject.FindGameObjectWithTag ("Right").renderer.enabled = false;
		}
	}

	// Angle Screen Mode
	public void Angle (string opt) {
		
		// "yes" rotates both objects for horizontal mode, which moves LateUpdate's easing to the z
		// axis. Strings other than "yes" or "no" leave the rotation and the mode unchanged.
		if (opt == "yes") {
			
			transform.rotation = Quaternion.Euler (-90, 0, -90);
			go.transform.rotation = Quaternion.Euler (90, 0, -90);
			
			vertical = false;
		} else if (opt == "no") {
			
			transform.rotation = Quaternion.Euler (270, 0, 0);
			go.transform.rotation = Quaternion.Euler (90, 0, 0);
			
			vertical = true;
		}
	}

	// Back Camera
	public void BackCam (string opt) {

		// LateUpdate keeps moving `go`'s transform even while it is inactive, so it is in the
		// right place when it is shown again.
		if (opt == "yes") {
			go.SetActive (true);
		} else {
			go.SetActive (false);
		}
	}
	
}
