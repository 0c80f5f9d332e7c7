/*
 * Tests drive the host's Run and Build and read back the status line or the engine's object list.
 * Each test starts a fresh session: the constructor resets every static field, empties the object
 * list and loads Menu. Waits run 0.1 s frames, so timings are checked at frame boundaries.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Host;

// The scripts as the example joins them, each test in a new play session.
public class GameTests {

	public GameTests () {
		// A new session resets the scripts' static fields.
		foreach (var f in typeof(GameController).Assembly.GetTypes ().SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where (f => !f.IsLiteral))
			f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
		// Clearing the list also drops objects that earlier tests kept across loads.
		Engine.objects.Clear ();
		Application.hasQuit = false;
		Engine.buildLevel = Build;
		Application.LoadLevel ("Menu");
	}

	[Fact]
	public void TheFirstGameControllerSurvivesLoadsAndCopiesDestroyThemselves () {
		var first = GameController.Controller;
		Application.LoadLevel ("Level1");
		// Exactly one GameController must remain after the load, and it must be the original one.
		Assert.Same (first.gameObject, Assert.Single (Engine.objects, o => o.name == "GameController"));
	}

	[Fact]
	public void PausedStopsTimePlayingStartsItAndOtherNamesThrow () {
		Run ("Transition ChangeState Paused");
		Assert.Contains ("timeScale 0", Run ("wait 0.1"));
		Run ("Transition ChangeState Playing");
		Assert.Contains ("timeScale 1", Run ("wait 0.1"));
		// The state name is case-sensitive: "paused" throws where "Paused" works.
		Assert.Throws<ArgumentException> (() => Get<Transition> ("Transition").ChangeState ("paused"));
	}

	[Fact]
	public void TheButtonSelectsPlayer2 () {
		Assert.Contains ("isPlayer2 True", Run ("Button setPlayer2"));
	}

	[Fact]
	public void ALevelFadesInOverTransitionTimeOfRealTimeEvenPaused () {
		Run ("Transition ChangeState Paused");
		// The fade runs on real time with transitionTime 1, so even while paused it reaches alpha
		// 0.50 after 5 frames and 0 by 12 frames, with timeScale still 0.
		Assert.Contains ("alpha 0.50", Run ("wait 0.5"));
		Assert.Contains ("timeScale 0 | alpha 0.00", Run ("wait 0.7"));
	}

	[Fact]
	public void ChangeSceneFadesOutLoadsPastFullAlphaPlayingThenFadesIn () {
		// This first waits out the Menu's own fade-in so that the fade-out starts from alpha 0.
		Run ("wait 1.2");
		Run ("Transition ChangeState Paused");
		Run ("Transition ChangeScene Level1");
		Assert.Contains ("level Menu", Run ("wait 0.9"));
		Assert.Contains ("level Level1 | state Playing", Run ("wait 0.3"));
		Assert.Contains ("timeScale 1 | alpha 0.00", Run ("wait 1.2"));
	}

	[Fact]
	public void QuitQuitsAtOnceAndExitAfterTheFade () {
		// "Quit" quits on the spot, while "Exit" waits for the one-second fade: not yet at 0.9 s,
		// done by 1.2 s.
		Run ("Transition ChangeScene Quit");
		Assert.True (Application.hasQuit);
		// The flag is reset by hand so that the later Exit can be observed.
		Application.hasQuit = false;
		Run ("wait 1.2");
		Run ("Transition ChangeScene Exit");
		Run ("wait 0.9");
		Assert.False (Application.hasQuit);
		Run ("wait 0.3");
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void TheRedirectLoadsItsLevelAfterTheFade () {
		Run ("Redirect changeScene Level2");
		Assert.Contains ("level Level2", Run ("wait 1.2"));
	}

	[Fact]
	public void ThePortalTriggerLoadsItsSceneAfterTheFade () {
		Run ("Portal OnTriggerEnter2D");
		Assert.Contains ("level Level2", Run ("wait 1.2"));
	}

	[Theory]
	[InlineData ("wait 0", "traps Trap,Trap | tracks 1 |")]
	[InlineData ("Button setPlayer2", "traps Trap2 | tracks 1 |")]
	public void ALevelHidesTheOtherPlayersTrapsAndPlaysTrack2AfterTrack1 (string choice, string shown) {
		// "wait 0" runs no frame and leaves player 1, who sees both Trap objects, while player 2
		// sees only Trap2. Track 1 lasts 2 s, so track 2 is playing by 2.2 s.
		Run (choice);
		Assert.Contains (shown, Run ("wait 0.1"));
		Assert.Contains ("tracks 2 |", Run ("wait 2.1"));
	}

	[Fact]
	public void AtStartMoveReachesItsTargetOnCheckedAxesAndPauseHoldsItUnlessIgnored () {
		// The target's z of 7 never reaches the Mover, because only the X and Y axes are checked.
		Get<AtStartMove> ("Mover").moviment.position.position = new Vector3 (3, 4, 7);
		Assert.Contains ("Mover (1.35, 1.80, 0.00)", Run ("wait 1"));
		Assert.Contains ("Mover (3.00, 4.00, 0.00)", Run ("wait 1.2"));

		Application.LoadLevel ("Level1");
		Run ("Transition ChangeState Paused");
		// With timeScale 0 the move gets no scaled time and stays at the origin.
		Assert.Contains ("Mover (0.00, 0.00, 0.00)", Run ("wait 2.2"));

		Application.LoadLevel ("Level2");
		var moviment = Get<AtStartMove> ("Mover").moviment;
		// Ignoring the time scale lets the move run on unscaled time, and ping-pong brings it back
		// to the origin.
		moviment.ignoreTimeScale = true;
		moviment.Looping = iTween.LoopType.pingPong;
		Assert.Contains ("Mover (3.00, 4.00, 0.00)", Run ("wait 2.1"));
		Assert.Contains ("Mover (0.00, 0.00, 0.00)", Run ("wait 2"));
	}

	[Fact]
	public void MovimentByTweenReachesItsInitialPositionAfterItsInitialDuration () {
		Assert.Contains ("Drifter (-1.00, 0.50, 0.00)", Run ("wait 0.6"));
		Assert.Contains ("Drifter (-2.00, 1.00, 0.00)", Run ("wait 0.5"));
	}

	[Fact]
	public void ViewportSetsTheCameraAspectToXOverY () {
		// 16 over 9 is 1.777…, shown as 1.78.
		Assert.Contains ("aspect 1.78", Run ("wait 0.1"));
	}
}
