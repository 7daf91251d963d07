// The level World1, built in code in place of the engine's scene: every script of src/ on its object,
// its fields wired, scene values in their plainest working form. Textures, materials, sounds and text
// styles are blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the whole level in code. Build creates objects with Make, adds components with Add, and
/// fills each script's fields in the setter it passes. Any object a setter points to has to exist
/// before that setter runs, which is why shared cameras, mugs and cutscene objects are built ahead
/// of the scripts that use them.
/// </summary>
public static class World1
{
	/// <summary>
	/// The parent is set before localPosition, so x, y and z count from the parent when one is
	/// given. For example, Groundchecker at (0, -0.5, 0) under kiwi sits half a unit below the
	/// kiwi.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged", GameObject parent = null)
	{
		GameObject o = new GameObject(name) { active = active, tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// The setter runs as soon as the component exists, before any frame. Engine.Frame calls Start
	/// only on running behaviours it has not started yet, so every field set here is already in
	/// place when Start reads it.
	/// </summary>
	static T Add<T>(GameObject o, Action<T> set = null) where T : Component
	{
		T c = o.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	/// <summary>
	/// Returns the GUITexture, not its object, so callers that need the object add .gameObject. The
	/// object starts inactive.
	/// </summary>
	static GUITexture Gui(string name, GameObject parent = null) => Add<GUITexture>(Make(name, active: false, parent: parent));

	/// <summary>
	/// Each camera object starts inactive. Camera.main only looks at active objects, so even
	/// MainCam is not found until something activates it.
	/// </summary>
	static GameObject Cam(string name) => Add<Camera>(Make(name, active: false)).gameObject;

	/// <summary>
	/// Every named clip becomes a fresh AnimationState. Returning the object lets this wrap a Make
	/// call directly.
	/// </summary>
	static GameObject Clips(GameObject o, params string[] names)
	{
		Animation a = Add<Animation>(o);
		foreach (string n in names) a.AddClip(n);
		return o;
	}

	/// <summary>
	/// Program's level loader calls this after the scene has been emptied. That loader then adds a
	/// trigger contact between the objects named Groundchecker and Ground, so those two names must
	/// not change.
	/// </summary>
	public static void Build()
	{
		// Player, HUD and cameras
		GameObject kiwi = Clips(Make("kiwi", active: false, tag: "Player"), "Idle", "Duck", "Walk", "Fall", "Jump", "Hit", "HighJump", "Attack", "GroundAttack", "GroundAttack2", "geddan");
		// Engine.Frame moves an active object's Rigidbody by velocity times deltaTime each frame.
		// The kiwi starts inactive, so it does not move until something activates it.
		Add<Rigidbody>(kiwi);
		Make("Ground", 0, -0.5f, 0, tag: "ground");
		Make("Wall", 0, 0, 30, tag: "wall");
		// Half a unit below the kiwi. Program finds it by this exact name to set up the starting
		// ground contact.
		Add<Groundchecker>(Make("Groundchecker", 0, -0.5f, 0, parent: kiwi), g => g.Kiwi = kiwi);
		Add<FootstepScript>(Make("Foot", 0, -0.5f, 0, parent: kiwi));
		GameObject fruitHud = Make("KiwiFruitHUD", active: false);
		GameObject tokenHud = Make("TokenHUD", active: false);
		// Range(1, 4) yields 1 to 4, so the names run from TokenImage1 to TokenImage4 and sit at
		// indexes 0 to 3. Each token later takes tokenImages[number - 1].
		GUITexture[] tokenImages = Enumerable.Range(1, 4).Select(n => Gui("TokenImage" + n, tokenHud)).ToArray();
		GameObject lampHud = Make("LampHUD", active: false), bellHud = Make("BellHUD", active: false), grapeHud = Make("GrapeHUD", active: false);
		GameObject gameOver = Gui("GameOver").gameObject;
		// The fade script gets the GUITexture on its own object.
		Add<GameOverFade>(gameOver, f => f.myGUItexture = gameOver.GetComponent<GUITexture>());

		GameObject cameraPositions = Make("CameraPositions");
		Add<CamerapositionsFollow>(cameraPositions, f => f.Player = kiwi.transform);
		// The four children form a square 8 units out at height 4 around CameraPositions. The
		// Select index n gives the names Position1 to Position4 in the order (0, -8), (8, 0), (0,
		// 8), (-8, 0) on x and z.
		Transform[] positions = new[] { (0, -8), (8, 0), (0, 8), (-8, 0) }.Select((p, n) => Make("Position" + (n + 1), p.Item1, 4, p.Item2, parent: cameraPositions).transform).ToArray();
		GameObject mainCam = Cam("MainCam");
		// Camera.main only returns an object with this tag.
		mainCam.tag = "MainCamera";
		mainCam.transform.parent = cameraPositions.transform;
		// The parent is set first and the world position second. MainCam therefore starts exactly
		// on Position1, at (0, 4, -8), because CameraPositions sits at the origin.
		mainCam.transform.position = positions[0].position;
		Add<CameraScript>(mainCam, c => { c.target = kiwi.transform; c.Position1 = positions[0]; c.Position2 = positions[1]; c.Position3 = positions[2]; c.Position4 = positions[3]; });
		Add<CursorScript>(Make("Cursor"));

		// King Melon, talks and cutscenes
		GameObject kingMelon = Make("KingMelon", 0, 20, 60, active: false);
		// King Melon's talk uses its own MelonMug and MelonBubble, not the shared NPCMug and
		// LowerTextBubble.
		Add<KingMelonInsults>(kingMelon, k =>
		{
			k.NPCMug = Gui("MelonMug"); k.LowerTextBubble = Gui("MelonBubble");
			k.String1 = "You will never find my lamps!"; k.String2 = "Tiny bird, tiny brain."; k.String3 = "My melons are rounder.";
			k.String4 = "Give up, kiwi!"; k.String5 = "Ha ha ha!";
		});
		// This active KingMelon1 shares the position (0, 20, 60) of the inactive KingMelon.
		// FinalCutscene later receives its transform.
		GameObject kingMelon1 = Make("KingMelon1", 0, 20, 60);
		Add<TouchKingMelon>(kingMelon1, t => t.PlayerObject = kiwi);
		// These mugs, bubbles, PressE and cameras are single shared instances. FirstCutscene,
		// DialougeScript and every CutsceneScript are handed the same objects.
		GUITexture kiwiMug = Gui("KiwiMug"), npcMug = Gui("NPCMug"), upperBubble = Gui("UpperTextBubble"), lowerBubble = Gui("LowerTextBubble");
		GameObject pressE = Gui("PressE").gameObject, kiwiCam = Cam("KiwiCam"), npcCam = Cam("NPCCam"), goalCam = Cam("GoalCam"), priceCam = Cam("PriceCam");
		GameObject pcControls = Gui("PCControls").gameObject;
		Add<ControlsFade>(pcControls, f => f.myGUItexture = pcControls.GetComponent<GUITexture>());
		Add<FirstCutscene>(Make("FirstCutscene", 0, 0, 5), f =>
		{
			f.KingMelonInsultsObject = kingMelon; f.PlayerObject = kiwi; f.KiwiCam = kiwiCam; f.NPCCam = npcCam; f.MainCam = mainCam;
			f.KiwiMug = kiwiMug; f.NPCMug = npcMug; f.UpperTextBubble = upperBubble; f.LowerTextBubble = lowerBubble; f.PressE = pressE;
			f.PCCOntrols = pcControls; f.String1 = "Welcome, kiwi! The melon took the lamps."; f.String2 = "I will bring them back!";
		});
		GameObject beter = Make("Beter", 20, 0, 5);
		Add<DialougeScript>(beter, d =>
		{
			// TalkPosition is at (20, 0, 2), three units from Beter at (20, 0, 5) along z.
			d.KingMelonInsultsObject = kingMelon; d.PlayerObject = kiwi; d.KiwiPosition = Make("TalkPosition", 20, 0, 2).transform;
			d.KiwiCam = kiwiCam; d.GoalCam = goalCam; d.NPCCam = npcCam; d.MainCam = mainCam; d.KiwiMug = kiwiMug; d.NPCMug = npcMug;
			d.UpperTextBubble = upperBubble; d.LowerTextBubble = lowerBubble; d.PressE = pressE; d.GoalShowSetting = 2;
			d.String1 = "Find the tokens over there."; d.String2 = "On my way!";
		});
		// The two eyes sit at x -0.3 and 0.3, 1.5 up, under Beter. The index gives the names
		// BeterAuge1 and BeterAuge2, and AppleScript later receives both.
		GameObject[] eyes = new[] { -0.3f, 0.3f }.Select((x, n) => Make("BeterAuge" + (n + 1), x, 1.5f, 0, parent: beter)).ToArray();
		foreach (GameObject eye in eyes)
		{
			// With the stub Renderer, each eye gets a Material of its own.
			Add<Renderer>(eye);
			Add<LookAtTarget>(eye, l => l.Target = kiwi.transform);
			Add<Blinzelscript>(eye);
		}
		// The price object's name comes from the cutscene's name, so AppleCutscene gets ApplePrice
		// and CageCutscene gets CagePrice. Every cutscene starts inactive and has one speaking
		// step with String1 as its only line.
		GameObject Cutscene(string name, string line)
		{
			GameObject o = Make(name, active: false);
			Add<CutsceneScript>(o, c =>
			{
				c.KingMelonInsultsObject = kingMelon; c.OldDialogObject = beter; c.SpeakingSteps = 1; c.PlayerObject = kiwi;
				c.GoalCam = goalCam; c.PriceCam = priceCam; c.Price = Make(name.Replace("Cutscene", "Price"), active: false); c.NPCCam = npcCam;
				c.MainCam = mainCam; c.NPCMug = npcMug; c.LowerTextBubble = lowerBubble; c.PressE = pressE; c.String1 = line;
				c.GoalShowSetting = 2; c.PriceShowSetting = 2;
			});
			return o;
		}
		GameObject appleCutscene = Cutscene("AppleCutscene", "The apple fell! Take it.");
		GameObject tokenCutscene = Cutscene("TokenCutscene", "K-I-W-I! The gate is open.");
		GameObject grapeCutscene = Cutscene("GrapeCutscene", "Three grapes! Here is a gift.");
		GameObject cageCutscene = Cutscene("CageCutscene", "You freed me, thank you!");
		Add<AppleScript>(Make("Apple", 20, 12, 8), a => { a.PlayerObject = kiwi; a.CutsceneObject = appleCutscene; a.Beter = beter; a.BeterAuge1 = eyes[0]; a.BeterAuge2 = eyes[1]; });

		// Credits2 is built first so that Credits1 can name its texture as NextmyGUItexture.
		// Credits2's own next texture is never set.
		GameObject credits2 = Gui("Credits2").gameObject;
		Add<CreditsFade>(credits2, c => c.myGUItexture = credits2.GetComponent<GUITexture>());
		GameObject credits1 = Gui("Credits1").gameObject;
		Add<CreditsFade>(credits1, c => { c.myGUItexture = credits1.GetComponent<GUITexture>(); c.NextmyGUItexture = credits2.GetComponent<GUITexture>(); });
		// The falling melon starts 150 units up and the done melon at ground level, both at z 60
		// like King Melon.
		GameObject fallingKingMelon = Make("FallingKingMelon", 0, 150, 60, active: false);
		Add<FallingKingMelon>(fallingKingMelon);
		GameObject doneKingMelon = Make("DoneKingMelon", 0, 0, 60, active: false);
		Add<DeadKingMelon>(doneKingMelon);
		GameObject finalCutscene = Make("FinalCutscene", active: false);
		Add<FinalCutscene>(finalCutscene, f =>
		{
			f.KingMelonInsultsObject = kingMelon; f.SpeakingSteps = 1; f.PlayerObject = kiwi; f.MainCam = mainCam;
			f.FinalCam1 = Cam("FinalCam1"); f.FinalCam2 = Cam("FinalCam2"); f.FinalCam3 = Cam("FinalCam3"); f.FinalCam4 = Cam("FinalCam4");
			f.FinalCam5 = Cam("FinalCam5"); f.FinalCam6 = Cam("FinalCam6"); f.FinalCam6B = Cam("FinalCam6B"); f.Credits1 = credits1;
			f.FinalLamps = Make("FinalLamps", active: false); f.Thunder = Make("Thunder", active: false); f.KingMelon1 = kingMelon1.transform;
			f.FallingKingMelon = fallingKingMelon; f.DoneKingMelon = doneKingMelon; f.DoneKingMelonGround = Make("DoneKingMelonGround", active: false);
		});

		// KiwiScript is added after the cutscenes and HUDs it points to exist. Each of its three
		// texts is a GUIText on a child of the matching HUD.
		Add<KiwiScript>(kiwi, k =>
		{
			k.TargetTransform = Make("KiwiTarget").transform; k.PlayerLook = Make("KiwiLook").transform; k.HP = 3;
			k.KiwiFruitHUD = fruitHud; k.KiwiFruitDisplay1 = Gui("KiwiFruitDisplay1", fruitHud); k.KiwiFruitDisplay2 = Gui("KiwiFruitDisplay2", fruitHud);
			k.KiwiFruitDisplay3 = Gui("KiwiFruitDisplay3", fruitHud); k.KiwiFruitDisplay4 = Gui("KiwiFruitDisplay4", fruitHud); k.GameOver = gameOver;
			k.TokenHUD = tokenHud; k.LampHUD = lampHud; k.LampText = Add<GUIText>(Make("LampText", parent: lampHud));
			k.BellHUD = bellHud; k.BellText = Add<GUIText>(Make("BellText", parent: bellHud));
			k.GrapeHUD = grapeHud; k.GrapeText = Add<GUIText>(Make("GrapeText", parent: grapeHud));
			k.TokenCutscene = tokenCutscene; k.GrapeCutscene = grapeCutscene; k.FinalCutscene = finalCutscene;
		});

		// Title screen
		GameObject gameStart = Make("GameStart", 0, 0, 0);
		GameObject logo = Gui("Logo", gameStart).gameObject;
		Add<Fading>(logo, f => f.myGUItexture = logo.GetComponent<GUITexture>());
		Add<GameStartScript>(gameStart, g =>
		{
			g.KingMelonInsultsObject = kingMelon; g.Logo = logo; g.CopyRight = Gui("CopyRight", gameStart).gameObject;
			g.PressStart = Gui("PressStart", gameStart).gameObject; g.Kiwi = kiwi; g.MainCam = mainCam;
		});
		Add<IntroFade>(Make("IntroFade"));

		// Pickups
		for (int n = 1; n <= 2; n++) Add<CoinScript>(Make("Coin" + n, 5 * n, 1, 10), c => c.PlayerObject = kiwi);
		// The lamps run from x -5 to -25 at z 10. The coins above sit at x 5 and 10 on the same
		// row.
		for (int n = 1; n <= 5; n++) Add<LampScript>(Make("Lamp" + n, -5 * n, 1, 10), l => l.PlayerObject = kiwi);
		for (int n = 1; n <= 4; n++)
		{
			// The number runs from 1 to 4, so Token3 gets TokenNumber 3 and TokenImage3.
			int number = n;
			Add<TokenScript>(Make("Token" + n, 5 * n, 1, -10), t => { t.PlayerObject = kiwi; t.MyTokenImage = tokenImages[number - 1]; t.TokenNumber = number; });
		}
		for (int n = 1; n <= 3; n++)
		{
			// Each grape has one clip named Animation and two scripts.
			GameObject grape = Clips(Make("Grape" + n, -5 * n, 1, -10), "Animation");
			Add<CollectgrapeScript>(grape, c => c.PlayerObject = kiwi);
			Add<Grapescript>(grape);
		}
		Add<KiwiFruitScript>(Make("KiwiFruit", 10, 1, 0), f => { f.PlayerObject = kiwi; f.Preset = 1; });
		// This inactive object is handed to BananeScript as KiwiFruitPrefab.
		GameObject fruitPrefab = Make("KiwiFruitPrefab", active: false);
		Add<KiwiFruitScript>(fruitPrefab);
		GameObject cage = Make("Cage", -20, 0, 20);
		// The Explosion starts inactive at the cage's own position.
		Add<CageKeyScript>(Make("CageKey", -20, 1, 15), c => { c.PlayerObject = kiwi; c.Cage = cage; c.Cutscene = cageCutscene; c.Explosion = Make("Explosion", -20, 0, 20, active: false); });

		// Enemy and world objects
		GameObject banane = Clips(Make("Banane", 15, 0, 15), "Walk", "Fall", "Death");
		Add<Rigidbody>(banane);
		Add<BananeScript>(banane, b => { b.PlayerObject = kiwi; b.KiwiFruitPrefab = fruitPrefab; });
		// This trigger is a child one unit above the banana.
		Add<BananenGroundTrigger>(Make("BananenGroundTrigger", 0, 1, 0, parent: banane), t => { t.Enemy = banane; t.PlayerObject = kiwi; });
		GameObject shroom = Clips(Make("BounceShroom", -10, 0, 0), "Animation");
		Add<Bounceshroom>(shroom, s => { s.PlayerObject = kiwi; s.Shroom = shroom; });
		// One inactive Effect object is shared as AnimationPrefab by the bush, the hat and the
		// cave.
		GameObject effect = Make("Effect", active: false);
		Add<BushScript>(Make("Bush", -10, 0, -5), b => { b.PlayerObject = kiwi; b.AnimationPrefab = effect; });
		GameObject hat = Make("Hat", -15, 0, -15);
		Add<HatScript>(hat, h =>
		{
			h.PlayerObject = kiwi; h.AnimationPrefab = effect; h.HiddenObject = Make("HatHidden", 0, 1, 0, active: false, parent: hat);
			h.Walls = Make("HatWalls", parent: hat); h.Dach = Make("Dach", 0, 5, 0, parent: hat).transform;
		});
		// Add<Rigidbody> returns the Rigidbody, so .gameObject is needed to reach the object that
		// gets ChickenPush.
		Add<ChickenPush>(Add<Rigidbody>(Make("Chicken", 8, 0, -3)).gameObject, c => c.PlayerObject = kiwi);
		Add<GrassScript>(Make("Grass", 3, 0, 3));
		GameObject dayNight = Make("DayNight");
		GameObject daylight = Make("Daylight", 0, 50, 0);
		Add<Light>(daylight, l => l.intensity = 0.7f);
		Add<DayNightCycle>(dayNight, d =>
		{
			d.skyDayColor = new Color(0.5f, 0.7f, 1); d.skyNightColor = new Color(0.05f, 0.05f, 0.2f);
			d.skyDayAmbient = new Color(0.6f, 0.6f, 0.6f); d.skyNightAmbient = new Color(0.1f, 0.1f, 0.2f);
			d.skyBoxMaterial = new Material { name = "Sky" }; d.Daylight = daylight;
			d.DaylightColor1 = new Color(1, 1, 0.9f); d.DaylightColor2 = new Color(0.3f, 0.3f, 0.6f);
		});
		Add<TorchFlame>(Add<Light>(Make("Torch", 4, 2, 20)).gameObject, t => t.DayNightCycleObject = dayNight);
		// This torch differs from the one above only in its position and its ZeldaTorch tag.
		Add<TorchFlame>(Add<Light>(Make("ZeldaTorch", -4, 2, 20, tag: "ZeldaTorch")).gameObject, t => t.DayNightCycleObject = dayNight);
		Add<Cavetransport>(Make("Cave", 30, 0, 30), c =>
		{
			// CaveExit is placed at (100, 0, 100).
			c.NewDayTime = 3; c.PlayerObject = kiwi; c.DayNightObject = dayNight; c.ZielTransform = Make("CaveExit", 100, 0, 100).transform;
			c.AnimationPrefab = effect; c.MainCam = mainCam; c.CaveCam = Cam("CaveCam");
		});
		Transform kern = Make("ArcadeKern", 50, 0, -50).transform;
		Add<ShootinatorSourceCode>(Make("Arcade", 50, 0, -50), a =>
		{
			// Shot is 1 unit above the arcade. Enemy is also 1 up and 1.6 units further along z,
			// since -48.4 minus -50 is 1.6.
			a.ArcadeKern = kern; a.Shot = Make("Shot", 50, 1, -50).transform; a.Enemy = Make("Enemy", 50, 1, -48.4f).transform;
			a.Controls = Gui("ArcadeControls").gameObject;
		});

		// Sounds, text styles and textures: one blank placeholder each.
		foreach (MonoBehaviour b in Engine.objects.ToArray().SelectMany(o => o.GetComponents().OfType<MonoBehaviour>()).ToArray())
			foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(b) is null))
			{
				// This runs after every setter, so it only fills public fields still null. It
				// matches the exact field type. Each AudioSource lands on an active child object
				// named after the field, and each Texture is named after its field.
				if (f.FieldType == typeof(AudioSource)) f.SetValue(b, Add<AudioSource>(Make(f.Name, parent: b.gameObject)));
				if (f.FieldType == typeof(GUIStyle)) f.SetValue(b, new GUIStyle());
				if (f.FieldType == typeof(Texture)) f.SetValue(b, new Texture { name = f.Name });
			}
	}
}
