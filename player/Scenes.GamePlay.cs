using System;
using UnityEngine;

/// <summary>
/// The day scenes: "GamePlay" (mode 1, NewGamePlay on "UI Root") and "GamePlay2" (mode 2,
/// NewGamePlay2). Both scene files hold the same objects under the same names; the play script and
/// the art of the mode (burgers or sandwiches) differ.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// Seats in "Panel_Gameplay" space: 0-2 on the left (they leave to the left), 3-5 on the right.
	/// A seated customer's collider reaches down over the belt, and the colliders of neighbouring
	/// seats do not touch, so a dish meets one customer at a time.
	/// </summary>
	static readonly Vector3[] SeatPositions = {
		new Vector3 (-600f, -100f, 0f),
		new Vector3 (-380f, -100f, 0f),
		new Vector3 (-160f, -100f, 0f),
		new Vector3 (160f, -100f, 0f),
		new Vector3 (380f, -100f, 0f),
		new Vector3 (600f, -100f, 0f)
	};

	/// <summary>
	/// The 16 belt points in "BarContent" space, left to right (FoodOrder's own default path). The
	/// last one is at x 900, where FoodOrder drops a dish nobody took.
	/// </summary>
	static readonly Vector3[] BeltPoints = {
		new Vector3 (-900f, -44f, 0f),
		new Vector3 (-653f, -35.8f, 0f),
		new Vector3 (-542f, -26f, 0f),
		new Vector3 (-434.5f, -9f, 0f),
		new Vector3 (-330f, -13f, 0f),
		new Vector3 (-233.5f, -32f, 0f),
		new Vector3 (-134f, -30f, 0f),
		new Vector3 (-25f, -16f, 0f),
		new Vector3 (88.7f, -8f, 0f),
		new Vector3 (195f, -18f, 0f),
		new Vector3 (317.9f, -34f, 0f),
		new Vector3 (431.4f, -25f, 0f),
		new Vector3 (545f, -4f, 0f),
		new Vector3 (639.8f, -11f, 0f),
		new Vector3 (758.6f, -25f, 0f),
		new Vector3 (900f, -25f, 0f)
	};

	/// <summary>
	/// "BarContent" sits 200 below "Panel_Gameplay": the belt runs through the lower half of the
	/// seated customers, and clear of the centre where a new customer is made before it walks in.
	/// </summary>
	static readonly Vector3 BeltOrigin = new Vector3 (0f, -200f, 0f);

	const int SeatCount = 6;
	const int FoodBoxCount = 21;
	const int TraySlots = 5;
	const int CustomerKinds = 4;

	/// <summary>mode 1 = "GamePlay" with NewGamePlay, mode 2 = "GamePlay2" with NewGamePlay2.</summary>
	static void BuildGamePlay (int mode)
	{
		// Art of the mode: ingredient sprites by ingredient id, dish sprites by dish id, and the
		// sprite of a dish that matches no recipe last in the menu.
		string[] ingredientNames = (mode == 1) ? ShopScript.ItemsName : ShopScript.ItemsName2;
		string[] dishNames = (mode == 1) ? LevelDataManager.FoodItemsName : LevelDataManager.FoodItemsName2;
		Sprite[] ingredients = Many (FoodBoxCount, i => new Sprite (ingredientNames [i]));
		Sprite[] dishes = Many (dishNames.Length, i => new Sprite (dishNames [i]));
		Sprite[] menu = new Sprite[dishes.Length + 1];
		Array.Copy (dishes, menu, dishes.Length);
		menu [dishes.Length] = new Sprite ("WrongDish");

		GameObject root = Make ("UI Root");
		MonoBehaviour play = (mode == 1) ? (MonoBehaviour)root.AddComponent<NewGamePlay> () : root.AddComponent<NewGamePlay2> ();
		// The camera that the failed panel's ShakeCamera shakes when the panel opens.
		GameObject camera = Make ("Camera", root);

		// The background with its swinging awning (found as "Bg_0/Bg_4_1", stopped at the day's
		// end); candy dropped on the background lands on its drop surface.
		GameObject background = Make ("Bg_0");
		GameObject awning = Make ("Bg_4_1", background);
		TweenTransform awningTween = awning.AddComponent<TweenTransform> ();
		background.AddComponent<ExampleDragDropSurface> ();

		// Customers sit in "Panel_Gameplay"; dishes ride in "BarContent".
		GameObject customerParent = Make ("Panel_Gameplay", root);
		GameObject belt = Make ("BarContent", root);
		belt.transform.localPosition = BeltOrigin;
		GameObject[] beltPoints = Many (BeltPoints.Length, i => {
			GameObject point = Make ("FoodPosition_" + (i + 1), belt);
			point.transform.localPosition = BeltPoints [i];
			return point;
		});

		// The coins and tip labels that rise from a seat when its customer pays.
		GameObject[] coins = Many (SeatCount, i => Make ("Coin_" + (i + 1), customerParent));
		GameObject[] tips = Many (SeatCount, i => {
			GameObject tip = Make ("Tip_" + (i + 1), customerParent);
			tip.AddComponent<UILabel> ();
			return tip;
		});

		// Top bar: cash, timer, customers served, shop sign, shutter.
		GameObject moneyIcon = Make ("MoneyIcon", root);
		moneyIcon.AddComponent<Animation> ();
		GameObject moneyLabel = LabelAt (root, "MoneyLabel", "");
		GameObject timerBar = Make ("TimerBar", root);
		NewTimerScript timer = timerBar.AddComponent<NewTimerScript> ();
		GameObject timerIcon = Make ("TimeIcon", timerBar);
		timerIcon.AddComponent<Animation> ();
		timerIcon.AddComponent<TweenRotation> ();
		timer.myLabel = LabelAt (timerBar, "TimeLabel", "").GetComponent<UILabel> ();
		timer.TimeIcon = timerIcon;
		GameObject customerBar = Make ("CustomerBar", root);
		LabelAt (customerBar, "CustomerLabel", "");
		GameObject openSign = Make ("Open", root);
		TitleAnimation openGlint = openSign.AddComponent<TitleAnimation> ();
		openGlint.Title = Many (4, i => Make ("Glint_" + (i + 1), openSign));
		GameObject closedSign = Make ("Closed", root);
		GameObject closingSoonSign = Make ("ClosingSoon", root);
		GameObject shutter = Make ("CanopyShutter", root);

		// The 21 ingredient boxes; the "_<n>" in a box's name is what OnPlusButtonClick reads from
		// the tapped plus sign's parent.
		GameObject foodShelf = Make ("FoodShelf", root);
		GameObject[] foodBoxes = Many (FoodBoxCount, i => FoodBox (foodShelf, i, ingredients [i]));
		GameObject[] foodBoxLabels = Many (FoodBoxCount, i => At (foodBoxes [i], "TextValue"));

		// Mixing board: the tray slots and the dish being cooked.
		GameObject tray = Make ("Tray", root);
		GameObject[] traySlots = Many (TraySlots, i => {
			GameObject slot = Make ("Slot_" + (i + 1), tray);
			slot.AddComponent<UI2DSprite> ();
			return slot;
		});
		GameObject cooking = Make ("MakingTrayItem", tray);

		// Buttons in the order the code indexes them: 0 recipe book, 1 pause, 2 hand, 3 phone,
		// 4 dustbin, 5 candy, 6 candy count (0, 1, 5 and 6 hide during the first tutorial).
		string[] buttonNames = { "RecipeButton", "PauseButton", "HandButton", "PhoneButton", "DustbinButton", "CandyButton", "CandyCount" };
		GameObject[] buttons = Many (buttonNames.Length, i => {
			GameObject button = Make (buttonNames [i], root);
			button.AddComponent<UI2DSprite> ();
			return button;
		});
		// The candy is dragged from its button onto a seated customer (a drop elsewhere lands on
		// the background's drop surface). A copy is dragged and the button stays: the drop
		// surface destroys what is dropped on it.
		GameObject candy = buttons [5];
		candy.tag = "deliverCandy";
		BoxCollider candyCollider = candy.AddComponent<BoxCollider> ();
		candyCollider.size = new Vector3 (100f, 100f, 1f);
		candy.AddComponent<ExampleDragDropItem> ().cloneOnDrag = true;
		UILabel candyLabel = LabelAt (buttons [6], "CandyLabel", "").GetComponent<UILabel> ();

		GameObject dialog = Make ("Panel_Dialog", root);
		GameObject checkMark = Make ("CheckMark", root);

		GameObject restock = RestockPanel (root, play);
		GameObject pause = PausePanel (root);
		GameObject completed = ResultPanel (root, "Panel_LevelCompletedPrompt", true);
		GameObject failed = ResultPanel (root, "Panel_LevelFailedPrompt", false);
		failed.AddComponent<ShakeCamera> ().CameraObject = camera;
		GameObject target = EnergyPanel (root);
		GameObject express = ExpressPanel (root);
		GameObject tutorial = TutorialPanel (root, play);
		GameObject recipePrompt = RecipePanels (root, dishes, ingredients, dishNames.Length);

		// Sprites of the outcome ticks and of a locked slot in the restock panel.
		Set (play, "RightOrWrong", new Sprite[] { new Sprite ("Tick"), new Sprite ("Cross") });
		Set (play, "QuestionMark", new Sprite ("QuestionMark"));

		Set (play, "TimerBar", timerBar);
		Set (play, "TimerIcon", timerIcon);
		Set (play, "MoneyIcon", moneyIcon);
		Set (play, "MoneyLabel", moneyLabel);
		Set (play, "CustomerBar", customerBar);
		Set (play, "OpenShopObject", openSign);
		Set (play, "ClosedShopObject", closedSign);
		Set (play, "ClosingSoonObject", closingSoonSign);
		Set (play, "CanopyShutter", shutter);
		Set (play, "Bg_4_1", awningTween);
		Set (play, "FoodBox", foodBoxes);
		Set (play, "FoodBoxLabel", foodBoxLabels);
		Set (play, "TrayIngredients", traySlots);
		Set (play, "MakingTrayItem", cooking);
		Set (play, "MenuMaterial", menu);
		Set (play, "seatPositions", (Vector3[])SeatPositions.Clone ());
		Set (play, "availableSeatForCustomers", new bool[SeatCount]);
		Set (play, "availableOrderForCustomers", Many (SeatCount, i => -1));
		Set (play, "FoodPosition", beltPoints);
		Set (play, "CoinsOnTable", coins);
		Set (play, "TipOnCustomer", tips);
		Set (play, "AllButtons", buttons);
		Set (play, "CandyLabel", candyLabel);
		Set (play, "CandyDeliverButton", candyCollider);
		Set (play, "Panel_Dialog", dialog);
		Set (play, "CheckMark", checkMark);
		Set (play, "Panel_LevelBurgerFree", restock);
		Set (play, "ExpressLabel", At (restock, "ButtonHeader/ExpressButton/ExpressLabel"));
		Set (play, "FreeLabel", At (restock, "ButtonHeader/FreeButton/FreeLabel"));
		Set (play, "Panel_PausePrompt", pause);
		Set (play, "Panel_LevelCompletedPrompt", completed);
		Set (play, "Panel_LevelFailedPrompt", failed);
		Set (play, "Panel_TargetPrompt", target);
		Set (play, "Panel_ExpressDelivery", express);
		Set (play, "TutorialOn", tutorial);
		Set (play, "Panel_RecipePrompt", recipePrompt);

		// Prefabs: the customers, the dish, the toasts and the new-recipe popup.
		GameObject foodFly = EngineHost.MakePrefab ("FoodFly");
		foodFly.AddComponent<UI2DSprite> ();
		Set (play, "customers", Many (CustomerKinds, i => CustomerPrefab (i, foodFly)));
		Set (play, "DeliverFoodItem", DishPrefab ());
		Set (play, "TextFlyZone", ToastPrefab ("TextFlyZone"));
		Set (play, "TextFlyZone_Long", ToastPrefab ("TextFlyZone_Long"));
		Set (play, "NewRecipeObject", NewRecipePrefab ());
	}

	/// <summary>Sets a public field of the play script by name (NewGamePlay and NewGamePlay2 name them alike).</summary>
	static void Set (MonoBehaviour script, string field, object value)
	{
		script.GetType ().GetField (field).SetValue (script, value);
	}

	/// <summary>The object at path under parent, with a UILabel showing text.</summary>
	static GameObject LabelAt (GameObject parent, string path, string text)
	{
		GameObject go = At (parent, path);
		go.GetComponent<UILabel> ().text = text;
		return go;
	}

	/// <summary>The object at path under parent, with a UI2DSprite.</summary>
	static GameObject SpriteAt (GameObject parent, string path)
	{
		GameObject go = At (parent, path);
		go.GetComponent<UI2DSprite> ();
		return go;
	}

	/// <summary>
	/// Ingredient box i: its sprite (the one a tap puts on the tray), the lock, the free-restock
	/// clock, the plus sign (a tap on it restocks), and its stock label with the number badge.
	/// </summary>
	static GameObject FoodBox (GameObject shelf, int i, Sprite ingredient)
	{
		GameObject box = Make ("FoodBox_" + (i + 1), shelf);
		box.AddComponent<UI2DSprite> ().sprite2D = ingredient;
		SpriteAt (box, "Lock");
		GameObject clock = Make ("ClockBase", box);
		SpriteAt (clock, "Fill");
		At (clock, "PointParent/Point");
		clock.AddComponent<ClockFillScript> ();
		At (box, "PlusObject");
		LabelAt (box, "TextValue", "");
		SpriteAt (box, "TextValue/NumberBase");
		return box;
	}

	/// <summary>
	/// The restock panel (Panel_LevelBurgerFree), closed: three rows of seven items named by their
	/// 0-based ingredient index, each "Bg" with a fading alpha, an icon and a stock label; the offer,
	/// free and express buttons; the refill tutorial.
	/// </summary>
	static GameObject RestockPanel (GameObject root, MonoBehaviour play)
	{
		GameObject panel = Make ("Panel_LevelBurgerFree", root, false);
		for (int i = 0; i < FoodBoxCount; i++) {
			GameObject item = At (panel, "uppertitle_" + (i / 7 + 1) + "/" + i + "/Bg");
			item.AddComponent<TweenAlpha> ();
			SpriteAt (item, "icon");
			LabelAt (item, "Label", "");
		}
		At (panel, "ButtonHeader/MaxFoodSubsription");
		At (panel, "ButtonHeader/UnlimitedFood");
		LabelAt (panel, "ButtonHeader/ExpressButton/ExpressLabel", "0");
		LabelAt (panel, "ButtonHeader/FreeButton/FreeLabel", "0");
		GameObject step = At (panel, "TutorialStep");
		UIButtonMessage arrow = At (step, "ArrowParent/TutCusCollider").GetComponent<UIButtonMessage> ();
		arrow.target = play.gameObject;
		arrow.functionName = "OnAddBurgerButton";
		LabelAt (step, "TutBox/TutLabel", "");
		At (step, "Girl");
		step.SetActive (false);
		return panel;
	}

	/// <summary>The pause panel, closed: target and current money, the offer row and its buttons.</summary>
	static GameObject PausePanel (GameObject root)
	{
		GameObject panel = Make ("Panel_PausePrompt", root, false);
		LabelAt (panel, "TargetMoney", "");
		LabelAt (panel, "CurrentMoney", "");
		At (panel, "prompt_bottom");
		At (panel, "ButtonHeader/InstantFreeze");
		At (panel, "ButtonHeader/RestartWithoutEnergy");
		return panel;
	}

	/// <summary>
	/// A result panel, closed: the sliding prompt with its inner part, the day title, the three
	/// goal ticks, the star slots, the counters and the buttons. The completed panel also has the
	/// double-tip and double-profit offers and a coin flying to the cash counter; the failed one
	/// has the missed-target message.
	/// </summary>
	static GameObject ResultPanel (GameObject root, string name, bool completed)
	{
		GameObject panel = Make (name, root, false);
		GameObject prompt = At (panel, "prompt");
		At (prompt, "prompt_inner");
		LabelAt (prompt, "uppertitle/DayLabel", "");
		foreach (string tick in new string[] { "DayTargetTick", "OnTimeTick", "CustomerServedTick" }) {
			GameObject go = SpriteAt (prompt, "AllTick/" + tick);
			go.AddComponent<Animation> ();
		}
		for (int star = 1; star <= 3; star++) {
			At (prompt, "StarParent/Star_" + star + "/Star_1").AddComponent<Animation> ();
		}
		GameObject labels = At (prompt, "AllLabels");
		foreach (string label in new string[] { "Earning", "Expenses", "ProfitLabel", "LossLabel", "AllServedBonus", "CashInCounter" }) {
			LabelAt (labels, label, "0");
		}
		At (prompt, "ButtonHeader");
		if (completed) {
			At (prompt, "ButtonHeader/NextButton");
			At (prompt, "ButtonHeader/ReplayButton");
			At (prompt, "ButtonHeader/ProfitButton");
			At (prompt, "ButtonHeader/TipButton");
			GameObject coin = Make ("CoinAnim", labels);
			Make ("Trail", coin).AddComponent<TrailRenderer> ().enabled = false;
			coin.AddComponent<newCoinAnim> ().target = At (labels, "CashInCounter");
		} else {
			At (prompt, "InfoMessage");
		}
		return panel;
	}

	/// <summary>The energy (hearts) prompt of the replay rule, closed.</summary>
	static GameObject EnergyPanel (GameObject root)
	{
		GameObject panel = Make ("Panel_TargetPrompt", root, false);
		GameObject energy = At (panel, "EnergyPrompt");
		energy.AddComponent<Animation> ();
		LabelAt (energy, "TimeLabel", "");
		At (energy, "WatchGetEnergy");
		At (energy, "UnlimitedEnery");
		At (energy, "7DaysSubsription");
		return panel;
	}

	/// <summary>The express delivery, closed: two bridges that fill in and the van.</summary>
	static GameObject ExpressPanel (GameObject root)
	{
		GameObject panel = Make ("Panel_ExpressDelivery", root, false);
		ExpressDeliveryScript delivery = panel.AddComponent<ExpressDeliveryScript> ();
		delivery.Bridge_1 = SpriteAt (panel, "Bridge_1");
		delivery.Bridge_2 = SpriteAt (panel, "Bridge_2");
		delivery.Van = SpriteAt (panel, "Van");
		return panel;
	}

	/// <summary>
	/// The tutorial overlay (TutorialOn): its background (a tap on it goes on to the next step),
	/// the arrow, the text box, the guide girl and the collider over the first customer.
	/// </summary>
	static GameObject TutorialPanel (GameObject root, MonoBehaviour play)
	{
		GameObject tutorial = Make ("TutorialOn", root, false);
		SpriteAt (tutorial, "Bg");
		At (tutorial, "ArrowParent");
		LabelAt (tutorial, "TutBox/TutLabel", "");
		GameObject girl = At (tutorial, "Girl");
		girl.AddComponent<GirlAnimate> ().TutorialOn = tutorial;
		At (tutorial, "TutCusCollider").SetActive (false);
		return tutorial;
	}

	/// <summary>
	/// The recipe book (Panel_RecipePrompt, closed) with its two sliding pages of dish slots
	/// "Bg_&lt;n&gt;" (1-based, as RecipeItem reads them), the popup that shows one dish with up
	/// to five ingredients, and "RecipeController" with RecipeScript, which stays active so that a
	/// tap on a customer can open the popup.
	/// </summary>
	static GameObject RecipePanels (GameObject root, Sprite[] dishes, Sprite[] ingredients, int dishCount)
	{
		GameObject prompt = Make ("Panel_RecipePrompt", root, false);
		At (prompt, "Panel_tutorial/TutorialStep");
		GameObject page1 = Make ("Page_1", prompt);
		page1.AddComponent<TweenPosition> ();
		GameObject page2 = Make ("Page_2", prompt);
		page2.AddComponent<TweenPosition> ();
		int perPage = (dishCount + 1) / 2;
		GameObject[] slots = Many (dishCount, i => {
			GameObject slot = Make ("Bg_" + (i + 1), i < perPage ? page1 : page2);
			LabelAt (slot, "FoodBox/Label", "");
			return slot;
		});
		GameObject left = Make ("LeftArrow", prompt);
		GameObject right = Make ("RightArrow", prompt);

		GameObject popup = Make ("Panel_RecipePopUp", root);
		GameObject header = SpriteAt (popup, "Header");
		GameObject footer = Make ("FooterParent", popup);
		GameObject[] footerSlots = Many (5, i => {
			GameObject slot = SpriteAt (footer, "Ingredient_" + (i + 1));
			LabelAt (slot, "Label", "");
			return slot;
		});

		GameObject controller = Make ("RecipeController", root);
		RecipeScript recipes = controller.AddComponent<RecipeScript> ();
		recipes.Page_1 = page1;
		recipes.Page_2 = page2;
		recipes.LeftArrow = left;
		recipes.RightArrow = right;
		recipes.Panel_RecipePopUp = popup;
		recipes.HeaderObject = header;
		recipes.FooterParent = footer;
		recipes.FooterObject = footerSlots;
		recipes.MainRecipe = dishes;
		recipes.IngredientsRecipe = ingredients;
		recipes.FoodItemsObject = slots;
		recipes.Panel_RecipePrompt = prompt;
		return prompt;
	}

	/// <summary>
	/// Customer kind k: it walks in and out on its TweenPosition (each end calls
	/// charScript.OnAnimationFinished); its collider, tagged "customer", reaches over the belt from
	/// the seat; "Parent" holds the order bubble ("Burger") and the patience meter ("Mood").
	/// </summary>
	static GameObject CustomerPrefab (int k, GameObject foodFly)
	{
		GameObject customer = EngineHost.MakePrefab ("Traveller_" + (k + 1));
		customer.tag = "customer";
		Sprite[] faces = {
			new Sprite ("Traveller_" + (k + 1) + "_Happy"),
			new Sprite ("Traveller_" + (k + 1) + "_Waiting"),
			new Sprite ("Traveller_" + (k + 1) + "_Angry")
		};
		customer.AddComponent<UI2DSprite> ().sprite2D = faces [0];
		BoxCollider body = customer.AddComponent<BoxCollider> ();
		body.center = new Vector3 (0f, -60f, 0f);
		body.size = new Vector3 (160f, 200f, 1f);
		TweenPosition walk = customer.AddComponent<TweenPosition> ();
		walk.duration = 1f;
		charScript person = customer.AddComponent<charScript> ();
		person.FoodFly = foodFly;
		walk.onFinished.Add (new EventDelegate (person, "OnAnimationFinished"));

		GameObject bubble = Make ("Parent", customer, false);
		SpriteAt (bubble, "Burger");
		GameObject moodObject = Make ("Mood", bubble);
		MoodScript mood = moodObject.AddComponent<MoodScript> ();
		mood.MoodImage = Many (5, i => SpriteAt (moodObject, "Bar_" + (i + 1)).GetComponent<UI2DSprite> ());
		mood.CharImage = faces;
		mood.CharObject = customer;
		mood.BlinkObject = At (moodObject, "Blink");
		return customer;
	}

	/// <summary>The dish on the belt: FoodOrder, its sprite, and a trigger collider tagged "food".</summary>
	static GameObject DishPrefab ()
	{
		GameObject dish = EngineHost.MakePrefab ("DeliverFoodItem");
		dish.tag = "food";
		dish.AddComponent<UI2DSprite> ();
		BoxCollider box = dish.AddComponent<BoxCollider> ();
		box.size = new Vector3 (60f, 60f, 1f);
		box.isTrigger = true;
		dish.AddComponent<FoodOrder> ();
		return dish;
	}

	/// <summary>A toast: PopupAchievement and its "Label".</summary>
	static GameObject ToastPrefab (string name)
	{
		GameObject toast = EngineHost.MakePrefab (name);
		LabelAt (toast, "Label", "");
		toast.AddComponent<PopupAchievement> ();
		return toast;
	}

	/// <summary>
	/// The new-recipe popup: "NewRecipeUnlocked" with NewRecipePopUp (it destroys the whole popup
	/// when done), the dish image, the OK button and two particle effects that start hidden.
	/// </summary>
	static GameObject NewRecipePrefab ()
	{
		GameObject popup = EngineHost.MakePrefab ("NewRecipeObject");
		GameObject unlocked = Make ("NewRecipeUnlocked", popup);
		GameObject image = Make ("Image", unlocked);
		image.AddComponent<SpriteRenderer> ();
		UIButtonMessage ok = At (unlocked, "OkButton").GetComponent<UIButtonMessage> ();
		ok.functionName = "OnNewRecipeOkButton";
		GameObject[] particles = Many (2, i => {
			GameObject particle = Make ("Particles_" + (i + 1), unlocked, false);
			particle.AddComponent<ParticleSystem> ();
			particle.AddComponent<ParticleSorting> ().IgnoreTimeScale = true;
			return particle;
		});
		NewRecipePopUp show = unlocked.AddComponent<NewRecipePopUp> ();
		show.ImageObject = image;
		show.Particles = particles;
		return popup;
	}
}
