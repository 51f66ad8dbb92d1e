// The start: does the engine's part for the room scene. It builds the room in code on the stand-ins in
// stubs/, calls Start on each behaviour, then runs one frame for each line read and prints the room's status:
//   touch X Y | click NAME | call NAME METHOD [ARG...] | wait SECONDS
// At the end of input every object is destroyed.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Each frame moves Time.time on by this much, so "wait 2" runs 2 / 0.125 = 16 frames, which is
	/// how long a clip of length 2 keeps playing.
	/// </summary>
	const float FrameTime = 0.125f;

	public static void Main() => Run(Console.In);

	public static void Run(TextReader input) {
		// float.Parse and the printed numbers then use '.' on any machine, so "0.75" reads and
		// prints the same everywhere.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Time, the loaded level and the saved values are static, so each run resets them; Load
		// rereads the prefs file, which is how a value written between runs reaches the new room.
		Time.time = 0;
		Application.loadedLevelName = null;
		PlayerPrefs.Load();
		BuildRoom();
		// Only objects still in the scene get Start, so the item prefabs taken out in BuildRoom
		// get none; ToList lets the scene change during the calls.
		GameObject.scene.ToList().ForEach(g => g.SendMessage("Start"));
		for (string line; (line = input.ReadLine()) != null;) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try {
				// With end at the current time, the do-while below runs exactly one frame for
				// every command but wait.
				var end = Time.time;
				switch (words[0]) {
				case "touch":
					// The touch is only queued: behaviours see it in the next frame's Update, and
					// RunFrame then clears it.
					Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0) });
					break;
				case "click":
					// A missing object throws, but an object with no OnClick does nothing and
					// still prints a status.
					Find(words[1]).SendMessage("OnClick");
					break;
				case "call":
					// The remaining words are strings that SendMessage converts to the method's
					// parameter types, so "AddCoin 5" passes 5.
					if (!Find(words[1]).SendMessage(words[2], words.Skip(3).ToArray())) throw new Exception("no " + words[2] + " on " + words[1]);
					break;
				case "wait":
					// "wait 0" still runs one frame, because the loop below tests after the frame.
					end += float.Parse(words[1]);
					break;
				default:
					throw new Exception("unknown command " + words[0]);
				}
				do RunFrame(); while (Time.time < end);
				Console.WriteLine(Status());
			} catch (Exception e) {
				// Reflection wraps a behaviour's exception, so GetBaseException prints its own
				// message; an error line takes the place of that command's status.
				Console.WriteLine("error: " + e.GetBaseException().Message);
			}
		}
		// Pending coroutines are static and would carry over into the next run without this.
		MonoBehaviour.routines.Clear();
		// Destroy removes the object from the scene and sends OnDestroy, hence the copy taken
		// first.
		GameObject.scene.ToList().ForEach(UnityEngine.Object.Destroy);
	}

	static void RunFrame() {
		// Inactive objects get no Update.
		GameObject.scene.Where(g => g.activeSelf).ToList().ForEach(g => g.SendMessage("Update"));
		// Coroutines resume after Update and before the clock moves, at the current time.
		MonoBehaviour.ResumeCoroutines();
		Input.touches.Clear();
		Time.time += FrameTime;
	}

	/// <summary>
	/// Returns the first object with the name; with make, a new object joins the scene through its
	/// constructor, so several Add calls with one name build one object.
	/// </summary>
	static GameObject Find(string name, bool make = false) => GameObject.scene.Find(g => g.name == name) ?? (make ? new GameObject(name) : throw new Exception("no object " + name));

	// Adds a component to the named object, making the object first where there is none.
	static T Add<T>(string name) where T : Component, new() => Find(name, true).AddComponent<T>();

	static T Asset<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

	static Texture2D[] Textures(params string[] names) => names.Select(Asset<Texture2D>).ToArray();

	static void BuildRoom() {
		Add<Camera>("camera");
		var avatar = Add<AvatarManager>("character");
		avatar.chrAnimator = Add<Animator>("character");
		avatar.mat = Add<SkinnedMeshRenderer>("character");
		avatar.tex = Textures("outfit0", "outfit1", "outfit2");
		// The outfit starts on the first texture, so the first change shows outfit1.
		avatar.mat.material.mainTexture = avatar.tex[0];
		Add<Animation>("character").clips.AddRange(new[] { "A_eat", "A_dance", "A_cry" }.Select(n => new AnimationClip { name = n, length = 2 }));
		// Each box is 80 wide, so a touch within 40 of a centre hits it: (300, 250) is the left
		// hand, (10, 10) nothing.
		foreach (var (tag, x, y) in new[] { ("spine", 400, 300), ("left_hand", 300, 250), ("right_hand", 500, 250) }) {
			var part = Add<Collider>(tag);
			part.gameObject.tag = tag;
			part.transform.position = new Vector3(x, y, 0);
			part.size = new Vector3(80, 80, 80);
		}
		avatar.itemPoint[0] = new GameObject("handPoint").transform;
		avatar.items = new[] { "ball", "bear" }.Select(n => {
			var item = Add<ItemControl>(n);
			item.mat = Add<MeshRenderer>(n);
			item.tex = Textures(n + "Red", n + "Blue");
			item.transform.localScale = new Vector3(2, 2, 2);
			GameObject.scene.Remove(item.gameObject); // a prefab, not in the scene
			return item.gameObject;
		}).ToArray();

		var energy = Add<EnergyManager>("energy");
		energy.currentEnergy = 0.75f;
		energy.progressBar = Add<UIProgressBar>("energy");
		energy.progressBar.foregroundWidget = Add<UIWidget>("energy");
		var coins = Add<CoinManager>("coins");
		var gui = Add<GUIManager>("gui");
		gui.chrAnimator = avatar.chrAnimator;
		gui.chrModel = avatar.gameObject;
		gui.energyManager = energy;
		gui.audioSource = Add<AudioSource>("gui");
		gui.giftSFx = Asset<AudioClip>("gift");
		gui.changeDressSFx = Asset<AudioClip>("dress");
		gui.gemSFx = Asset<AudioClip>("gem");
		gui.coinManager = coins;
		gui.coinLabel = Add<UILabel>("gui");
		var score = Add<ScoreManager>("score");
		score.scoreLabel = Add<UILabel>("score");
		score.coinManager = coins;

		// The food starts hidden; feeding shows it and the tests see it hidden again once the
		// dance starts.
		var food = new GameObject("food");
		food.SetActive(false);
		foreach (var (name, clip, point) in new[] { ("feed", "A_eat", 0.1f), ("dance", "A_dance", -0.1f) }) {
			var action = Add<PlayAnimation>(name);
			action.avatar = avatar.gameObject;
			action.foodContainer = food;
			action.animation = clip;
			action.point = point;
			action.audioClip1 = Asset<AudioClip>(name);
			action.defaultAudioClip = Asset<AudioClip>("cry");
			action.audioSource = gui.audioSource;
			action.energyManager = energy;
		}
		var window = new GameObject("window");
		var modal = new GameObject("modal");
		window.SetActive(false);
		modal.SetActive(false);
		var open = Add<OpenWindow>("shop");
		open.window = window;
		open.modalDialog = modal;
		var close = Add<CloseWindow>("close");
		close.window = window;
		close.modalDialog = modal;

		var bell = new GameObject("bell");
		var toggle = Add<ToggleObject>("bellButton");
		toggle.gameObject = bell;
		toggle.objectType = "Bell";
		Add<PreferenceManager>("bellButton").bell = bell;
		Add<GoogleMobileAdsScript>("ads");
	}

	/// <summary>
	/// Sections are split by " | " in a fixed order (energy, coins, score, anim, hand, outfit, ...)
	/// and the tests pick them by index, so new sections go after the outfit.
	/// </summary>
	static string Status() {
		var bar = Find("energy").GetComponent<UIProgressBar>();
		// Any colour other than exact green or red prints "-".
		var colour = bar.foregroundWidget.color == Color.green ? "green" : bar.foregroundWidget.color == Color.red ? "red" : "-";
		var character = Find("character");
		var animator = character.GetComponent<Animator>();
		var item = character.GetComponent<AvatarManager>().itemInHand;
		// The implicit bool makes a destroyed item show as "none"; a held item with no parent
		// makes the status throw.
		var held = item ? $"{item.name} {item.GetComponent<ItemControl>().mat.material.mainTexture.name} on {item.transform.parent.gameObject.name} at {item.transform.localPosition} scale {item.transform.localScale}" : "none";
		string Shown(string name) => name + (Find(name).activeSelf ? " on" : " off");
		return $"energy {bar.value} {colour} | coins {Find("coins").GetComponent<CoinManager>().coin} label {Find("gui").GetComponent<UILabel>().text}"
			+ $" | score {Find("score").GetComponent<UILabel>().text} | anim {animator.state ?? "-"} {character.animation.playing ?? "-"}"
			+ string.Concat(animator.parameters.Select(p => $" {p.Key}={p.Value}"))
			+ $" | hand {held} | outfit {character.GetComponent<SkinnedMeshRenderer>().material.mainTexture.name}"
			+ $" | {Shown("window")} {Shown("modal")} {Shown("food")} {Shown("bell")} | sound {Find("gui").GetComponent<AudioSource>().playing?.name ?? "-"} | level {Application.loadedLevelName ?? "-"}";
	}
}
