/*
 * Drives the game's scenes through the frame loop and checks what they leave behind: clips played
 * (read from captured console output), scene names, positions, texts and the saved record. Begin
 * resets the static engine state and loads a scene. Round narrows Fase1 down to the player. Drop
 * places copies of prefabs, and Press holds keys and runs frames. Every frame lasts 0.02 s, so
 * frame counts in the asserts are times: 25 frames are 0.5 s.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	StringWriter output = new StringWriter();
	GameObject pickup;

	/// <summary>
	/// Loads one of the start's scenes with no record saved and no key held.
	/// </summary>
	void Begin(string scene){
		// With no file, PlayerPrefs.GetInt falls back to 0, so every test starts with a record of
		// 0.
		File.Delete("PlayerPrefs.txt");
		// Sends every "play" line and log line into output, which Played and the GameOver test
		// search.
		Console.SetOut(output);
		// "-" holds no letter, so no key is held or down.
		Input.Hold("-");
		// Time is static and keeps counting across tests unless reset here.
		Time.time = 0;
		Program.Scenes();
		Engine.Load(scene);
	}
	/// <summary>
	/// Fase1 kept quiet: no obstacle spawns, no pickup falls and the tide stays still.
	/// </summary>
	Player Round(){
		Begin("Fase1");
		Find<Spawn>().rateSpawn = 1000;
		// Keeps the prefab before the scene copy is dropped; Drop makes new pickups from it.
		pickup = Find<Point>().sPoint;
		// Off the object list, its scripts are no longer called and its timers are skipped.
		Engine.objects.Remove(Find<Point>().gameObject);
		Player player = Find<Player>();
		player.mareNumb = 0;
		return player;
	}
	static T Find<T>() where T : Component {
		// Throws when no object carries the component.
		return Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
	}
	static GameObject Drop(GameObject prefab, float x, float y){
		// Instantiate puts the copy in the scene with its scripts not yet started, so their Start
		// runs on the next frame.
		GameObject obj = GameObject.Instantiate(prefab);
		obj.transform.position = new Vector3(x, y, 0);
		return obj;
	}
	static void Press(string keys, int frames = 1){
		Input.Hold(keys);
		Engine.Run(frames);
	}
	bool Played(string clip){
		// The trailing newline keeps a name like Audio1 from matching Audio10.
		return output.ToString().Contains("play " + clip + "\n");
	}

	[Fact]
	public void TitlePlaysIntroTakesKeysAfterDelayThenLoopsSong(){
		Begin("Loading");
		Press("-");
		Assert.True(Played("Audio6"));
		Press("-", 89);
		Press("x");
		Assert.Equal("Loading", Engine.scene);
		// After 223 frames (4.46 s) Audio7 must not have played yet, but by 228 frames (4.56 s) it
		// must have.
		Press("-", 132);
		Assert.False(Played("Audio7"));
		Press("-", 5);
		Assert.True(Played("Audio7"));
		Press("x");
		Assert.Equal("Fase1", Engine.scene);
	}

	[Fact]
	public void TitlePlaySoundPlaysTheNamedClip(){
		Begin("Loading");
		Press("-");
		Loading.playSound(soundGameMenu.AUDIO3);
		Assert.True(Played("Audio3"));
	}

	[Fact]
	public void HorizontalInputMovesThePlayerAtSpeedTimesAxisPlusTide(){
		Player player = Round();
		player.mareNumb = 2;
		Press("d", 2);
		// Expects speed 5 × axis 1 + mareNumb 2 = 7. The 0.14 below is a single 0.02 s move at 7,
		// so only one of the two frames moved the body.
		Assert.Equal(7, player.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Equal(0.14f, player.transform.position.x, 4);
		Press("a");
		// -5 + 2 = -3.
		Assert.Equal(-3, player.GetComponent<Rigidbody2D>().velocity.x);
	}

	[Fact]
	public void JumpPlaysItsSoundAndAnObstacleMetMeanwhileDoesNotKill(){
		Player player = Round();
		Press("-");
		Press("w");
		Assert.True(Played("JumpK"));
		Drop(Find<Spawn>().a, 0, -4);
		// tempoPulo 0.5 s is 25 frames: colisao must still be off after the jump frame plus 24
		// more, and back on one frame later.
		Press("-", 24);
		Assert.False(player.colisao.activeSelf);
		Press("-");
		Assert.True(player.colisao.activeSelf);
		Press("-", 100);
		Assert.False(Played("DeathSong"));
		Assert.Equal("Fase1", Engine.scene);
	}

	[Fact]
	public void PickupReachingThePlayerScoresTenAndTheNextAppearsHalfASecondLater(){
		Player player = Round();
		GameObject point = Drop(pickup, 0, -1);
		Press("-", 25);
		Assert.Single(Engine.objects, o => o.name == "Point");
		Press("-");
		GameObject next = Engine.objects.Last(o => o.name == "Point");
		Assert.NotSame(point, next);
		Assert.Equal(6, next.transform.position.y);
		Assert.Contains(next.transform.position.x, new float[] { -3, 0, 3 });
		Press("-", 15);
		Assert.DoesNotContain(point, Engine.objects);
		Assert.Equal("pontuação  10", player.pontTxt.text);
		Assert.Equal("recorde  0", player.recoTxt.text);
	}

	[Fact]
	public void ObstacleKillsABeatenRecordIsSavedAndTheNextRoundShowsIt(){
		Round();
		Press("-");
		// The score is a static field, so it is set directly on the class.
		Player.pontuacao = 30;
		Drop(Find<Spawn>().a, 0, -4);
		Press("-");
		Assert.True(Played("DeathSong"));
		Assert.Equal(30, PlayerPrefs.GetInt("record"));
		Press("-", 74);
		Assert.Equal("Fase1", Engine.scene);
		Press("-");
		Assert.Equal("GameOver", Engine.scene);
		Assert.Contains("\n30\n", output.ToString());
		Press("-", 60);
		Press("x");
		Press("-");
		Assert.Equal("recorde  30", Find<Player>().recoTxt.text);
	}

	[Fact]
	public void WallKillsEvenDuringAJump(){
		Player player = Round();
		Press("w");
		// At x -5.2 the boxes overlap the wall at -6: 0.8 × 2 = 1.6 < 1 + 1.
		player.transform.position = new Vector3(-5.2f, -4, 0);
		Press("-", 76);
		Assert.Equal("GameOver", Engine.scene);
	}

	[Fact]
	public void SpawnDropsAnObstacleEveryRateSpawnAtOneOfNineXAndSpeedsUpAtTheTwentieth(){
		Round();
		Spawn spawn = Find<Spawn>();
		spawn.rateSpawn = 0.2f;
		HashSet<GameObject> seen = new HashSet<GameObject>();
		List<int> frames = new List<int>();
		for(int frame = 0; frames.Count < 21; frame++){
			Press("-");
			foreach(GameObject o in Engine.objects.Where(o => o.tag == "Obstaculo" && seen.Add(o)).ToList()){
				frames.Add(frame);
				Assert.Equal(6, o.transform.position.y);
				Assert.Contains(o.transform.position.x, new float[] { -4, -3, -2, -1, 0, 1, 2, 3, 4 });
			}
		}
		// A rateSpawn of 0.2 s is 10 frames; 11 is allowed for float timing.
		Assert.All(Enumerable.Range(1, 19), i => Assert.InRange(frames[i] - frames[i - 1], 10, 11));
		Assert.Equal(0.05f, spawn.rateSpawn, 4);
		// A rateSpawn of 0.05 s is 2.5 frames, so the gap is 2 or 3.
		Assert.InRange(frames[20] - frames[19], 2, 3);
	}

	[Fact]
	public void ObstacleWaitsHalfASecondThenFallsAndDiagonalOnesSpinUntilAWall(){
		Round();
		Spawn spawn = Find<Spawn>();
		GameObject straight = Drop(spawn.a, -2, 2), right = Drop(spawn.c, 0, 2), left = Drop(spawn.d, 2, 2);
		GameObject walled = Drop(spawn.b, -5.2f, 0);
		Press("-", 26);
		Assert.DoesNotContain(walled, Engine.objects);
		Assert.Equal(2, straight.transform.position.y);
		// Over 26 frames this is 2 degrees a frame, in opposite directions.
		Assert.Equal(-52, right.transform.eulerAngles.z, 3);
		Assert.Equal(52, left.transform.eulerAngles.z, 3);
		Press("-", 2);
		Assert.True(straight.transform.position.y < 2 && straight.transform.position.x == -2);
		Assert.True(right.transform.position.y < 2 && right.transform.position.x > 0);
		Assert.True(left.transform.position.y < 2 && left.transform.position.x < 2);
	}

	[Fact]
	public void MoveObjReachesTheEndTurnsAndComesBackToTheStart(){
		Round();
		MoveObj move = Find<MoveObj>();
		int frames = 0;
		// The frame cap stops the loop if the movement never reaches its state.
		for(; move.movimento != 2 && frames < 200; frames++){
			Press("-");
		}
		Assert.Equal(3, move.objeto.position.x, 4);
		for(; move.movimento != 1 && frames < 400; frames++){
			Press("-");
		}
		Assert.InRange(frames, 300, 303);
		Assert.Equal(-3, move.objeto.position.x, 4);
	}

	[Fact]
	public void RoundPlaySoundPlaysTheNamedClip(){
		Round();
		Press("-");
		SoundController.playSound(soundGame.AUDIO5);
		Assert.True(Played("Audio5"));
	}

	[Fact]
	public void GameOverTakesKeysAfterWaitTimeAndPlaysTheNamedClip(){
		Begin("GameOver");
		Press("-", 45);
		Press("x");
		Assert.Equal("GameOver", Engine.scene);
		GameOver.playSound(soundGameOver.AUDIO3);
		Assert.True(Played("Audio3"));
		Press("-", 10);
		Press("x");
		Assert.Equal("Fase1", Engine.scene);
	}

	[Fact]
	public void TideDriftsEitherWayOrNotAtAll(){
		Player player = Round();
		player.mareNumb = 1;
		player.TimeToChangeMare = 0;
		HashSet<float> seen = new HashSet<float>();
		for(int i = 0; i < 400; i++){
			Press("-");
			seen.Add(player.mare);
		}
		Assert.Equal(new HashSet<float> { 1, -1, 0 }, seen);
	}

	[Fact]
	public void PickupIsDestroyedByAWallOrAColector(){
		Round();
		// A GameObject built directly joins the scene at the origin with a 1 × 1 box.
		GameObject colector = new GameObject("Colector");
		colector.tag = "Colector";
		colector.AddComponent<Collider2D>();
		// At y -6.2, the bottom wall at -7 overlaps (1.6 < 2); at x 3, the pickup is clear of the
		// collector (6 > 2).
		GameObject walled = Drop(pickup, 0, -6.2f), collected = Drop(pickup, 0, 0), free = Drop(pickup, 3, 0);
		Press("-");
		Assert.DoesNotContain(walled, Engine.objects);
		Assert.DoesNotContain(collected, Engine.objects);
		Assert.Contains(free, Engine.objects);
	}
}
