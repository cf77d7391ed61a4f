// The host's part, as Unity would play it: builds the Loading, Title and Main scenes in code with
// only the objects that the scripts look up, runs the frames and delivers the player's touches,
// the button clicks and the physics events that a command line names.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public class Host
{
	/// <summary>
	/// Stage letters in order; the index i of a letter places its stage at x = i*100 in BuildMain
	/// and selects main.stages[i], so C (index 2) sits at x 200.
	/// </summary>
	static readonly string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
	/// <summary>
	/// Every type in MainController's assembly named like TubeAtoB, sorted by name. Index 4 of the
	/// name holds the from letter and index 7 the to letter; BuildMain reads both to place pipes
	/// and makes one object per route.
	/// </summary>
	static readonly Type[] Routes = typeof(MainController).Assembly.GetTypes().Where(t => Regex.IsMatch(t.Name, "^Tube[A-Z]to[A-Z]$")).OrderBy(t => t.Name).ToArray();

	/// <summary>A new launch: no objects, default settings, the first scene not yet loaded.</summary>
	public Host()
	{
		Engine.Reset();
		// Build takes a scene name and knows "Loading", "Title" and "Main"; any other name builds
		// nothing.
		Engine.sceneBuilder = Build;
		// Each launch starts as the free build in English on an Android screen of 640 by 1136 at
		// 320 dpi, with the interstitial count at zero and no key held. The build and language
		// commands change the first two afterwards.
		Define.app_type = Define.APP_TYPE.FREE;
		Define.isLaunch = true;
		Define.howManyCallAdmobInterstitial = 0;
		Application.systemLanguage = SystemLanguage.English;
		Application.platform = RuntimePlatform.Android;
		Screen.width = 640;
		Screen.height = 1136;
		Screen.dpi = 320;
		Input.keyDown = null;
		RegisterPrefabs();
	}

	/// <summary>Carries out one command line (see the README).</summary>
	public void Run(string line)
	{
		// Words are split on spaces with empty ones dropped, so repeated spaces are harmless.
		// Arguments are read by position with no length check, so a missing one throws
		// IndexOutOfRangeException, a non-number throws from float.Parse and an unknown enum name
		// throws from Enum.Parse.
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are skipped before the echo, so they leave nothing
		// in the output.
		if (w.Length == 0 || w[0].StartsWith("#"))
			return;
		Console.WriteLine("> " + line.Trim());
		switch (w[0])
		{
			case "build": Define.app_type = Enum.Parse<Define.APP_TYPE>(w[1]); break;
			case "language": Application.systemLanguage = Enum.Parse<SystemLanguage>(w[1]); break;
			// The guarded case must stay above the plain one. With an argument, prefs loads that
			// argument; without one, the current entries are printed with tabs shown as spaces.
			case "prefs" when w.Length > 1: PlayerPrefs.Load(w[1]); break;
			case "prefs": foreach (string p in PlayerPrefs.Lines()) Console.WriteLine("  " + p.Replace('\t', ' ')); break;
			case "start": Application.LoadLevel("Loading"); Engine.LoadPending(); break;
			case "wait":
				// Seconds become frames at 60 to the second, rounded: wait 0.02 gives 1.2, so one
				// frame, and wait 1.1 gives 66. The loop stops early once a quit is requested, and
				// a zero or negative wait runs no frame.
				for (int i = (int)Math.Round(Number(w[1]) * 60); i > 0 && !Application.quitRequested; i--)
					Engine.Frame();
				break;
			case "press": Touch(w, true); break;
			case "move": Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0); break;
			// release sends OnPress false at the last pointer position, so press, move and release
			// together make a drag. With no fallThrough object, the touch commands only move the
			// pointer.
			case "release": UICamera.fallThrough?.SendMessage("OnPress", false); break;
			case "tap": Touch(w, true); Touch(w, false); break;
			case "click": Click(w[1]); break;
			// The optional fourth word is passed as a string; without it the method receives null.
			case "send": Find(w[1])?.SendMessage(w[2], w.Length > 3 ? w[3] : null); break;
			case "put":
				GameObject moved = Find(w[1]);
				if (moved)
					moved.transform.position = new Vector3(Number(w[2]), Number(w[3]), moved.transform.position.z);
				break;
			case "collide": Collide(w); break;
			case "enter":
			case "exit":
				// Unlike collide, only the first object gets the trigger message. It carries the
				// second object's Collider2D, which is null when that object has none.
				GameObject a = Find(w[1]), b = Find(w[2]);
				if (a && b)
					a.SendMessage(w[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", b.GetComponent<Collider2D>());
				break;
			case "key":
				// Escape is set for exactly one frame, then cleared.
				Input.keyDown = KeyCode.Escape;
				Engine.Frame();
				Input.keyDown = null;
				break;
			case "show": Show(w[1]); break;
			default: Console.WriteLine("  unknown command"); break;
		}
	}

	/// <summary>
	/// Invariant culture, so 0.02 parses with a dot whatever the machine's locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Only objects active in their hierarchy are found. A miss is printed and returns null, which
	/// every caller checks before use.
	/// </summary>
	static GameObject Find(string path)
	{
		GameObject go = GameObject.Find(path);
		if (!go)
			Console.WriteLine("  no active " + path);
		return go;
	}

	/// <summary>
	/// The pointer is set first so the receiver reads the new position when OnPress arrives; down
	/// true is a press and false a release.
	/// </summary>
	static void Touch(string[] w, bool down)
	{
		Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
		UICamera.fallThrough?.SendMessage("OnPress", down);
	}

	/// <summary>An NGUI button: ignored when inactive or its collider is off, else its message.</summary>
	static void Click(string name)
	{
		GameObject button = GameObject.Find(name);
		// The == false test lets an object without a BoxCollider through, since a null enabled is
		// not false; only a collider that exists and is off blocks the click. Searching with
		// GameObject.Find rather than the helper means a missing button prints only this one
		// message.
		if (!button || button.GetComponent<BoxCollider>()?.enabled == false)
		{
			Console.WriteLine("  " + name + " can't be clicked");
			return;
		}
		// Single letters are the stage buttons and reach MyUI's actionBtn with the letter.
		// btn_trash goes to MainController's trash and btn_moreApps to actionMoreApps. Any other
		// name becomes "action" plus the name, so Start calls actionStart and Back calls
		// actionBack.
		if (name.Length == 1)
			GameObject.Find("MyUI").SendMessage("actionBtn", name);
		else if (name == "btn_trash")
			GameObject.Find("MainController").SendMessage("trash");
		else
			GameObject.Find("MyUI").SendMessage(name == "btn_moreApps" ? "actionMoreApps" : "action" + name);
	}

	/// <summary>OnCollisionEnter2D on both objects, touching at the second's position.</summary>
	static void Collide(string[] w)
	{
		GameObject a = Find(w[1]), b = Find(w[2]);
		if (!a || !b)
			return;
		// As with clicks, an object with no Collider2D still collides; only a disabled one stops
		// the contact.
		if (a.GetComponent<Collider2D>()?.enabled == false || b.GetComponent<Collider2D>()?.enabled == false)
		{
			Console.WriteLine("  no contact: a collider is off");
			return;
		}
		// Only the vertical speed is set, from the optional fourth word: "collide Ball Gimmick_n
		// 20" gives (0, 20), and a missing word gives zero. Both objects get the same speed and
		// share the one contact, placed at b's position.
		Vector2 speed = new Vector2(0, w.Length > 3 ? Number(w[3]) : 0);
		ContactPoint2D[] contacts = { new ContactPoint2D { point = b.transform.position } };
		// a is told first, then b, and each sees the other as the collision's gameObject.
		a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b, relativeVelocity = speed, contacts = contacts });
		b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a, relativeVelocity = speed, contacts = contacts });
	}

	/// <summary>Prints an object, active or not, by name or path, and its components' public fields.</summary>
	static void Show(string path)
	{
		// GameObject.Find can't see an inactive object, so the fallback takes the first object in
		// any state whose name is the path's first part. When a longer path stopped there, the
		// rest is looked up under it with Transform.Find, which also sees inactive children. For
		// "AdStage/next" with AdStage hidden, the fallback finds AdStage, its name is not "next",
		// and next is then found under it.
		string[] p = path.Split('/', 2);
		GameObject go = GameObject.Find(path) ?? Engine.objects.FirstOrDefault(o => o.name == p[0]);
		if (go && p.Length > 1 && go.name != path.Split('/').Last())
			go = go.transform.Find(p[1])?.gameObject;
		if (!go)
		{
			Console.WriteLine("  no " + path);
			return;
		}
		// Three states: active, set active but under an inactive parent, or set inactive itself.
		Console.WriteLine("  " + go.name + (go.activeInHierarchy ? " active" : go.activeSelf ? " active under a hidden parent" : " inactive") + " at " + go.transform.position + " scale " + go.transform.localScale + " rotation " + go.transform.rotation);
		// Only public instance fields are listed, not properties. Transform is skipped because its
		// values are printed above, and the gameObject field is left out.
		foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
			Console.WriteLine("    " + c.GetType().Name + " " + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.Name != "gameObject").Select(f => f.Name + "=" + Text(f.GetValue(c)))));
	}

	static string Text(object v)
	{
		// Unity objects print by name, or as null when null or destroyed, through their bool
		// conversion.
		if (v is UnityEngine.Object o)
			return o ? o.name : "null";
		// Hashtable is also an ICollection, so it is excluded here to reach its own case. That
		// case prints each key with its value, formatting the values through this same method.
		if (v is ICollection list && !(v is Hashtable))
			return list.Count + " items";
		if (v is Hashtable h)
			return "{" + string.Join(" ", h.Keys.Cast<object>().Select(k => k + ":" + Text(h[k]))) + "}";
		return v == null ? "null" : Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// x and y are local to the parent, or world positions when there is none. The new object is
	/// active, so components added to it afterwards are awoken at once by AddComponent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent)
			go.transform.SetParent(parent.transform);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// The object comes from Make, so it also enters Engine.objects, and is then registered under
	/// path for Resources.
	/// </summary>
	static GameObject Prefab(string path, string name)
	{
		GameObject go = Make(name);
		Resources.Register(path, go);
		return go;
	}

	static void RegisterPrefabs()
	{
		GameObject sound = Prefab("mySound", "mySound");
		sound.AddComponent<AudioSource>();
		MySound mySound = sound.AddComponent<MySound>();
		// Every AudioClip field of MySound gets its own clip named after the field, so no clip
		// field is left null and each clip can be told apart by name.
		foreach (FieldInfo f in typeof(MySound).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(mySound, new AudioClip { name = f.Name });

		GameObject pin = Prefab("mypin/mypin", "mypin");
		pin.AddComponent<Mypin>();
		// A clone's root is renamed mypin(Clone) while this child keeps the name mypin, so the
		// sprite can still be found by that name under a pin.
		pin.AddComponent<CircleCollider2D>().size = new Vector2(2, 2);
		Make("mypin", pin).AddComponent<SpriteRenderer>();
		// Point effects are registered as FX/10, FX/20, FX/30 and FX/50, one per slot value, each
		// named by its number.
		foreach (int points in new[] { 10, 20, 30, 50 })
			Prefab("FX/" + points, points.ToString()).AddComponent<PointFx>();
	}

	static void Build(string scene)
	{
		if (scene == "Loading")
		{
			Make("AdmobListener").AddComponent<AdmobListener>();
			Make("MyUI").AddComponent<LoadingScript>();
		}
		else if (scene == "Title")
			BuildTitle();
		else if (scene == "Main")
			BuildMain();
	}

	/// <summary>
	/// Each language panel starts hidden, with its more-apps button also hidden.
	/// </summary>
	static void BuildTitle()
	{
		GameObject ui = Make("MyUI");
		ui.AddComponent<UIRoot>();
		TitleScript title = ui.AddComponent<TitleScript>();
		title.BasicPanel = Make("BasicPanel", ui);
		foreach (string language in new[] { "EN", "JA" })
		{
			GameObject panel = Make(language, title.BasicPanel);
			panel.SetActive(false);
			GameObject bottom = Make("Bottom", panel);
			bottom.AddComponent<UIWidget>();
			GameObject more = Make("btn_moreApps", bottom);
			more.AddComponent<BoxCollider>();
			more.SetActive(false);
			Make("Start", panel).AddComponent<BoxCollider>();
		}
		title.SelectPanel = Make("SelectPanel", ui);
		Make("Bottom", Make("BASE", Make("Center", Make("Panel", title.SelectPanel)))).AddComponent<UIWidget>();
		Make("Back", title.SelectPanel).AddComponent<BoxCollider>();
		GameObject container = Make("Container", Make("Scroll View", title.SelectPanel));
		// Each letter of Letters gets one button with a collider, so Click accepts it. The button
		// also gets an Alphabet sprite named from its letter, such as alphabet_A_0_off for A.
		foreach (char letter in Letters)
		{
			GameObject button = Make(letter.ToString(), container);
			button.AddComponent<BoxCollider>();
			button.AddComponent<UIButton>();
			button.AddComponent<UISprite>();
			Make("Alphabet", button).AddComponent<UISprite>().spriteName = "alphabet_" + letter + "_0_off";
			// Letters before W get one Line child; W to Z get LineL, LineC and LineR.
			foreach (string line in letter < 'W' ? new[] { "Line" } : new[] { "LineL", "LineC", "LineR" })
				Make(line, button).AddComponent<UISprite>();
		}
		Make("PleaseListener").AddComponent<PleaseListener>();
	}

	static void BuildMain()
	{
		GameObject camera = Make("Main Camera");
		camera.AddComponent<Camera>().orthographicSize = 56.8f;
		camera.transform.position = new Vector3(0, 0, -10);
		// MainController is added to an active object, so AddComponent runs its Awake at once,
		// before stages, tubes, ball and the other fields below are set.
		MainController main = Make("MainController").AddComponent<MainController>();
		main.stages = new GameObject[Letters.Length];
		for (int i = 0; i < Letters.Length; i++)
		{
			string letter = Letters[i].ToString();
			// Stage i sits at x = i*100, y 0: A at 0, B at 100, C at 200.
			GameObject stage = main.stages[i] = Make("Stage" + letter, null, i * 100, 0);
			// The colour runs from (0, 0.5, 1) for A to (1, 0.5, 0) for Z, so each stage's Base
			// differs.
			Make("Base", stage).AddComponent<SpriteRenderer>().color = new Color(i / 25f, 0.5f, 1 - i / 25f);
			GameObject slot = Make("slot", stage);
			foreach (int points in new[] { 10, 20, 30, 50 })
			{
				// Slots lie at y -170 with x = points/2 - 20 in integer division: 10 at -15, 20 at
				// -10, 30 at -5 and 50 at 5.
				GameObject pointSlot = Make("slot" + points, slot, points / 2 - 20, -170);
				pointSlot.AddComponent<SpriteRenderer>();
				pointSlot.AddComponent<PointSlot>().slotPoint = points;
				pointSlot.AddComponent<BoxCollider2D>().size = new Vector2(6, 4);
				Make("digit", pointSlot).AddComponent<SpriteRenderer>();
			}
			GameObject next = Make("next", stage);
			// Pipes come from the routes leaving this letter. Each pipe's x is the to letter's
			// offset from A, taken modulo 3, times 10, minus 10: AtoB at 0, AtoC at 10 and AtoD at
			// -10, all at y -175.
			foreach (Type route in Routes.Where(t => t.Name[4] == letter[0]))
			{
				PipeEntranceBg pipe = Make("Pipe" + route.Name.Substring(4), next, (route.Name[7] - 'A') % 3 * 10 - 10, -175).AddComponent<PipeEntranceBg>();
				pipe.from = letter;
				pipe.to = route.Name.Substring(7);
				pipe.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(6, 4);
			}
			// The stage's exits stay hidden until something activates next.
			next.SetActive(false);
			GameObject stop = Make("Stop", stage, 0, -185);
			stop.AddComponent<Stop>();
			stop.AddComponent<BoxCollider2D>().size = new Vector2(60, 2);
			GameObject monster = Make("Monster_" + letter, stage, -3.3f, -120);
			monster.AddComponent<PolygonCollider2D>().size = new Vector2(8, 8);
			monster.AddComponent<Monster>();
			Make("eye_close", Make("eye_white", monster));
			GameObject eyes = Make("Eyes", stage, 10, -60);
			eyes.AddComponent<Eyes>();
			Make("eye", eyes);
			Make("Gimmick_b", stage, -15, -40).AddComponent<Gimmick_b>();
			Make("Gimmick_c", stage, 15, -40).AddComponent<Gimmick_c>();
			// Gimmick_n only gets its tag, with no component or collider.
			Make("Gimmick_n", stage, 15, -100).tag = "Gimmick_n";
		}
		// One empty object per route, named after its type and kept in the sorted order of Routes.
		main.tubes = Routes.Select(t => Make(t.Name)).ToArray();

		main.adStage = Make("AdStage");
		GameObject frame = Make("frame", main.adStage);
		Make("txt_rest_jp", frame).SetActive(false);
		Make("txt_rest_en", frame).SetActive(false);
		Make("next", main.adStage);
		Make("Base", main.adStage).AddComponent<SpriteRenderer>();
		GameObject stopForAd = Make("StopForAd", main.adStage, 0, -185);
		stopForAd.AddComponent<StopForAd>();
		stopForAd.AddComponent<BoxCollider2D>().size = new Vector2(60, 2);
		// The ad stage is built complete and then hidden.
		main.adStage.SetActive(false);

		main.ball = Make("Ball");
		main.ball.AddComponent<Ball>();
		main.ball.AddComponent<Rigidbody2D>();
		main.ball.AddComponent<SpriteRenderer>();
		main.ball.AddComponent<CircleCollider2D>().size = new Vector2(3, 3);
		// The launcher sits at (29, -180); spring, bar and dragger are its children, with the bar
		// and dragger 36.05 above it.
		main.launcher = Make("launcher", null, 29, -180);
		main.spring = Make("spring", main.launcher);
		main.springBar = Make("springBar", main.launcher, 0, 36.05f);
		main.springDragger = Make("springDragger", main.launcher, -3, 36.05f);
		main.springDragger.AddComponent<BoxCollider2D>().size = new Vector2(4, 6);

		main.scoreDigit0 = Make("scoreDigit0").AddComponent<UISprite>();
		main.scoreDigit1 = Make("scoreDigit1").AddComponent<UISprite>();
		main.scoreDigit2 = Make("scoreDigit2").AddComponent<UISprite>();
		main.meter = Make("meter").AddComponent<UISprite>();
		main.keyGO = Make("keyGO");
		main.keyGO2 = Make("keyGO2");
		Make("MeterFx").AddComponent<MeterFx>();
		Make("UIStageClear").AddComponent<UITweener>();
		Make("btn_trash").AddComponent<BoxCollider>();
	}
}
