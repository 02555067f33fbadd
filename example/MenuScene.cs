/*
 * Builds the menu scene under a UI root. Each screen is a panel holding buttons. Each button has a
 * collider, a sprite, a UIButton and a GUIClickEventReceiver with its ClickType. UIButtonActivate
 * pairs on one button show one panel and hide another. After the whole tree is built, NGUIManager
 * gets references to the panels, and every panel except the title is hidden. Objects for ads,
 * analytics, music, loading and the gyro camera are created last, outside the UI root.
 */
using System.Collections.Generic;
using UnityEngine;
using Make = Build; // Build() below hides the Build helpers' name

// The Menu scene: every object the menu scripts look up, wired as the inspector would.
public static class MenuScene
{
	/// <summary>
	/// Panels are hidden only after their children are attached and the manager is wired.
	/// SetActive(false) on a panel then hides its whole subtree.
	/// </summary>
	public static void Build()
	{
		GameObject root = Make.Obj("UI Root");
		NGUIManager ngui = Make.Add<NGUIManager>(root);
		Make.Add<Quit_script>(root);

		// Title: difficulty, options, shop, garage, ranking and tutorial; Panel_Tuto sits two levels above its button.
		GameObject title = Make.Obj("Panel_Title", root);
		GameObject titleMenu = Make.Obj("Panel_TitleMenu", title);
		Click("Button_Play", titleMenu, ClickType.Play);
		Difficulty("Button_Easy", titleMenu, ClickType.easy, "Easy");
		Difficulty("Button_Medium", titleMenu, ClickType.medium, "Medium");
		Difficulty("Button_Hard", titleMenu, ClickType.hard, "Hard");
		Click("Button_Option", titleMenu, ClickType.Option);
		Click("Button_Shop", titleMenu, ClickType.Shop);
		Click("Button_Garage", titleMenu, ClickType.Garage);
		// Kept so that its UIButton can be given to NGUIManager as buttonGPS.
		GameObject ranking = Click("Button_Ranking", titleMenu, ClickType.Ranking);
		Click("Button_Tuto", titleMenu, ClickType.tutorial);
		GameObject tuto = Make.Obj("Panel_Tuto", title, "tuto");
		GameObject tutoTexture = Make.Obj("Texture_Tuto", tuto);
		Make.Add<UITexture>(tutoTexture);
		ChangePopUp changePopUp = Make.Add<ChangePopUp>(tutoTexture);
		changePopUp.frenchPop = new Texture();
		changePopUp.englishPop = new Texture();
		Click("Button_CloseTuto", tuto, ClickType.backTuto);

		// Mode choice: free drive (maps) or levels.
		GameObject selectMode = Make.Obj("Panel_SelectMode", root);
		Click("Button_Infini", selectMode, ClickType.Infini);
		Click("Button_Back", selectMode, ClickType.Back);
		GameObject missionsButton = Click("Button_Missions", selectMode, ClickType.Missions);

		// Levels 0..17 (locked ones have a non-trigger collider) and the mission buttons.
		GameObject missions = Make.Obj("Panel_Missions", root);
		Make.Add<ChangeNiv>(Make.Label("Label_Niveau", missions).gameObject);
		// Creates Level0 to Level17. The same index goes to SelectLevel.levelSelected and
		// ChangePanneau.currentNiv. Each level button shows niveau_on or niveau_off and has a
		// child Sprite.
		for (int i = 0; i < 18; i++)
		{
			GameObject level = Make.Button("Level" + i, missions);
			UIButton b = Make.Add<UIButton>(level);
			b.normalSprite = "niveau_on";
			b.disabledSprite = "niveau_off";
			Make.Add<SelectLevel>(level).levelSelected = i;
			Make.Add<ChangePanneau>(level).currentNiv = i;
			Make.Add<UISprite>(Make.Obj("Sprite", level));
		}
		for (int i = 1; i <= 10; i++)
			Make.Add<MissionClickReceiver>(Make.Button("Mission" + i, missions)).missionType = (MissionType)i;
		Click("Button_BackMissions", missions, ClickType.backSelect);
		// Two UIButtonActivate on one button. The first shows Panel_Missions and the second hides
		// Panel_SelectMode, so one tap switches screens.
		Activate(missionsButton, missions, true);
		Activate(missionsButton, selectMode, false);

		// Free-drive maps; Infini locks or unlocks them from the saved progress.
		GameObject carte = Make.Obj("Panel_Carte", root);
		Map("bouton_Paris", carte, ClickType.Paris);
		Map("bouton_A4", carte, ClickType.A4);
		Map("bouton_PeriphSud", carte, ClickType.PeriphS);
		Map("bouton_A3", carte, ClickType.A3);
		Map("bouton_PeriphNord", carte, ClickType.PeriphN);
		// Sprite names come from the button name, for example "bouton_A12-A13_on" and
		// "bouton_A12-A13_off".
		Map("bouton_A12-A13", carte, ClickType.A12);
		Map("bouton_A14", carte, ClickType.A14);
		Click("Button_BackCarte", carte, ClickType.backSelect);
		GameObject sensButton = Click("Button_Sens", carte, ClickType.selectSens);
		GameObject sens = Make.Obj("Panel_Sens", root);
		Click("Button_SameWay", sens, ClickType.sameWay);
		// Its only UIButtonActivate hides Panel_Sens. Anything else is left to the backToCarte
		// click type.
		Activate(Click("Button_BackToCarte", sens, ClickType.backToCarte), sens, false);
		Activate(sensButton, sens, true);
		Activate(sensButton, carte, false);

		// Options: two language popups, sound, music and vibration, credits.
		GameObject option = Make.Obj("Panel_Option", root);
		GameObject langage = Popup("Popup_Langage", option);
		// This popup's change calls OnValueChangeLangage on a receiver added to the same object.
		// The second popup gets LanguageSelection instead.
		EventDelegate.Add(langage.GetComponent<UIPopupList>().onChange, Make.Add<GUIClickEventReceiver>(langage).OnValueChangeLangage);
		Make.Add<LanguageSelection>(Popup("Popup_LangageNGUI", option));
		// Each lambda picks which setting method of the receiver, made inside Toggle, the toggle's
		// change calls.
		Toggle("Toggle_Bruitage", option, r => r.OnValueChangeSoundB);
		Toggle("Toggle_Musique", option, r => r.OnValueChangeSoundM);
		Toggle("Toggle_Vibreur", option, r => r.OnValueChangeVibror);
		Click("Button_Credit", option, ClickType.credit);
		Click("Button_BackOption", option, ClickType.backOption);
		GameObject credit = Make.Obj("Panel_Credit", root);
		Make.Label("Label_Credit", credit, "Credits");
		Click("Button_BackCredit", credit, ClickType.backcredit);

		GameObject shop = Make.Obj("Panel_Shop", root);
		// The shop's back button carries ClickType.MainMenu and also hides Panel_Shop.
		Activate(Click("Button_BackShop", shop, ClickType.MainMenu), shop, false);

		// The Android back key: Quit_script shows its child Panel_backAndroid.
		GameObject back = Make.Obj("Panel_backAndroid", root);
		Make.Label("Label_Quit", back, "Quitter le jeu ?");
		Make.Add<QuitDef>(Make.Button("Oui", back));
		Make.Add<QuitDef>(Make.Button("Non", back));

		// The title popup: its title button hides the title and shows it, its close button brings the title back.
		GameObject popup = Make.Obj("Panel_PopupTitle", root);
		PopupTitle popupTitle = Make.Add<PopupTitle>(popup);
		popupTitle.nguiTitle = title;
		Make.Label("Label_PopupTitle", popup, "News");
		// The close button is given the PopupTitle component itself, not its object.
		Make.Add<ClosePopupTitle>(Make.Button("Button_ClosePopup", popup)).relativePopUp = popupTitle;
		GameObject popupButton = Make.Button("Button_PopupTitle", titleMenu);
		Activate(popupButton, popup, true);
		Activate(popupButton, title, false);

		ngui.titleNGUI = title;
		ngui.titleMenuNGUI = titleMenu;
		ngui.selectModeNGUI = selectMode;
		ngui.missionsNGUI = missions;
		ngui.carteNGUI = carte;
		ngui.selectOption = option;
		ngui.creditGui = credit;
		ngui.shopNGUI = shop;
		ngui.buttonGPS = ranking.GetComponent<UIButton>();
		ngui.titlePopUp = popupTitle;
		// Ten panels are hidden. Panel_Title and Panel_TitleMenu stay shown. Panel_backAndroid
		// also starts hidden.
		foreach (GameObject panel in new[] { tuto, popup, selectMode, missions, carte, sens, option, credit, shop, back })
			panel.SetActive(false);

		// Services: ads, analytics, saved inventory, music, loading cover and the gyro camera.
		admobIntersit admob = Make.Add<admobIntersit>(Make.Obj("Admob"));
		admob.InterstitialUnityId = "interstitial-placeholder";
		admob.BannerUnityId = "banner-placeholder";
		GameObject analytics = Make.Obj("GoogleAnalytics");
		Make.Add<GoogleAnalyticsManager>(analytics);
		Make.Add<GoogleAnalyticsScene>(analytics).nameView = "Menu";
		Make.Add<ResizeTune>(Make.Obj("ResizeTune"));
		Make.Add<MusicManage>(Make.Obj("MusicManager")).audclip = new[] { new AudioClip(95f), new AudioClip(110f) };
		Make.Add<loadingSc>(Make.Obj("Loading")).loadingTexture = new Texture();
		GameObject cam = Make.Obj("Main Camera", null, "MainCamera");
		Make.Add<Camera>(cam);
		Make.Add<GyroController>(cam);
	}

