// The start program: Unity's host part and no more. It builds each level's objects blank (no art),
// loads level 1, runs frames and takes typed clicks and drags from standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Set by Scene and read by Button as every button's message target, so each level builder must
	/// call Scene before it makes any button.
	/// </summary>
	static GameObject scene;

	public static void Main()
	{
		// Register must come before the first load, because a level with no builder loads empty.
		Register();
		Application.LoadLevel(1);
		// Commands are read one per line until standard input ends.
		string line;
		while ((line = Console.ReadLine()) != null) Command(line);
	}

	public static void Register()
	{
		Engine.levels[1] = Level1;
		Engine.levels[2] = Level2;
		Engine.levels[3] = Level3;
		Engine.levels[4] = Level4;
		Engine.levels[5] = Level5;
	}

	/// <summary>click NAME, drag NAME X Y, wait SECONDS or show NAME.</summary>
	public static void Command(string line)
	{
		// Runs of spaces count as one separator, and a blank line does nothing.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		float x = 0, y = 0;
		// && binds tighter than ||, so only a wait parses word[1] as seconds and only a drag
		// parses word[2] and word[3]. For example, "drag boll 1.5 -2" gives x 1.5 and y -2, while
		// "click boll now" has three words and is unknown.
		bool known = word.Length == 2 && (word[0] == "click" || word[0] == "show" || word[0] == "wait" && number(word[1], out x))
			|| word.Length == 4 && word[0] == "drag" && number(word[2], out x) && number(word[3], out y);
		// Wait is the only known command that names no object, so it looks nothing up.
		GameObject target = known && word[0] != "wait" ? GameObject.Find(word[1]) : null;
		if (!known) Console.WriteLine("unknown command: " + line.Trim());
		else if (word[0] == "wait") Engine.Run(x);
		else if (target == null) Console.WriteLine("no " + word[1] + " in this level");
		else if (word[0] == "show") Show(target);
		// The camera sees 7 units each way from the middle; what lies beyond can't be touched.
		else if (Math.Abs(target.transform.position.x) > 7 || Math.Abs(target.transform.position.y) > 7) Console.WriteLine(word[1] + " is off screen");
		else {
			// Press puts the pointer on the object, so Drag's offset is zero and a drag leaves the
			// object exactly at (x, y). A click is a press and release with no move, which is what
			// makes a tk2dButton send its message.
			Engine.Press(target);
			if (word[0] == "drag") Engine.MovePointer(new Vector3(x, y, 0));
			Engine.Release();
		}
	}

	static bool number(string text, out float value)
	{
		// Invariant culture makes "1.5" read the same under any locale.
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static void Show(GameObject target)
	{
		Transform t = target.transform;
		string text = string.Format(CultureInfo.InvariantCulture, "{0} at {1}, turned {2:0.0}, scale {3:0.00}", target.name, t.position, t.localRotation.eulerAngles.z, t.localScale.x);
		tk2dSprite sprite = target.GetComponent<tk2dSprite>();
		if (sprite != null) text += ", alpha " + sprite.color.a.ToString("0.00", CultureInfo.InvariantCulture);
		// The sprite name appears only where a Collection is set, and among the builders here that
		// is btnMiror alone.
		if (sprite != null && sprite.Collection != null) text += ", sprite " + sprite.Collection.spriteNames[sprite.spriteId];
		tk2dButton button = target.GetComponent<tk2dButton>();
		if (button != null) text += button.enabled ? ", enabled" : ", locked";
		tk2dSpriteAnimator animator = target.GetComponent<tk2dSpriteAnimator>();
		if (animator != null && animator.clipName != null) text += ", clip " + animator.clipName;
		Console.WriteLine(text);
	}

	static GameObject Make(string name, float x, float y, params Type[] components)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		// Components are added in the order given, after the Transform that the GameObject makes
		// for itself.
		foreach (Type type in components) made.AddComponent(type);
		return made;
	}

	static tk2dSprite Sprite(string name, float x, float y, float alpha = 1)
	{
		tk2dSprite sprite = Make(name, x, y, typeof(tk2dSprite)).GetComponent<tk2dSprite>();
		// An alpha of 0 makes a sprite start unseen, as with home2 and the cracks.
		sprite.color = new Color(1, 1, 1, alpha);
		return sprite;
	}

	/// <summary>A button sends the message of its own name to the level's script unless told otherwise.</summary>
	static tk2dButton Button(string name, float x, float y, string message = null)
	{
		tk2dButton button = Make(name, x, y, typeof(tk2dSprite), typeof(tk2dButton)).GetComponent<tk2dButton>();
		button.targetObject = scene;
		// Button("btnNext", ...) thus sends "btnNext", while Button("machine", ..., "btnMachine")
		// sends "btnMachine".
		button.messageName = message ?? name;
		return button;
	}

	static void Scene(Type script, params string[] sounds)
	{
		// The script's object is named "Scene", which is how the tests find it. Every level also
		// gets the same four particle systems, while the sounds vary from level to level.
		scene = Make("Scene", 0, 0, script);
		foreach (string name in sounds) Make(name, 0, 0, typeof(AudioSource));
		foreach (string name in new[] { "Particles", "ParticleSystem1", "ParticleSystem2", "ParticleSystem3" }) Make(name, 0, 0, typeof(ParticleSystem));
	}

	static void Level1()
	{
		Scene(typeof(S1_DestroyHouse), "ballHiting", "machineSound", "bombSound", "clickSound");
		Make("FlareMobile", 0, 0, typeof(ParticleSystem));
		Make("DustStorm", 0, 0, typeof(ParticleSystem));
		Make("Arrow", -4.5f, -3f, typeof(tk2dSprite), typeof(LeftArrowEffect));
		Button("machine", -6f, -3f, "btnMachine");
		Button("boll", -6f, -1f, "btnBoll");
		// At y 12, boll2 is past the 7-unit screen edge, so Command refuses clicks on it until
		// something moves it in. btnNext below is likewise off screen at x -12.
		Button("boll2", -3.5f, 12f, "btnBoll2");
		Button("bomb", -6f, 1f, "btnBomb");
		Button("btnNext", -12f, 0f);
		Sprite("bar", 8f, -0.52f);
		Sprite("machine2", -10f, -1.91f);
		Sprite("home", 0f, 0f);
		Sprite("home2", 0f, 0f, 0);
		// The racks: c1, c2 and c3 lie where the machine drills.
		Sprite("c1", -1.5f, 0.5f, 0);
		Sprite("c2", 0f, 2f, 0);
		Sprite("c3", 1.5f, 0.5f, 0);
		// Cracks c4 to c14 all start unseen at the middle.
		for (int i = 4; i <= 14; i++) Sprite("c" + i, 0f, 0f, 0);
	}

	static void Level2()
	{
		Scene(typeof(S2_Loading), "greatSound", "clickSound", "particalsSound");
		Sprite("Arrow", 0f, 0f);
		Sprite("truck", -8f, -1.9f);
		Make("tayr1", -8.7f, -2.5f, typeof(tk2dSprite), typeof(LoopRotate));
		Make("tayr2", -7.3f, -2.5f, typeof(tk2dSprite), typeof(LoopRotate));
		// Items go ten to a row, 1.2 apart, with rows 1.5 apart by integer division: item10 sits
		// at (4.8, 1.5) and item11 wraps to (-6, 0).
		for (int i = 1; i <= 19; i++) Sprite("item" + i, -6f + (i - 1) % 10 * 1.2f, 1.5f - (i - 1) / 10 * 1.5f);
		Button("btnNext", 12f, 0f);
	}

	static void Level3()
	{
		Scene(typeof(S3_Making), "hammerSound", "greatSound", "clickSound", "particalsSound");
		Sprite("Arrow", 0f, 0f);
		for (int i = 1; i <= 21; i++) {
			// Parts start at x -12, off screen. Outlines go seven to a row, 2 apart, so shadow21
			// is at (6, 0.5).
			Sprite("item" + i, -12f, 0f);
			Sprite("shadow" + i, -6f + (i - 1) % 7 * 2f, 3.5f - (i - 1) / 7 * 1.5f);
		}
		// The nails start at y 8, off screen.
		for (int i = 1; i <= 4; i++) Make("nail" + i, 0f, 8f, typeof(tk2dSprite), typeof(tk2dSpriteAnimator));
		Sprite("hammer", 10f, -2.85f);
		// item15a acts as this level's next button and sends btnNext.
		Button("item15a", 0.04f, -1.2f, "btnNext");
	}

	static void Level4()
	{
		Scene(typeof(S4_Interior), "greatSound", "clickSound", "particalsSound");
		Sprite("Arrow", 0f, 0f);
		for (int i = 1; i <= 22; i++) {
			Sprite("item" + i, -12f, 0f);
			// Outlines go eight to a row, 1.7 apart, with rows 1.2 apart, so shadow22 is at (2.5,
			// 1.1).
			Sprite("shadow" + i, -6f + (i - 1) % 8 * 1.7f, 3.5f - (i - 1) / 8 * 1.2f);
		}
		Sprite("table2", -0.07f, -8f);
		tk2dButton mirror = Button("btnMiror", 3.48f, 1.5f);
		// The mirror starts locked, so clicks on it send nothing.
		mirror.enabled = false;
		// spriteId starts at 0, so the mirror shows "miror-1" first.
		mirror.GetComponent<tk2dSprite>().Collection = new tk2dSpriteCollectionData { spriteNames = new[] { "miror-1", "miror-2" } };
		Button("btnNext", 12f, 0f);
	}

	static void Level5()
	{
		Scene(typeof(S5_final));
		// Level 5 makes no sounds, and its three buttons start at y -8, off screen.
		Button("btnReplay", -1.52f, -8f);
		Button("btnRateUs", 0f, -8f);
		Button("btnHome", 1.47f, -8f);
	}
}
