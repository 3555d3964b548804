// HomeSwitch in the example's scene, driven by messages and frames as the example drives it.
// Time and Application are static, so every test sets what it checks.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a fresh scene in its field initializer, sends messages to the main camera by
/// name as the example does, runs frames through Scene.Frames, and checks camera transforms,
/// emitter renderers and colors, and the static Time and Application values. Older scenes stay in
/// GameObject's list, but FindGameObjectWithTag returns the newest active match, so lookups reach
/// this test's emitters.
/// </summary>
public class HomeSwitchTests {

	readonly GameObject cam = Scene.Build ();

	HomeSwitch Script {
		get { return cam.GetComponent<HomeSwitch> (); }
	}

	// With camSpeed 1 one frame puts the camera on its target: x -9.8 + (offset - 0.5) * 6
	float PanTo (params string[] messages) {
		Script.camSpeed = 1f;
		// The camera stays still after SetCamOffset until Touch yes, so panning is switched on
		// before any message runs.
		cam.SendMessage ("Touch", "yes");
		foreach (string m in messages) {
			// Every message must carry an argument, or w[1] is out of range; PanTo() with none
			// only touches and runs one frame.
			string[] w = m.Split (' ');
			cam.SendMessage (w[0], w[1]);
		}
		Scene.Frames (cam, 1);
		return cam.transform.position.x;
	}

	[Fact]
	public void PanEasesBothCamerasAfterTouch () {
		cam.SendMessage ("SetCamOffset", "1.0");
		Scene.Frames (cam, 10);
		Assert.Equal (-9.8f, cam.transform.position.x);

		cam.SendMessage ("Touch", "yes");
		Scene.Frames (cam, 100);
		// Offset 1.0 puts the target at -9.8 + 0.5 * 6 = -6.8, 3 away; the test expects the gap to
		// shrink by 0.995 each frame, so about 1.817 remains, x ≈ -8.617. The back camera starts
		// 0.3 lower.
		float left = 3f * (float)System.Math.Pow (0.995, 100);
		Assert.Equal (-6.8f - left, cam.transform.position.x, 3);
		Assert.Equal (-7.1f - left, Script.go.transform.position.x, 3);
		Assert.Equal (-33.77f, cam.transform.position.z);

		// Touch no freezes the camera across later frames.
		cam.SendMessage ("Touch", "no");
		float held = cam.transform.position.x;
		Scene.Frames (cam, 10);
		Assert.Equal (held, cam.transform.position.x);
	}

	[Fact]
	public void SwipesStepTheOffset () {
		// The three calls share one offset: -12.8 means offset 0, then each LEFT steps by 0.5.
		Assert.Equal (-12.8f, PanTo ("SetSimulateCamOffset RIGHT"), 3);
		Assert.Equal (-9.8f, PanTo ("SetSimulateCamOffset LEFT"), 3);
		Assert.Equal (-6.8f, PanTo ("SetSimulateCamOffset LEFT"), 3);
	}

	// One step a call both ways; values outside 0..1 stay
	[Theory]
	[InlineData ("1.0", "RIGHT", -9.8f)]
	[InlineData ("0.0", "LEFT", -9.8f)]
	[InlineData ("1.5", "RIGHT", -3.8f)]
	[InlineData ("-0.5", "LEFT", -15.8f)]
	public void SwipeRules (string offset, string swipe, float x) {
		// Offset 1.5 gives -9.8 + 1.0 * 6 = -3.8.
		Assert.Equal (x, PanTo ("SetCamOffset " + offset, "SetSimulateCamOffset " + swipe), 3);
	}

	[Fact]
	public void AngleTurnsBothCamerasAndPansOnZ () {
		cam.SendMessage ("Angle", "yes");
		cam.SendMessage ("Angle", "yes");
		Assert.Equal (Quaternion.Euler (-90, 0, -90), cam.transform.rotation);
		Assert.Equal (Quaternion.Euler (90, 0, -90), Script.go.transform.rotation);
		// With Angle on, x stays and z gets the 3 of pan instead.
		Assert.Equal (-9.8f, PanTo ("SetCamOffset 1.0"));
		Assert.Equal (-30.77f, cam.transform.position.z, 3);

		cam.SendMessage ("Angle", "no");
		Assert.Equal (Quaternion.Euler (270, 0, 0), cam.transform.rotation);
		Assert.Equal (Quaternion.Euler (90, 0, 0), Script.go.transform.rotation);
		// Offset 1.0 is still held, so x pans to -6.8.
		Assert.Equal (-6.8f, PanTo (), 3);
	}

	[Fact]
	public void AnimationTypeSetsAllEmitterMaterials () {
		cam.SendMessage ("AnimationType", "3");
		// An AnimationType of 8 leaves material c from 3.
		cam.SendMessage ("AnimationType", "8");
		foreach (string t in new[] { "Left", "Right", "Center" }) {
			Assert.Equal ("c", GameObject.FindGameObjectWithTag (t).renderer.material.name);
		}
	}

	// Names are case-sensitive, and an unknown one gives red
	[Theory]
	[InlineData ("LeftColor", "Left")]
	[InlineData ("RightColor", "Right")]
	[InlineData ("CenterColor", "Center")]
	public void ColorByName (string message, string tag) {
		ParticleSystem p = GameObject.FindGameObjectWithTag (tag).GetComponent<ParticleSystem> ();
		cam.SendMessage (message, "Blue");
		Assert.Equal (new Color (0f, .078431375f, 1f, 1f), p.startColor);
		cam.SendMessage (message, "blue");
		Assert.Equal (new Color (1f, 0f, 0f, 1f), p.startColor);
	}

	[Theory]
	[InlineData ("Left")]
	[InlineData ("Right")]
	[InlineData ("Center")]
	public void ShowAndHideEmitter (string tag) {
		Renderer r = GameObject.FindGameObjectWithTag (tag).renderer;
		cam.SendMessage (tag, "no");
		Assert.False (r.enabled);
		cam.SendMessage (tag, "yes");
		Assert.True (r.enabled);
	}

	[Fact]
	public void SetTimeAndFrameRate () {
		cam.SendMessage ("SetTime", "slow");
		cam.SendMessage ("FrameRate", "ten");
		Assert.Equal (0.5f, Time.timeScale);
		Assert.Equal (10, Application.targetFrameRate);

		// Unknown words leave both values as they were.
		cam.SendMessage ("SetTime", "slower");
		cam.SendMessage ("FrameRate", "five");
		Assert.Equal (0.5f, Time.timeScale);
		Assert.Equal (10, Application.targetFrameRate);
	}

	[Fact]
	public void BackCamTurnsOffAndOn () {
		cam.SendMessage ("BackCam", "no");
		Assert.False (Script.go.activeSelf);
		cam.SendMessage ("BackCam", "yes");
		Assert.True (Script.go.activeSelf);
	}
}