	// A button carrying GUIClickEventReceiver with its click type.
	static GameObject Click(string name, GameObject parent, ClickType type)
	{
		// Make.Button adds a BoxCollider and a UISprite, so Host's click and show commands treat
		// the result as a tappable button.
		GameObject go = Make.Button(name, parent);
		Make.Add<UIButton>(go);
		Make.Add<GUIClickEventReceiver>(go).clickType = type;
		return go;
	}

	static void Difficulty(string name, GameObject parent, ClickType type, string message)
	{
		// Each difficulty button sends the analytics event "Difficulty" with its level, for
		// example "Easy".
		GoogleanalyticsButton analytics = Make.Add<GoogleanalyticsButton>(Click(name, parent, type));
		analytics.nameEvent = "Difficulty";
		analytics.messageEvent = message;
	}

	static void Map(string name, GameObject parent, ClickType type)
	{
		GameObject go = Click(name, parent, type);
		// Tagged choixInfini, and its sprite starts at the unlocked "_on" name.
		go.tag = "choixInfini";
		UIButton b = go.GetComponent<UIButton>();
		b.normalSprite = name + "_on";
		b.disabledSprite = name + "_off";
		go.GetComponent<UISprite>().spriteName = b.normalSprite;
		// ActiveOrLockBCarte is given the button's own sprite to change.
		Make.Add<ActiveOrLockBCarte>(go).uiTarget = go.GetComponent<UISprite>();
	}

