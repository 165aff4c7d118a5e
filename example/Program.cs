// The start. The engine would build each scene from its own files; here each scene is built in
// code. It loads the title scene, then runs frames from typed lines, "KEYS [FRAMES]": the letters
// of the keys held ("-" for none) and how many frames to run (1 if left out).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	static void Main(){
		Scenes();
		Engine.Load("Loading");
		string line;
		while((line = Console.ReadLine()) != null){
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0){
				continue;
			}
			Input.Hold(words[0]);
			Engine.Run(words.Length > 1 ? int.Parse(words[1]) : 1);
			Console.WriteLine(string.Join(" | ", new[] { Engine.scene, Time.time.ToString("0.00") }
				.Concat(Engine.objects.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.text))
				.Concat(Engine.objects.Where(o => o.GetComponent<Rigidbody2D>() != null)
					.Select(o => o.name + " " + o.transform.position.x.ToString("0.00") + " " + o.transform.position.y.ToString("0.00")))));
		}
	}
	/// <summary>
	/// Registers the title scene ("Loading"), "Fase1" and "GameOver".
	/// </summary>
	public static void Scenes(){
		Engine.scenes["Loading"] = () => {
			Loading loading = Add<Loading>("Loading", 0, 0);
			loading.Audio = loading.gameObject.AddComponent<AudioSource>();
			loading.menuA = loading.gameObject.AddComponent<Animator>();
			Clips(loading);
		};
		Engine.scenes["Fase1"] = () => {
			SoundController sound = Add<SoundController>("SoundController", 0, 0);
			sound.AudioF = sound.gameObject.AddComponent<AudioSource>();
			Clips(sound);

			Player player = Add<Player>("Player", 0, -4, "Player");
			Body(player.gameObject, false);
			player.gameObject.AddComponent<Animator>();
			player.speed = 5;
			player.mareNumb = 1;
			player.TimeToChangeMare = 2;
			player.tempoPulo = 0.5f;
			player.colisao = new GameObject("colisao");
			player.pontTxt = Add<Text>("pontTxt", 0, 0);
			player.recoTxt = Add<Text>("recoTxt", 0, 0);

			Add<Collider2D>("Wall", -6, 0, "Wall").size = new Vector2(1, 16);
			Add<Collider2D>("Wall", 6, 0, "Wall").size = new Vector2(1, 16);
			Add<Collider2D>("Wall", 0, -7, "Wall").size = new Vector2(10, 1);

			// posA..posI are x = -4..4; a..e are obstacles of types 0, 1, 2, 3, 0.
			Spawn spawn = Add<Spawn>("Spawn", 0, 6);
			spawn.rateSpawn = 1;
			for(int i = 0; i < 9; i++){
				typeof(Spawn).GetField("pos" + (char)('A' + i)).SetValue(spawn, i - 4f);
			}
			for(int i = 0; i < 5; i++){
				Enemy enemy = Add<Enemy>("Obstaculo" + i % 4, 0, 0, "Obstaculo", false);
				enemy.eneNumb = i % 4;
				enemy.speedE = 3;
				Body(enemy.gameObject, true);
				typeof(Spawn).GetField(((char)('a' + i)).ToString()).SetValue(spawn, enemy.gameObject);
			}

			Point point = Add<Point>("Point", 0, 6, "Points", false);
			point.speedP = 3;
			point.repeatSpawn = true;
			point.sPoint = point.gameObject;
			point.pos = new[] { Add<Transform>("pos", -3, 6), Add<Transform>("pos", 0, 6), Add<Transform>("pos", 3, 6) };
			Body(point.gameObject, true);
			GameObject.Instantiate(point.gameObject);

			MoveObj move = Add<MoveObj>("MoveObj", 0, 0);
			move.objeto = Add<Rigidbody2D>("objeto", 0, 0).transform;
			move.posInicial = Add<Transform>("posInicial", -3, 3);
			move.posicoes = new[] { Add<Transform>("posicoes0", -3, 3), Add<Transform>("posicoes1", 3, 3) };
			move.speed = 2;
		};
		Engine.scenes["GameOver"] = () => {
			GameOver over = Add<GameOver>("GameOver", 0, 0);
			over.Audio = over.gameObject.AddComponent<AudioSource>();
			over.waitTime = 1;
			Clips(over);
		};
	}
	static T Add<T>(string name, float x, float y, string tag = "Untagged", bool inScene = true) where T : Component, new(){
		GameObject obj = new GameObject(name, inScene);
		obj.tag = tag;
		obj.transform.position = new Vector3(x, y, 0);
		return obj.GetComponent<T>() ?? obj.AddComponent<T>();
	}
	static void Body(GameObject obj, bool trigger){
		obj.AddComponent<Rigidbody2D>();
		obj.AddComponent<Collider2D>().isTrigger = trigger;
	}
	/// <summary>
	/// Every AudioClip field gets a blank clip named after the field.
	/// </summary>
	static void Clips(MonoBehaviour script){
		foreach(var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip))){
			field.SetValue(script, new AudioClip { name = field.Name });
		}
	}
}
