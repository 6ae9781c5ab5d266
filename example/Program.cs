/*
 * Registers a builder for each level in Application.levels, loads the splash level, then feeds
 * console lines to Run until input ends or Application.Quit is called. Each builder creates the
 * level's objects and wires their references in a set order. Frames call Start and Update by
 * walking the object list, so creation order is also the order in which components start and
 * update. A command either runs whole frames, with one-frame input set just before, or acts at
 * once with no frame passing.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds each level's objects as the level has them, runs the frames and
/// takes typed commands.
/// </summary>
public static class Program {

	/// <summary>
	/// A builder runs only when Frame applies a pending LoadLevel, after the old level's objects
	/// and coroutines are cleared.
	/// </summary>
	static Program () {
		Application.levels["SplashScreen"] = () => {
			SpriteRenderer background = Make<SpriteRenderer>("Background");
			// A new Color is all zeros, so without this the background would start fully
			// transparent.
			background.color = new Color(1, 1, 1, 1);
			Make<SplashScreen>("SplashScreen").Background = background;
		};
		Application.levels["Intro"] = () => {
			Intro intro = Make<Intro>("Intro");
			intro.pic1 = Picture(1);
			intro.pic2 = Picture(2);
			intro.pic3 = Picture(3);
			intro.pic4 = Picture(4);
			intro.pic5 = Picture(5);
		};
		Application.levels["Home"] = () => {
			Home home = Make<Home>("Home");
			home.audioManager = Make<AudioManager>("AudioManager");
			home.audioManager.confirmSound = Make<AudioSource>("ConfirmSound");
			home.audioSource = Make<AudioSource>("Music");
			home.settingObj = new GameObject("Setting");
			// The settings panel starts off to the right at x 1740; the tests see it slide to 540
			// and back.
			home.settingObj.transform.position = new Vector3(1740, 0, 0);
			home.settingCircle1 = new GameObject("SettingCircle1");
			home.settingCircle2 = new GameObject("SettingCircle2");
			home.settingCircle3 = new GameObject("SettingCircle3");
			home.soundSprite = Make<tk2dSprite>("SoundButton");
			home.musicSprite = Make<tk2dSprite>("MusicButton");
			home.character = Make<tk2dSpriteAnimator>("Character");
			home.door = Make<tk2dSpriteAnimator>("Door");
			home.maskObj = new GameObject("Mask");
			home.maskObj.SetActive(false);
			home.inforObj = Make<Info>("Info").gameObject;
			home.inforObj.transform.position = new Vector3(529.4f, -959.8f, 0);
		};
		// The chained assignment gives both main game levels the same builder.
		Application.levels["mainGame1"] = Application.levels["mainGame2"] = () => {
			Make<GameController>("GameController");
			BasePool pool = Make<BasePool>("BasePool");
			pool.layers = new[] { Make<Layer1>("Layer1").gameObject, Make<Layer1>("Layer2").gameObject };
			// Only the second layer starts off, so the pool's first GetLayer hands it out while
			// the first layer is already in play as the start layer.
			pool.layers[1].SetActive(false);
			Make<LayerController>("LayerController").startLayer = pool.layers[0];
			Make<Top>("Top");
			new GameObject("Base").tag = "Base";
		};
		Application.levels["GameOver"] = () => {
			GameOver gameOver = Make<GameOver>("GameOver");
			gameOver.scoreText = Make<tk2dTextMesh>("Score");
			gameOver.hightScoreText = Make<tk2dTextMesh>("HighScore");
		};
	}

	/// <summary>
	/// Goes through AddComponent so the component's gameObject is set before anything reads it.
	/// </summary>
	static T Make<T> (string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>An intro picture: hidden, and clear until it fades in.</summary>
	static tk2dSprite Picture (int number) {
		tk2dSprite picture = Make<tk2dSprite>("Picture" + number);
		// tk2dSprite is not a Renderer, so a separate disabled Renderer is added;
		// Component.renderer finds it, and the tests read it to see which pictures are shown.
		picture.gameObject.AddComponent<Renderer>().enabled = false;
		picture.color = new Color(1, 1, 1, 0);
		return picture;
	}

	public static void Main () {
		// LoadLevel only marks the level pending, so this Frame builds the splash objects and
		// calls their Start; their first Update comes in the next frame.
		Application.LoadLevel("SplashScreen");
		Application.Frame();
		string line;
		while(!Application.quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	/// <summary>
	/// Carries out one typed command; see the README for the list.
	/// </summary>
	public static void Run (string line) {
		// Runs of spaces collapse, so a blank line has no first word and falls to the default
		// branch.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Looked up for every command but used only by send and hit; a name Find misses gives
		// null, which their guards turn into an unknown command.
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		GameObject other = words.Length > 2 ? GameObject.Find(words[2]) : null;
		switch(words.FirstOrDefault())
		{
		case "wait" when words.Length == 2:
			// Whole frames at the fixed 0.02 s step, rounded: 1 gives 50 frames and 0.3 gives 15;
			// zero or a negative time runs none, and a word float.Parse can't read throws out of
			// Run.
			for(int frames = (int)Math.Round(float.Parse(words[1]) / Time.deltaTime); frames > 0; frames--)
			{
				Application.Frame();
			}
			break;
		case "down" when words.Length == 3:
		case "up" when words.Length == 3:
			// Frame clears only the down and up flags, so the position stays for later frames
			// while a press and a release take two commands.
			Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
			Input.mouseDown = words[0] == "down";
			Input.mouseUp = words[0] == "up";
			Application.Frame();
			break;
		case "touch" when words.Length == 1:
			Input.touches = new Touch[1];
			Application.Frame();
			break;
		// A word that Enum.TryParse can't read as a KeyCode falls to the default branch.
		case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
			Input.keyDown = key;
			Application.Frame();
			break;
		// Acts at once with no frame run; a coroutine started here runs to its first yield now and
		// goes on only in later frames.
		case "send" when words.Length == 3 && target != null:
			target.SendMessage(words[2]);
			break;
		case "hit" when words.Length == 3 && target != null && other != null:
			target.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
			break;
		case "show" when words.Length == 1:
			Show();
			break;
		// Reached for an unknown word, a wrong word count or a name that Find doesn't know.
		default:
			Console.WriteLine("Unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// Prints each live object with its components' plain public fields, then the PlayerPrefs held.
	/// </summary>
	static void Show () {
		foreach(GameObject obj in GameObject.all)
		{
			Console.WriteLine($"{obj.name} {(obj.activeSelf ? "on" : "off")} at {obj.transform.position} turned {obj.transform.eulerAngles}");
			foreach(Component component in obj.components)
			{
				// Public instance fields, inherited ones included, limited to value types and
				// strings; references to objects or components are skipped.
				var fields = component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
					.Where(f => f.FieldType.IsValueType || f.FieldType == typeof(string));
				Console.WriteLine("  " + component.GetType().Name + string.Concat(fields.Select(f => $" {f.Name}={f.GetValue(component)}")));
			}
		}
		// Keys print as held, so values stored through CryptoPlayerPrefs appear under their hashed
		// keys.
		Console.WriteLine("PlayerPrefs:" + string.Concat(PlayerPrefs.held.Select(p => $" {p.Key}={p.Value}")));
	}
}
