// The game's five levels, built in code as the engine builds them from scene files: each
// level's objects, tags, components and inspector values. Sprites, clips and the banner are blank
// placeholders with a name. Besides the objects the scenes keep inactive, the race's timers and lost
// panels are built inactive: the car hides them in its Start, which runs only after the countdown,
// and until then a timer would drain and a tournament panel would take its gold.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs from Engine.Load after the last level's unkept objects are removed, and every
/// object made with new GameObject joins Engine.objects at once, so Awake and Start reach them on
/// the next frame.
/// </summary>
public static class Scenes {
	public static void Register() {
		// Level names are matched exactly, case included, against Application.LoadLevel's
		// argument; a name with no entry prints "unknown level" and nothing is removed or built.
		Engine.Register("main", MainMenu);
		Engine.Register("garage", Garage);
		Engine.Register("Shop", Shop);
		Engine.Register("Settings", SettingsMenu);
		Engine.Register("game 3", Race);
	}

	/// <summary>
	/// The position is a world position; the parent only groups the object for activity,
	/// destruction and the search of children, so a child does not move with it.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f) {
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}

	/// <summary>
	/// Returns the component rather than the object, so callers that need the object take its
	/// gameObject.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

	/// <summary>
	/// Engine.Click finds the first active object of this name and invokes the Button's onClick, so
	/// a clickable name should be unique among the active objects.
	/// </summary>
	static Button UIButton(string name, GameObject parent = null) {
		var go = Make(name, parent);
		go.AddComponent<Image>();
		return go.AddComponent<Button>();
	}

	/// <summary>
	/// Numbering starts at 1: Sprites("car", 3) gives "car 1", "car 2" and "car 3".
	/// </summary>
	static Sprite[] Sprites(string name, int count) => Enumerable.Range(1, count).Select(i => new Sprite { name = name + " " + i }).ToArray();

	/// <summary>
	/// Camera.main finds the camera by this tag, and each level builds its own because Load removes
	/// the old one.
	/// </summary>
	static GameObject MainCamera() {
		var go = Make("Main Camera");
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		return go;
	}

	static GameObject ClickSound(string name) {
		var go = Make(name);
		go.AddComponent<AudioSource>();
		var audio = go.AddComponent<AudioScript>();
		audio.sound = true;
		audio.soundA = new AudioClip { name = "click" };
		return go;
	}

	/// <summary>
	/// With no Button or Toggle here, Engine.Click sends OnMouseDown, OnMouseUp and
	/// OnMouseUpAsButton to this object's behaviours; the box keeps its default 1 by 1 size.
	/// </summary>
	static void SpriteButton(string name, float x, float y) {
		var go = Make(name, null, x, y);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<BoxCollider2D>();
		var buttons = go.AddComponent<Buttons>();
		buttons.col_red = new Sprite { name = "col_red" };
		buttons.col_yellow = new Sprite { name = "col_yellow" };
	}

	static void MainMenu() {
		MainCamera();
		var menu = new AudioClip { name = "menu" };
		var music = Make("Music");
		music.tag = "mus";
		music.AddComponent<AudioSource>().clip = menu;
		music.AddComponent<DontDestroyOnLoad>().mus = menu;
		var audio = music.AddComponent<AudioScript>();
		audio.mus = true;
		audio.musA = menu;
		var click = ClickSound("Click");
		var carList = Make("carList");
		carList.tag = "carList";
		var cars = carList.AddComponent<CarList>();
		cars.standartCars = Sprites("standart", 5);
		cars.carsdef = Sprites("car", 5);
		cars.fivecars = Sprites("five", 5);
		cars.tencars = Sprites("ten", 5);
		cars.fifthteencars = Sprites("fifteen", 2);
		var greeting = Make("Greeting");
		greeting.AddComponent<Text>();
		var buttons = greeting.AddComponent<ButtonScript>();
		buttons.cup = UIButton("cup");
		buttons.garage = UIButton("garage");
		buttons.settings = UIButton("settings");
		buttons.qp = UIButton("qp");
		buttons.tp = UIButton("tp");
		buttons.exit = UIButton("exit");
		buttons.pPlayTour = Make("pPlayTour");
		// A pixel rectangle from the lower left corner of the 720 by 1280 screen: "press 360 640"
		// lands inside, since 160 ≤ 360 ≤ 560 and 440 ≤ 640 ≤ 840.
		buttons.pPlayTour.AddComponent<RectTransform>().rect = new Rect(160f, 440f, 400f, 400f);
		var tour = buttons.pPlayTour.AddComponent<PlayTourPanel>();
		tour.play = UIButton("play", buttons.pPlayTour);
		// As children of pPlayTour, play and gold are active only while the panel is.
		tour.maintext = Add<Text>("gold", buttons.pPlayTour);
		buttons.clickSound = click;
		var billing = Make("Billing");
		billing.AddComponent<Billing>();
		billing.AddComponent<DDOL>();
		var ads = Add<Image>("ads").gameObject;
		Add<CheckCars>("adsCheck").ads = ads;
		SpriteButton("Play", 0f, -3f);
	}

	static void Garage() {
		MainCamera();
		var click = ClickSound("Click");
		var change = UIButton("car").gameObject.AddComponent<CarChangeScript>();
		change.right = UIButton("right");
		change.left = UIButton("left");
		change.click = click;
		change.price = Add<Text>("price").gameObject;
		change.text = Add<Text>("bonus").gameObject;
		change.img = Add<Image>("lock");
		change.coin = new Sprite { name = "coin" };
		change.ok = new Sprite { name = "ok" };
		UIButton("shop").gameObject.AddComponent<GoShopScript>();
		var name = Make("name");
		// "type name TEXT" sets this field's text during the input step of a frame.
		name.AddComponent<InputField>();
		var enter = name.AddComponent<EnterNameScript>();
		enter.home = UIButton("home");
		enter.gcoin = Add<Text>("gcoin");
		enter.scoin = Add<Text>("scoin");
		enter.gear = Add<Text>("gear");
		enter.hightScore = Add<Text>("highScore");
	}

	static void Shop() {
		MainCamera();
		var click = ClickSound("Click");
		// There are 5 fixed buttons here, 5 + 5 + 5 + 2 = 17 car buttons such as "Car50 (1)" or
		// "Car500 (2)", and 6 more below: 28 in all, each with ShopButtons and the same click
		// sound.
		var names = new List<string> { "home", "Gear5", "Gear10", "Gear50", "Silver100" };
		foreach (var (price, count) in new[] { (50, 5), (100, 5), (300, 5), (500, 2) })
			names.AddRange(Enumerable.Range(1, count).Select(k => "Car" + price + " (" + k + ")"));
		names.AddRange(new[] { "Gold5", "Gold50", "Gold100", "Gold500", "AntiAds", "AntiAds2" });
		foreach (var name in names)
			UIButton(name).gameObject.AddComponent<ShopButtons>().click = click;
	}

	static void SettingsMenu() {
		MainCamera();
		ClickSound("Click");
		var settings = Add<SettingsScript>("settings");
		settings.home = UIButton("home");
		// Clicking a Toggle flips isOn and then invokes onValueChanged with the new value.
		settings.mus = Add<Toggle>("mus");
		settings.sound = Add<Toggle>("sound");
	}

	static GameObject Timer(string name, GameObject car) {
		var timer = Make(name);
		var control = timer.AddComponent<TimerControl>();
		// Bar, goLeft and goRight are children, so they hide and show with the timer.
		control.TimerBar = Add<Image>("bar", timer).transform;
		control.goLeft = Add<Image>("goLeft", timer).gameObject;
		control.goRight = Add<Image>("goRight", timer).gameObject;
		control.speed = 0.5f;
		control.car = car;
		control.currentAmount = 100f;
		timer.SetActive(false);
		return timer;
	}

	static NewRoadCntl Road(GameObject road) {
		road.AddComponent<Image>();
		var control = road.AddComponent<NewRoadCntl>();
		control.speed = -0.05f;
		return control;
	}

	static NewRoadCntl Piece(string name, GameObject[] back) {
		// A prefab is kept out of Engine.objects, so only its Instantiate copies take part in
		// frames and triggers.
		var piece = Engine.Prefab(name);
		piece.AddComponent<BoxCollider2D>().size = new Vector3(2f, 2f, 0f);
		piece.AddComponent<NewSpawn>().back = back;
		return Road(piece);
	}

	static void Race() {
		var camera = MainCamera();
		var car = Make("car");
		car.AddComponent<Image>();
		var control = car.AddComponent<NewCarcntl>();
		camera.AddComponent<CameraCarFollowing>().car = car.transform;
		control.manevr = 0.05f;
		control.rTim = Timer("rTim", car);
		control.lTim = Timer("lTim", car);
		control.scoreTxt = Add<Text>("score");
		control.timeField = Add<Text>("time");
		var start = Add<StartScript>("countdown");
		Add<Text>("count", start.gameObject);
		var spawn = Make("RoadSpawn1", null, 0f, 8f).AddComponent<SpawnScript>();
		spawn.parent = Make("roads");
		// Road2 starts 8 units above road, at the same height as RoadSpawn1.
		foreach (var road in new[] { Road(Make("road")), Road(Make("road2", null, 0f, 8f)) })
			road.first = road.lose = true;
		var back = new[] { Engine.Prefab("tree"), Engine.Prefab("bush") };
		foreach (var decoration in back)
			decoration.AddComponent<Image>();
		NewRoadCntl luzL = Piece("luzL", back), luzR = Piece("luzR", back), povR = Piece("povR", back), povL = Piece("povL", back);
		luzL.luz = luzL.goL = luzR.luz = luzR.goR = povR.povR = povL.povL = true;
		spawn.obj = new[] { luzL.gameObject, luzR.gameObject, povR.gameObject, povL.gameObject };
		// A 10 by 2 trigger at y = -12: a 2 by 2 piece overlaps it when it is within 2 units of it
		// in y and within 6 units in x.
		var destroyer = Make("destroyer", null, 0f, -12f);
		var box = destroyer.AddComponent<BoxCollider2D>();
		box.size = new Vector3(10f, 2f, 0f);
		box.isTrigger = true;
		destroyer.AddComponent<Destroyer>();
		// These sprite buttons take Engine.Click by name: r, l, back, restart and repair.
		SpriteButton("r", 2f, -6f);
		SpriteButton("l", -2f, -6f);
		SpriteButton("back", -2f, 6f);
		SpriteButton("restart", 0f, 6f);
		SpriteButton("repair", 2f, 6f);
		ClickSound("click");
		control.music = Make("loseMusic");
		control.music.AddComponent<AudioSource>().clip = new AudioClip { name = "lose" };
		var lost = Add<PanelLost>("pLost");
		lost.restart = UIButton("lostRestart", lost.gameObject);
		lost.home = UIButton("lostHome", lost.gameObject);
		lost.contin = UIButton("lostContinue", lost.gameObject);
		lost.like = UIButton("lostShare", lost.gameObject);
		lost.numOfRepair = Add<Text>("lostGears", lost.gameObject);
		var tour = Add<PTourLost>("pTourLost");
		tour.rep = UIButton("tourReplay", tour.gameObject);
		tour.home = UIButton("tourHome", tour.gameObject);
		tour.like = UIButton("tourShare", tour.gameObject);
		tour.repairkit = UIButton("tourRepair", tour.gameObject).gameObject;
		tour.currentScore = Add<Text>("tourScore", tour.gameObject);
		tour.numofCoins = Add<Text>("tourCoins", tour.gameObject);
		control.pLost = lost.gameObject;
		control.pTourLost = tour.gameObject;
		start.car = car;
		start.spawner = spawn.gameObject;
		start.time = control.timeField.gameObject;
		// Find only sees active objects, so the roads are looked up here while both are active.
		start.road1 = GameObject.Find("road");
		start.road2 = GameObject.Find("road2");
		// Nothing is awake yet, so SetActive(false) sends no OnDisable; these objects get no Awake
		// or Start until something activates them, because Each only visits active objects.
		foreach (var hidden in new[] { car, start.time, start.spawner, lost.gameObject, tour.gameObject })
			hidden.SetActive(false);
	}
}
