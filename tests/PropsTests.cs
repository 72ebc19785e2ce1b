/*
 * Checks small props one at a time. Each prop is built inactive by Make, started by Run, and
 * driven with Host's collisions, clicks, frames, camera blits and accelerometer input. Clones
 * counts untagged objects whose names end in "(Clone)", which is how the spawned debris is found.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PropsTests : Scene {
	static int Clones() { return GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name.EndsWith("(Clone)")); }

	[Fact]
	public void HitBreaksOnlyAboveTwentyFive() {
		// A collision vector of length 25 leaves the object whole, while (0,20,20), about 28.3
		// long, destroys it and spawns debris at (1,2,3).
		var h = Run(Make<Hit>(x => { x.DestroyedObject = Go("debris"); x.transform.position = new Vector3(1, 2, 3); }));
		Host.Collide(h.gameObject, new Collision(new Vector3(0, 25, 0)));
		Assert.True(h.gameObject && Clones() == 0);
		Host.Collide(h.gameObject, new Collision(new Vector3(0, 20, 20)));
		Assert.True(h.gameObject == null);
		Near(new Vector3(1, 2, 3), GameObject.Find("debris(Clone)").transform.position);
		var bare = Make<Hit>();
		bare.DestroyedObject = null;
		// With no debris set, the object is still destroyed, and the clone count stays at the one
		// earlier debris.
		Host.Collide(Run(bare).gameObject, new Collision(new Vector3(30, 0, 0)));
		Assert.True(bare.gameObject == null && Clones() == 1);
	}

	[Fact]
	public void ClickPushesBackAndLetsItFall() {
		// Gravity is off, so the idle second shows the object holding still until the click turns
		// gravity on and pushes it back.
		var f = Run(Make<Force>(x => x.gameObject.AddComponent<Rigidbody>().useGravity = false));
		Host.Run(1);
		Near(Vector3.zero, f.transform.position);
		Host.Click(f.gameObject);
		Host.Run(0.5f);
		Assert.True(f.rigidbody.useGravity && f.transform.position.z < -5 && f.transform.position.y < -1);
	}

	[Fact]
	public void RotatorsTurnByTheirStepEachFrame() {
		var spin = Make<justRotate>();
		// The parent decides whether these turn: the copies under the named or tagged parent
		// rotate, and the bare copies stay put.
		spin.transform.parent = Go("FireArrow 1(Clone)").transform;
		var roll = Make<Rotating>();
		roll.transform.parent = Go("arrow", "arrow0").transform;
		var all = new Component[] { Make<RotateGun>(), Make<SelfRotate>(), Make<SelfRotate1>(), spin, Make<justRotate>(), roll, Make<Rotating>() };
		foreach (var c in all) c.gameObject.SetActive(true);
		Host.Run(10 / 60f);
		// These are ten frames' worth of each step; for example, 6° a frame gives 60°.
		float[][] turns = { new[] { 0f, 10, 0 }, new[] { 0f, -30, 0 }, new[] { 0f, 30, 0 }, new[] { 0f, 60, 0 }, new[] { 0f, 0, 0 }, new[] { 0f, 0, 60 }, new[] { 0f, 0, 0 } };
		for (int i = 0; i < all.Length; i++) Assert.True(all[i].transform.localRotation == Quaternion.Euler(turns[i][0], turns[i][1], turns[i][2]), all[i].GetType().Name);
	}

	[Fact]
	public void ShakerJumpsAroundForASecondThenRests() {
		var s = Make<shakerCS>();
		s.transform.parent = Go("holder", x: 100).transform;
		Run(s);
		for (int f = 0; f < 50; f++, Host.Step()) {
			Vector3 p = s.transform.localPosition;
			// For fifty frames the offset stays nonzero and within 0.7 of the parent.
			Assert.True(p.magnitude <= 0.7f && p.magnitude > 0);
		}
		Host.Run(0.3f);
		Near(new Vector3(7.089314f, 1.06163f, -30.49245f), s.transform.localPosition);
	}

	[Fact]
	public void EdgeDetectBlitsThroughItsMaterialWithTheSquaredThreshold() {
		var e = Run(Make<EdgeDetectEffect>(x => x.gameObject.AddComponent<Camera>()));
		e.GetComponent<Camera>().Render();
		var blit = Assert.Single(Host.Blits);
		Assert.Equal(0.04f, blit.material.GetFloat("_Treshold"), 5);
		// A null destination means the blit draws to the screen.
		Assert.True(blit.source != null && blit.destination == null);
	}

	[Fact]
	public void AccelerometerIsRawUntilCalibratedThenRelative() {
		Host.Acceleration = new Vector3(0.5f, -1, 0);
		Run(Make<AccelerometerCalibrator>());
		Near(Host.Acceleration, AccelerometerCalibrator.CalliberatedInput);
		AccelerometerCalibrator.Calliberate();
		Host.Acceleration = new Vector3(1, -1, 0.5f);
		Host.Step();
		// After calibrating at (0.5,-1,0), the reading (1,-1,0.5) comes out as the difference
		// (0.5,0,0.5).
		Near(new Vector3(0.5f, 0, 0.5f), AccelerometerCalibrator.CalliberatedInput);
	}
}
