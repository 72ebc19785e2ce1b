/*
 * Drives the enemy, soldier, patrol and vehicle scripts through simulated frames and checks where
 * they move, what they animate and when they shoot. Player builds a Player-tagged target with a
 * box collider that the enemies' rays can hit, an audio source and four hit clips. Soldier wires a
 * neweeen with an agent, patrol points, a firing mount and a bullet prefab before running it. Most
 * checks are sampled after a stretch of simulated time, so the expected values follow from speeds
 * and intervals.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Scene {
	static GameObject Player(float z) {
		var p = Go("Player", "Player", z: z);
		p.AddComponent<BoxCollider>();
		p.AddComponent<AudioSource>();
		p.AddComponent<DamageManager>().hitsound = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
		return p;
	}

	[Fact]
	public void EnemyFlashesItsMuzzleAndHitsThePlayerEveryShootingTime() {
		GameObject player = Player(10);
		var dm = player.GetComponent<DamageManager>();
		var muzzle = Go("muzzle");
		muzzle.AddComponent<ParticleSystem>();
		// Running clears the static flag without flashing the muzzle, so the flag is set again and
		// the next step makes the flash.
		EnemyInteligence.GetIntelligent = true;
		var e = Run(Make<EnemyInteligence>(x => { x.shootingTime = 1; x.muzzleEffect = muzzle; }));
		Assert.True(!EnemyInteligence.GetIntelligent && Count("muzzle") == 0);
		EnemyInteligence.GetIntelligent = true;
		Host.Step();
		var flash = GameObject.Find("muzzle(Clone)");
		Assert.True(flash.transform.parent == e.muzzleEffectPlace.transform && flash.GetComponent<ParticleSystem>().enableEmission);
		Near(new Vector3(0, 0, 1), flash.transform.forward);
		// With shootingTime 1, the first hit lands within 1.1 s and each further second costs one
		// more point of hp.
		Host.Run(1.1f);
		Assert.Equal(99, dm.hp);
		Host.Run(1);
		Assert.Equal(98, dm.hp);
		var source = player.GetComponent<AudioSource>();
		// The hit sound must be playing and must be one of the first three of the four clips.
		Assert.True(source.isPlaying && System.Array.IndexOf(dm.hitsound, source.clip) is >= 0 and < 3);
		// A box at z = 5 stands between the enemy and the player at z = 10, and Physics.Raycast
		// reports only the nearest box, so no hit gets through.
		var wall = Go("wall", z: 5);
		wall.AddComponent<BoxCollider>();
		Host.Run(2);
		Assert.Equal(98, dm.hp);
		Object.Destroy(wall);
		// Moved far off to z = 1001, the player takes no hits either.
		player.transform.position = new Vector3(0, 0, 1001);
		Host.Run(2);
		Assert.Equal(98, dm.hp);
	}

	static neweeen Soldier(neweeen.Status status, params Vector3[] points) {
		Player(20);
		return Run(Make<neweeen>(n => {
			foreach (var t in new[] { typeof(NavMeshAgent), typeof(BoxCollider), typeof(Animation) }) n.gameObject.AddComponent(t);
			n.targettag = "Player";
			n.cruttentStatus = status;
			n.petrolpoints = points.Select(p => new GameObject("point") { transform = { position = p } }).ToArray();
			// Each patrol point gets one relaxing flag, all zero, so no point makes the soldier
			// stand unless a test sets it.
			n.relaxingpoint = new int[points.Length];
			n.firingpositionmain = Go("mount");
			n.firingposition = Go("aim");
			n.firingposition.transform.parent = n.firingpositionmain.transform;
			n.bullet = Go("bullet");
			n.accuracy = 5;
		}));
	}

	[Fact]
	public void SoldierPatrolsThePointsInOrderAndWraps() {
		var s = Soldier(neweeen.Status.petrol, new Vector3(0, 0, 3), new Vector3(3, 0, 3), new Vector3(3, 0, 0));
		var visits = new List<int>();
		for (int f = 0; f < 1200; f++) {
			Host.Step();
			// A visit is logged only when currentindex changes, so the list holds the order of
			// targets, not how long each took.
			if (visits.Count == 0 || visits.Last() != s.currentindex) visits.Add(s.currentindex);
		}
		Assert.Equal(new[] { 0, 1, 2, 0, 1, 2 }, visits.Take(6));
		Assert.True(s.animation.IsPlaying("RelaxedWalk") && s.GetComponent<NavMeshAgent>().speed == 1);
		// Renamed to commander, the same patrol is expected to switch to the Move_Walk225 clip.
		s.gameObject.name = "commander";
		Host.Run(0.1f);
		Assert.True(s.animation.IsPlaying("Move_Walk225"));
	}

	[Fact]
	public void RelaxedPatrolStandsAtARelaxingPointThenWalksOn() {
		var s = Soldier(neweeen.Status.relaxedpetrol, new Vector3(0, 0, 2), new Vector3(0, 0, 6));
		// Point 0 becomes a relaxing point where the soldier is to stand for 2 s.
		s.relaxingpoint[0] = 1;
		s.standwhilepetroltime = 2;
		var agent = s.GetComponent<NavMeshAgent>();
		Host.Run(2);
		Vector3 standing = s.transform.position;
		// While the soldier stands, the agent is disabled and the index already points at the next
		// point.
		Assert.True(!agent.enabled && s.animation.IsPlaying("Idle") && s.currentindex == 1);
		Host.Run(0.5f);
		Assert.True(agent.enabled && s.animation.IsPlaying("RelaxedWalk") && s.transform.position.z > standing.z);
	}

	[Fact]
	public void SoldierFiresOnArrivalAtANewPointOrItsHidingPlace() {
		var s = Soldier(neweeen.Status.changeingposition, Vector3.zero, new Vector3(0, 0, 5));
		Host.Run(0.5f);
		// Half a second in, the soldier is already walking to point 1.
		Assert.True(s.currentindex == 1 && s.animation.IsPlaying("walking"));
		Host.Run(1.5f);
		Assert.Equal(neweeen.Status.firing, s.cruttentStatus);
		// With hidingpoint moved to (5, 0, 5) and the status forced to runtohide, the soldier
		// crouch-runs there and goes back to firing once it arrives.
		s.hidingpoint.transform.position = new Vector3(5, 0, 5);
		s.cruttentStatus = neweeen.Status.runtohide;
		Host.Run(0.5f);
		Assert.True(s.animation.IsPlaying("CrouchRun") && s.cruttentStatus == neweeen.Status.runtohide);
		Host.Run(1.5f);
		Assert.Equal(neweeen.Status.firing, s.cruttentStatus);
	}

	[Fact]
	public void SoldierFiresFourShotsThenHidesThenFiresAgain() {
		var s = Soldier(neweeen.Status.firing);
		// With 0.55 s spacing and no shot at time zero, three shots fit in 2 s and the fourth
		// falls at 2.2 s, before the 2.3 s check.
		s.firingrate = 0.55f;
		Host.Run(2);
		Assert.Equal((3, neweeen.Status.firing), (Count("bullet"), s.cruttentStatus));
		Near(new Vector3(0, 0, 1), s.firingpositionmain.transform.forward);
		Assert.True(s.firingposition.transform.rotation == s.firingpositionmain.transform.rotation);
		Host.Run(0.3f);
		Assert.True(Count("bullet") == 4 && s.cruttentStatus == neweeen.Status.hiding && s.shotfired == 0);
		// At 8 s in it still crouches in hiding, and by 9 s it fires again.
		Host.Run(5.7f);
		Assert.True(s.animation.IsPlaying("Crouch") && s.cruttentStatus == neweeen.Status.hiding);
		Host.Run(1);
		Assert.Equal(neweeen.Status.firing, s.cruttentStatus);
		// Forced to idel, it stops its agent; forced to holdingcaptive, it plays Standing.
		s.cruttentStatus = neweeen.Status.idel;
		Host.Run(0.1f);
		Assert.True(s.animation.IsPlaying("Idle") && !s.GetComponent<NavMeshAgent>().enabled);
		s.cruttentStatus = neweeen.Status.holdingcaptive;
		Host.Run(0.1f);
		Assert.True(s.animation.IsPlaying("Standing"));
	}

	[Fact]
	public void SoldierTurnsToFaceThePlayer() {
		var s = Soldier(neweeen.Status.firing);
		// The player is raised to y = 3, yet the expected forward is level, so the turn ignores
		// height.
		GameObject.Find("Player").transform.position = new Vector3(10, 3, 0);
		Host.Run(3);
		Near(new Vector3(1, 0, 0), s.transform.forward);
	}

	[Fact]
	public void MoveToFallsWalksToItsGoalThenShoots() {
		var m = Make<MoveTo>(x => {
			x.gameObject.AddComponent<Animation>();
			x.gameObject.AddComponent<AudioSource>();
			x.Myself = x.transform;
			x.targetPosition = Go("goal", x: 5);
			x.target = Go("enemy", x: 5, z: 10).transform;
			x.ShootingSound = new AudioClip();
			x.transform.position = new Vector3(0, 2, 0);
		});
		// One with no Animation walks level toward a goal 3 units above the ground, and reaches it.
		var high = Make<MoveTo>(x => {
			x.gameObject.AddComponent<AudioSource>();
			x.targetPosition = Go("high", x: 5, z: 20);
			x.targetPosition.transform.position += 3 * Vector3.up;
			x.target = m.target;
			x.ShootingSound = m.ShootingSound;
			x.transform.position = new Vector3(0, 0, 20);
		});
		Run(m);
		Run(high);
		Host.Run(0.4f);
		// After 0.4 s the first mover has landed on y = 0 and is walking toward x = 5, without
		// shooting yet.
		Assert.True(m.transform.position.y == 0 && m.transform.position.x > 0 && m.animation.IsPlaying("walk"));
		Assert.False(m.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, high.transform.forward.y, 3);
		// A second fall starts from rest.
		m.transform.position += 2 * Vector3.up;
		// Lifted 2 units again, it must drop less than 0.1 in the next step, as a fall that starts
		// from rest does.
		Host.Step();
		Assert.True(m.transform.position.y > 1.9f);
		Host.Run(2);
		Assert.True(high.GetComponent<AudioSource>().isPlaying);
		// It stops 0.9 to 1 unit from the goal at (5, 0, 0) and turns toward the enemy at (5, 0,
		// 10), which lies along +z.
		Assert.InRange(Vector3.Distance(m.transform.position, m.targetPosition.transform.position), 0.9f, 1f);
		Near(new Vector3(0, 0, 1), m.transform.forward, 0.2f);
		var source = m.GetComponent<AudioSource>();
		Assert.True(source.isPlaying && source.clip == m.ShootingSound && m.animation.IsPlaying("walk"));
	}

	[Fact]
	public void CrocodileVisitsItsPointsInOrderAndStaysWithoutAny() {
		var points = new[] { Go("p0", z: 5), Go("p1", x: 5, z: 5), Go("p2", x: 5) }.Select(g => g.transform).ToArray();
		var c = Run(Make<Crocodilehandle>(x => { x.gameObject.AddComponent<NavMeshAgent>(); x.points = points; }));
		var agent = c.GetComponent<NavMeshAgent>();
		// NavMeshAgent.destination returns the agent's own position while unset, so a first entry
		// equal to points[0] means Run already set it.
		var visits = new List<Vector3> { agent.destination };
		for (int f = 0; f < 600; f++, Host.Step())
			if (Vector3.Distance(visits.Last(), agent.destination) > 0.1f) visits.Add(agent.destination);
		Assert.Equal(new[] { 0, 1, 2, 0 }.Select(i => points[i].position), visits.Take(4));
		// With no points, the crocodile must not move from (1, 0, 1).
		var still = Run(Make<Crocodilehandle>(x => { x.gameObject.AddComponent<NavMeshAgent>(); x.points = new Transform[0]; x.transform.position = new Vector3(1, 0, 1); }));
		Host.Run(1);
		Near(new Vector3(1, 0, 1), still.transform.position);
	}

	[Fact]
	public void MoveMeMovesAlongOneOfItsSixAxes() {
		var m = Run(Make<zenvobex.MoveMe>());
		var steps = new HashSet<(int, int, int)>();
		for (int f = 0; f < 3000; f++) {
			Vector3 before = m.transform.position;
			Host.Step();
			// Each step must move 1/60 of a unit along exactly one axis, in either direction, and
			// more than one direction must appear over 3000 steps.
			Vector3 d = (m.transform.position - before) * 60;
			Assert.Equal(1, d.magnitude, 3);
			steps.Add(((int)System.Math.Round(d.x), (int)System.Math.Round(d.y), (int)System.Math.Round(d.z)));
		}
		Assert.True(steps.Count > 1 && steps.All(s => System.Math.Abs(s.Item1) + System.Math.Abs(s.Item2) + System.Math.Abs(s.Item3) == 1));
	}

	[Fact]
	public void PlayerHealthStopsAtZeroAndDies() {
		// hp and isDead are static, so hp is set here, and a new PlayerHealth is expected to reset
		// both.
		PlayerHealth.hp = 100;
		var p = Run(Make<PlayerHealth>());
		p.ApplyDamage(60);
		Host.Step();
		Assert.True(PlayerHealth.hp == 40 && !PlayerHealth.isDead);
		p.ApplyDamage(40);
		// Damage past zero leaves hp at 0, not at -10.
		p.ApplyDamage(10);
		Host.Step();
		Assert.True(PlayerHealth.hp == 0 && PlayerHealth.isDead);
		Run(Make<PlayerHealth>());
		Assert.True(PlayerHealth.hp == 100 && !PlayerHealth.isDead);
	}

	[Fact]
	public void BusAndCarDriveAtTheirSpeed() {
		// Gravity is off, so only driving moves the bodies: in 1 s the bus covers 2 units along z
		// and the car 200 units along x.
		var b = Run(Make<bus>(x => x.gameObject.AddComponent<Rigidbody>().useGravity = false));
		var c = Run(Make<car>(x => x.gameObject.AddComponent<Rigidbody>().useGravity = false));
		Vector3 bus0 = b.transform.position, car0 = c.transform.position;
		Host.Run(1);
		Near(new Vector3(0, 0, 2), b.transform.position - bus0);
		Near(new Vector3(200, 0, 0), c.transform.position - car0, 0.01f);
	}
}
