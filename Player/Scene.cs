using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// The objects that the game's scene holds, with their inspector values. Every object is built
	/// inactive and set up, then the active ones are switched on, so Awake sees the inspector values.
	/// </summary>
	public static class Scene
	{
		public const int RocketLayer = 8, DropLayer = 9;
		static readonly List<KeyValuePair<GameObject, bool>> _built = new List<KeyValuePair<GameObject, bool>>();

		public static void Build() {
			Engine.Reset();
			Physics.IgnoreLayerCollision(RocketLayer, DropLayer);

			Make("Main Camera", null, true, typeof(Camera), typeof(WidthFixedCamera)).transform.position = new Vector3(0, 0, -10);
			Make("RocketBG", null, true, typeof(RocketBG), typeof(Animation), typeof(SpriteRenderer)).transform.position = new Vector3(0, 0, 5);
			Make("ButtonSound", null, true, typeof(ButtonSound), typeof(AudioSource)).GetComponent<AudioSource>().clip = Clip("click");
			GameObject logo = Sprite("logo", null, true, 0, 1);
			GameObject tap = Make("tap", null, false, typeof(TapTheScreen), typeof(SpriteRenderer));
			GameObject explosion = Make("Explosion", null, false, typeof(ExplosionScript), typeof(SpriteRenderer));

			GameObject[] digits = Enumerable.Range(0, 10).Select(i => Sprite(i.ToString(), null, false, 0, 0)).ToArray();

			GameObject rocket = Make("Rocket", null, false, typeof(BirdScript), typeof(SpriteRenderer));
			rocket.layer = RocketLayer;
			Box(rocket, 0.4f, 0.2f).isTrigger = true;
			BirdScript bird = rocket.GetComponent<BirdScript>();
			bird.fire = Sprite("flame", rocket.transform, true, -0.25f, 0).transform;
			bird.explosion = explosion;
			Make("head", rocket.transform, true, typeof(HeadScript), typeof(SpriteRenderer)).transform.localPosition = new Vector3(0, 0.15f, 0);
			Make("hand", rocket.transform, true, typeof(HandScript), typeof(SpriteRenderer)).transform.localPosition = new Vector3(0.1f, 0.1f, 0);

			GameObject pipes = Make("Pipe", null, false, typeof(RepeatResource));
			pipes.transform.position = new Vector3(4.5f, 0, 0);
			Scroll(pipes, 4, -1, 1.5f, -1, true).randomY = 0.8f;
			foreach (string part in new[] { "upper pipe", "bottom pipe" }) {
				GameObject pipe = Make(part, pipes.transform, true, typeof(PipeScript), typeof(SpriteRenderer));
				pipe.transform.localPosition = new Vector3(0, part == "upper pipe" ? 2.75f : -2.75f, 0);
				pipe.transform.localScale = new Vector3(0.5f, 4, 1);
				Box(pipe, 1, 1);
			}

			GameObject ground = Sprite("Ground", null, true, 0, -2.6f);
			ground.AddComponent<RepeatResource>();
			ground.transform.localScale = new Vector3(8, 0.8f, 1);
			Scroll(ground, -1, 0, -0.5f, -1, false);
			GameObject groundCollider = Make("GroundCollider", ground.transform, true);
			groundCollider.transform.localScale = new Vector3(8, 0.8f, 1);
			Box(groundCollider, 1, 1);

			GameObject drops = Make("objects to drop", null, true);
			foreach (string item in new[] { "Sickle", "Hammer" }) {
				GameObject drop = Make(item, drops.transform, false, typeof(DropItem), typeof(SpriteRenderer), typeof(Rigidbody));
				drop.layer = DropLayer;
				Box(drop, 0.2f, 0.2f);
			}

			GameObject menu = Make("gameover menu", null, false);
			GameObject play = Make("Play", null, true, typeof(PlayButton), typeof(SpriteRenderer));
			play.GetComponent<PlayButton>().oldbird = bird;
			play.transform.position = new Vector3(0, -1, -1);
			Button("Home", menu, typeof(HomeButton), -1.5f);
			Button("Score", menu, typeof(ScoreButton), -0.5f).GetComponent<ScoreButton>().gcLeaderboardId = "best_rockets";
			Button("Facebook", menu, typeof(FacebookButton), 0.5f);
			Button("Twitter", menu, typeof(TwitterButton), 1.5f);
			Button("Sound", menu, typeof(SoundButton), 2.5f);

			GameObject studio = Make("studio link", null, true, typeof(tk2dUIItem), typeof(SpriteOnClickOpenUrl), typeof(SpriteRenderer));
			studio.GetComponent<SpriteOnClickOpenUrl>().item = studio.GetComponent<tk2dUIItem>();
			studio.transform.position = new Vector3(-3.2f, -2.6f, -1);
			Make("ad", null, true, typeof(LorvaVikAd), typeof(SpriteRenderer)).transform.position = new Vector3(3.2f, -2.6f, -1);

			GameController game = Make("GameController", null, true, typeof(GameController), typeof(AudioSource)).GetComponent<GameController>();
			game.audio.clip = Clip("flap");
			game.pipes = pipes;
			game.playButton = play;
			game.explosion = explosion;
			game.gameoverMenu = menu;
			game.tap = tap;
			game.logo = logo;
			game.scoreLabel = Label("score label", null, digits, 0, 2.4f);
			game.gameoverScore = Label("gameover score", menu.transform, digits, 0, 1);
			game.gameoverBestScore = Label("gameover best score", menu.transform, digits, 0, 0.4f);

			foreach (var built in _built) built.Key.SetActive(built.Value);
			_built.Clear();
		}

		static GameObject Make(string name, Transform parent, bool active, params Type[] components) {
			GameObject g = new GameObject(name);
			g.SetActive(false);
			g.transform.parent = parent;
			g.transform.localPosition = Vector3.zero;
			foreach (Type type in components) g.AddComponent(type);
			_built.Add(new KeyValuePair<GameObject, bool>(g, active));
			return g;
		}

		static GameObject Sprite(string name, Transform parent, bool active, float x, float y) {
			GameObject g = Make(name, parent, active, typeof(SpriteRenderer));
			g.transform.localPosition = new Vector3(x, y, 0);
			return g;
		}

		static GameObject Button(string name, GameObject menu, Type type, float x) {
			GameObject g = Make(name, menu.transform, true, type, typeof(SpriteRenderer));
			g.transform.localPosition = new Vector3(x, -1, -1);
			return g;
		}

		static BoxCollider Box(GameObject g, float width, float height) {
			BoxCollider box = g.AddComponent<BoxCollider>();
			box.size = new Vector3(width, height, 10);
			return box;
		}

		static RepeatResource Scroll(GameObject g, float width, float xffset, float cloneAt, float deleteAt, bool pipe) {
			RepeatResource r = g.GetComponent<RepeatResource>();
			r.width = width;
			r.xffset = xffset;
			r.cloneAt = cloneAt;
			r.deleteAt = deleteAt;
			r.addScore = r.forceYToStartAtZero = pipe;
			return r;
		}

		static NumberLabel Label(string name, Transform parent, GameObject[] digits, float x, float y) {
			GameObject g = Make(name, parent, true, typeof(NumberLabel));
			g.transform.localPosition = new Vector3(x, y, -1);
			NumberLabel label = g.GetComponent<NumberLabel>();
			label.numbers = digits;
			return label;
		}

		static AudioClip Clip(string soundID) {
			return (AudioClip)Resources.Load(Localization.GetInstance().GetValue(soundID), typeof(AudioClip));
		}

		/// <summary>What the screen shows: the objects that render, with positions, and the labels' digits.</summary>
		public static string Screen() {
			var lines = new List<string> { string.Format("-- {0:F2} s, camera size {1:F2}", Time.time, Camera.main.orthographicSize) };
			foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy)) {
				Renderer r = g.GetComponent<Renderer>();
				if (r != null && (g.transform.parent == null || g.transform.parent.GetComponent<NumberLabel>() == null))
					lines.Add(g.name + " " + g.transform.position + (g.transform.eulerAngles.z != 0 ? string.Format(" {0:F0} deg", g.transform.eulerAngles.z) : "") + (r.material.color != Color.white ? " red" : "")
						+ (g.GetComponent<Animation>() != null && g.GetComponent<Animation>().isPlaying ? " animation playing" : ""));
				if (g.GetComponent<NumberLabel>() != null)
					lines.Add(g.name + ": " + string.Concat(Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).name[0])));
			}
			return string.Join(Environment.NewLine, lines);
		}
	}
}
