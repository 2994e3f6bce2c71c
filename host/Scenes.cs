/*
 * Builds each level's objects in code, one builder per build index, for the console host to load.
 * Each builder adds its level's controller script to a named empty object. It then creates the
 * sprites, hidden sprites, buttons, sounds and particle objects, wiring the script's fields and
 * the button messages as it goes. The helpers stack: Obj makes a placed, optionally parented
 * object, Sprite adds a tk2dSprite with its name list, Hidden fades it to alpha 0, and Audio and
 * Particles make one bare object per name.
 */
using System;
using UnityEngine;

/// <summary>
/// The scene table, in build order: the objects that the scripts look up or are handed, with their
/// start positions, parents, tags, sprite names and button wiring. No art.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// An entry's position is the build index that Engine.Load and Application.LoadLevel take: 0 is
	/// Menu, 6 Kitchen, 7 StageSeven and 10 StageEight. Inserting an entry shifts every later
	/// level.
	/// </summary>
	public static readonly Action[] Table = { Menu, Knife, Frying, Plating, Cutting, Blender, Kitchen, StageSeven, Decorating, Eating, StageEight };

	static void Menu()
	{
		mainmenu menu = Obj("menu").AddComponent<mainmenu>();
		TsAdsManager ads = Obj("ads").AddComponent<TsAdsManager>();
		ads.BannerPosition = AMPosition.Bottom;
		ads.GameAccount = AccountName.BrameFen;
		ads.PSBannerID = "sample-banner-id";
		ads.PSInterstitialID = "sample-interstitial-id";
		ads.PSUnityID = "sample-unity-id";
		ads.GooglePackage = "com.example.cooking";
		// Sprites parked at x ±9 or y ±5 start outside the 12.8 by 7.2 unit screen, so the host
		// cannot click them until they are moved in.
		menu.title = Sprite("title", -2.439f, 5f);
		menu.play = Button(Sprite("play", 9f, 0.63f), menu, "gonext");
		menu.rate = Button(Sprite("rate", 9f, -1f), menu, "rateu");
		Audio("click");
		GameObject d = Sprite("d", 7.16f, 0f);
		// The yes and no buttons are children of d. They sit at d's position plus their offsets,
		// (6.56, -1) and (7.76, -1), and move with it.
		Button(Sprite("yes", -0.6f, -1f, d), menu, "ConfirmExit");
		Button(Sprite("no", 0.6f, -1f, d), menu, "DeclineExit");
	}

	static void Knife()
	{
		KnifeStage stage = Obj("s1").AddComponent<KnifeStage>();
		stage.knife = Sprite("knife", 9f, -1.74f);
		stage.bowl = Sprite("bowl", -9f, -1.651f);
		Board(stage);
	}

	static void Cutting()
	{
		CuttingScene stage = Obj("s4").AddComponent<CuttingScene>();
		stage.knife = Sprite("knife", 9f, -1.74f);
		stage.bowl = Sprite("bowl", -9f, -1.651f);
		Board(stage);
	}

	/// <summary>The knife levels' board: the two foods, their four hidden halves tagged "cut", the bowl's "t".</summary>
	static void Board(MonoBehaviour stage)
	{
		// GameObject.Find here needs the caller to have made the bowl first, as Knife and Cutting
		// do; t then sits at the bowl's position, (-9, -1.651).
		Obj("t", 0f, 0f, GameObject.Find("bowl"));
		Sprite("t1", 1.5f, -1.5f);
		Sprite("t2", -0.7f, -1.4f);
		// The "cut" tag lets FindGameObjectsWithTag("cut") return these four halves; each pair
		// sits 0.2 to either side of t1 or t2.
		Hidden("t11", 1.3f, -1.5f).tag = "cut";
		Hidden("t12", 1.7f, -1.5f).tag = "cut";
		Hidden("t21", -0.9f, -1.4f).tag = "cut";
		Hidden("t22", -0.5f, -1.4f).tag = "cut";
		Hidden("i");
		Hidden("i2");
		Audio("cut", "well", "task", "end", "click");
		Particles("star", "ends");
		Next(stage);
	}

	static void Frying()
	{
		FryingScene stage = Obj("s2").AddComponent<FryingScene>();
		stage.oil = Sprite("oil", -9f, -1.21f);
		stage.eggs = Sprite("eggs", -9f, -1.85f);
		Animator(stage.eggs, tk2dSpriteAnimationClip.WrapMode.Once);
		// The extra name follows pati's own in its collection, giving spriteNames ["pati", "bb2"].
		stage.pati = Sprite("pati", -9f, -1.85f, null, "bb2");
		stage.plates = Sprite("plates", -9f, -1.59f);
		stage.pan = Sprite("pan", 2.97f, -0.81f);
		Hidden("egg", 0f, 0f, stage.pan, "Fried-Egg2");
		Hidden("ooo", 0f, 0f, stage.pan);
		stage.pan2 = Sprite("pan2", 9f, -0.81f);
		Hidden("oooo", 0f, 0f, stage.pan2);
		Button(Sprite("b", 0f, 2.5f), stage, "bpress");
		Hidden("i");
		Hidden("i2");
		Hidden("fire");
		Audio("burn", "break", "drop", "end", "click");
		Particles("vv", "ends");
		Next(stage);
	}

	static void Plating()
	{
		PlatingScene stage = Obj("s3").AddComponent<PlatingScene>();
		stage.plate = Plate(stage, -1.17f, -5f);
		stage.FirstBun = Sprite("bun1", 9f, 1.65f);
		stage.SecondBun = Sprite("bun2", -9f, 1.65f);
		Particles("star", "ends");
		Audio("task", "end", "click");
		Next(stage);
	}

	static void StageEight()
	{
		StageEightController stage = Obj("s8").AddComponent<StageEightController>();
		stage.plate = Plate(stage, -9f, -1.5f);
		// Unlike the other play levels, this one gets no next button, sounds or particles.
		stage.BubbleOne = Sprite("bubble1", 9f, 1.65f);
		stage.BubbleTwo = Sprite("bubble2", -9f, 1.65f);
	}

	/// <summary>The plate with the outlines item1a..item6a, the buttons b1..b6 and the items item1..item6.</summary>
	static GameObject Plate(MonoBehaviour stage, float x, float y)
	{
		GameObject plate = Sprite("plate", x, y);
		for (int n = 1; n <= 6; n++)
		{
			// The outlines run across the plate from local x -1.25 to 1.25 in steps of 0.5. The
			// buttons run along the bottom from x -3.5 to 3.5 in steps of 1.4. Items 1 to 3 wait
			// off the left edge and 4 to 6 off the right.
			Hidden("item" + n + "a", -1.25f + 0.5f * (n - 1), 0.3f, plate);
			Button(Sprite("b" + n, -3.5f + 1.4f * (n - 1), -3.2f), stage, "bpress");
			Sprite("item" + n, n <= 3 ? -9f : 9f, 1.35f);
		}
		return plate;
	}

	static void Blender()
	{
		PourScene stage = Obj("s5").AddComponent<PourScene>();
		GameObject d = Sprite("d", -9f, -0.33f);
		Button(Sprite("strawberry", -1f, 0f, d), stage, "SelectStrawberryTopping");
		Button(Sprite("mango", 1f, 0f, d), stage, "SelectMangoTopping");
		stage.bowl = Sprite("bowl", -9f, -1.5f);
		Sprite("i1", -0.2f, 0.2f, stage.bowl);
		Sprite("i2", 0f, 0.2f, stage.bowl);
		Sprite("i3", 0.2f, 0.2f, stage.bowl);
		stage.milk = Sprite("milk", -9f, -1.31f);
		stage.bowl2 = Sprite("bowl2", -9f, -1.5f);
		Sprite("t21", -0.3f, 0.2f, stage.bowl2, "s1", "mango-peace_2");
		Sprite("t22", 0.3f, 0.2f, stage.bowl2, "s2", "Mango-pece_1");
		// This is a bare object with no sprite, so Show reports alpha 1.00 and no sprite name for
		// it.
		Obj("t", 2.1f, 0f);
		Sprite("cap", 2.11f, 5f);
		Hidden("shake", 2.1f, 0f, null, "stabary-shake", "mango-milk-shake");
		Animator(Sprite("rotate", 2.1f, -1f), tk2dSpriteAnimationClip.WrapMode.Loop);
		Button(Sprite("b", 0f, 2.5f), stage, "bpress");
		Hidden("i");
		Hidden("ii2");
		Hidden("ii3");
		Hidden("mm");
		Hidden("m");
		Audio("click", "drop", "drop2", "mi", "end", "task");
		Particles("ends");
		Next(stage);
	}

	static void Kitchen()
	{
		KitchenSequence stage = Obj("s6").AddComponent<KitchenSequence>();
		stage.bowl = Sprite("bowl", 9f, -1.03f);
		stage.milk = Sprite("milk", -9f, -1.19f);
		stage.water = Sprite("water", -9f, -1.19f);
		stage.floor = Sprite("floor", -9f, -1.19f);
		stage.mixer = Sprite("mixer", -9f, -1.19f);
		foreach (string name in new[] { "i", "ii2", "mm", "m", "ww", "w", "f" })
			Hidden(name);
		Sprite("ff");
		// Animator hands back the animator rather than the object, which is what lets
		// playAutomatically be set on the same line.
		Animator(Hidden("a", 0f, 0f, null, "55"), tk2dSpriteAnimationClip.WrapMode.Loop).playAutomatically = true;
		Audio("drop", "drop2", "end", "click");
		Particles("rrr", "ends");
		Next(stage);
	}

	static void StageSeven()
	{
		StageSevenController stage = Obj("s7").AddComponent<StageSevenController>();
		stage.plate = Sprite("plate", -9f, -1.85f);
		stage.PieceOne = Sprite("ca2", 0f, 0.3f, stage.plate);
		Sprite("ca21", -0.3f, 0f, stage.plate);
		Sprite("ca22", 0.3f, 0f, stage.plate, "bbb");
		Hidden("ca2a", 2.5f, 0.5f);
		Hidden("ca2a12", 2.5f, 0.5f);
		Hidden("ca2a22", 2.5f, 0.5f);
		stage.border = Hidden("border");
		Button(Sprite("button", 0f, -2.5f), stage, "bpress");
		Obj("time", 0f, 2.5f).AddComponent<tk2dTextMesh>().text = "10";
		Hidden("i");
		Hidden("ii2");
		Audio("task", "tick", "end", "click");
		Particles("ends");
		Next(stage);
	}

	static void Decorating()
	{
		CharacterCustomizer stage = Obj("deco").AddComponent<CharacterCustomizer>();
		stage.plate = Sprite("plate", -9f, -1.5f);
		Hidden("cake", 0f, 0f, stage.plate);
		Hidden("d", 0f, 0.5f, stage.plate);
		Hidden("p", -0.5f, 0.2f, stage.plate, "p1", "p2", "p3");
		Hidden("s", 0f, 0.2f, stage.plate, "s1", "s2", "s3");
		Hidden("c", 0.5f, 0.2f, stage.plate, "c1", "c2", "c3");
		// Button returns the object it was given, so CakeObject is the sprite object, not the
		// tk2dButton.
		stage.CakeObject = Button(Sprite("cakebtn", 9f, 1.65f), stage, "bpress");
		stage.ServingPlate = Sprite("serving", 9f, 0.22f);
		stage.ButtonOne = Button(Sprite("b1", -4f, -3f), stage, "b1press");
		stage.ButtonTwo = Button(Sprite("b2", -2.5f, -3f), stage, "b2press");
		stage.ButtonThree = Button(Sprite("b3", -1f, -3f), stage, "b3press");
		Audio("click", "end");
		Particles("ends");
		Next(stage);
	}

	static void Eating()
	{
		StoryPager stage = Obj("eat").AddComponent<StoryPager>();
		for (int n = 1; n <= 9; n++)
			Button(Sprite("t" + n, -4f + (n - 1), -0.5f), stage, "bpress");
		Sprite("i");
		Sprite("text", -9f, 1.62f);
		Sprite("tt2", -9f, 1.62f);
		Audio("eat1", "eat2", "eat3", "end", "click");
		Particles("ends");
		Button(Sprite("replay", -1.65f, -5f), stage, "GoToLevelOne");
		Button(Sprite("home", -0.2f, -5f), stage, "GoToLevelZero");
		Button(Sprite("rate", 1.16f, -5f), stage, "rateus");
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y end up relative to the parent. Setting
	/// the parent first shifts the object to keep its world place, which the next line overwrites.
	/// </summary>
	static GameObject Obj(string name, float x = 0f, float y = 0f, GameObject parent = null)
	{
		GameObject obj = new GameObject(name);
		if (parent != null) obj.transform.parent = parent.transform;
		obj.transform.localPosition = new Vector3(x, y, 0f);
		return obj;
	}

	/// <summary>A sprite whose collection holds its own name, then the names given.</summary>
	static GameObject Sprite(string name, float x = 0f, float y = 0f, GameObject parent = null, params string[] names)
	{
		GameObject obj = Obj(name, x, y, parent);
		tk2dSprite sprite = obj.AddComponent<tk2dSprite>();
		// The sprite's own name comes first in its collection, then any extra names in the order
		// given.
		sprite.Collection.spriteNames.Add(name);
		sprite.Collection.spriteNames.AddRange(names);
		return obj;
	}

	/// <summary>A sprite at alpha 0.</summary>
	static GameObject Hidden(string name, float x = 0f, float y = 0f, GameObject parent = null, params string[] names)
	{
		GameObject obj = Sprite(name, x, y, parent, names);
		// Only alpha is zeroed. Show prints alpha 0.00, but the object still exists, keeps its
		// position and can be found by name.
		obj.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		return obj;
	}

	static GameObject Button(GameObject obj, MonoBehaviour target, string message)
	{
		tk2dButton button = obj.AddComponent<tk2dButton>();
		// The button is wired to the stage's GameObject, not the component, with the method name
		// as the message.
		button.targetObject = target.gameObject;
		button.messageName = message;
		return obj;
	}

	static tk2dSpriteAnimator Animator(GameObject obj, tk2dSpriteAnimationClip.WrapMode wrapMode)
	{
		tk2dSpriteAnimator animator = obj.AddComponent<tk2dSpriteAnimator>();
		animator.DefaultClip.wrapMode = wrapMode;
		return animator;
	}

	static void Next(MonoBehaviour stage)
	{
		Button(Sprite("next", 3.79f, -5f), stage, "gonext");
	}

	static void Audio(params string[] names)
	{
		foreach (string name in names)
			Obj(name).AddComponent<AudioSource>();
	}

	static void Particles(params string[] names)
	{
		foreach (string name in names)
			Obj(name).AddComponent<ParticleSystem>();
	}
}