	static void Activate(GameObject button, GameObject target, bool state)
	{
		// Each call adds a new UIButtonActivate, so one button can show one panel and hide
		// another.
		UIButtonActivate a = Make.Add<UIButtonActivate>(button);
		a.target = target;
		a.state = state;
	}

	static GameObject Popup(string name, GameObject parent)
	{
		GameObject go = Make.Button(name, parent);
		UIPopupList list = Make.Add<UIPopupList>(go);
		// Two language items. The value starts at "None", which is neither item. Host's select
		// command sets it by joined words.
		list.items = new List<string> { "English", "French (France)" };
		list.value = "None";
		return go;
	}

	// A toggle, on as the inspector left it, whose change calls a setting method of the receiver beside it.
	static void Toggle(string name, GameObject parent, System.Func<GUIClickEventReceiver, EventDelegate.Callback> method)
	{
		GameObject go = Make.Button(name, parent);
		UIToggle toggle = Make.Add<UIToggle>(go);
		// Set to true before the callback is added, so this starting value does not call the
		// setting method.
		toggle.value = true;
		GUIClickEventReceiver receiver = Make.Add<GUIClickEventReceiver>(go);
		// ClickType.None: this receiver serves as the target of the toggle's onChange method.
		receiver.clickType = ClickType.None;
		EventDelegate.Add(toggle.onChange, method(receiver));
	}
}
