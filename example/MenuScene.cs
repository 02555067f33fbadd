using System.Collections.Generic;
using UnityEngine;

// The Menu scene: every object the menu scripts look up, wired as the inspector would.
public static class MenuScene
{
	public static void Build()
	{
		GameObject root = global::Build.Obj("UI Root");
		NGUIManager ngui = global::Build.Add<NGUIManager>(root);
		global::Build.Add<Quit_script>(root);

		// Title: difficulty, options, shop, garage, ranking and tutorial; Panel_Tuto sits two levels above its button.
		GameObject title = global::Build.Obj("Panel_Title", root);
		GameObject titleMenu = global::Build.Obj("Panel_TitleMenu", title);
		Click("Button_Play", titleMenu, ClickType.Play);
		Difficulty("Button_Easy", titleMenu, ClickType.easy, "Easy");
		Difficulty("Button_Medium", titleMenu, ClickType.medium, "Medium");
		Difficulty("Button_Hard", titleMenu, ClickType.hard, "Hard");
		Click("Button_Option", titleMenu, ClickType.Option);
		Click("Button_Shop", titleMenu, ClickType.Shop);
		Click("Button_Garage", titleMenu, ClickType.Garage);
		GameObject ranking = Click("Button_Ranking", titleMenu, ClickType.Ranking);
		Click("Button_Tuto", titleMenu, ClickType.tutorial);
		GameObject tuto = global::Build.Obj("Panel_Tuto", title, "tuto");
		GameObject tutoTexture = global::Build.Obj("Texture_Tuto", tuto);
		global::Build.Add<UITexture>(tutoTexture);
		ChangePopUp changePopUp = global::Build.Add<ChangePopUp>(tutoTexture);
		changePopUp.frenchPop = new Texture();
		changePopUp.englishPop = new Texture();
		Click("Button_CloseTuto", tuto, ClickType.backTuto);

		// Mode choice: free drive (maps) or levels.
		GameObject selectMode = global::Build.Obj("Panel_SelectMode", root);
		Click("Button_Infini", selectMode, ClickType.Infini);
		Click("Button_Back", selectMode, ClickType.Back);
		GameObject missionsButton = Click("Button_Missions", selectMode, ClickType.Missions);

		// Levels 0..17 (locked ones have a non-trigger collider) and the mission buttons.
		GameObject missions = global::Build.Obj("Panel_Missions", root);
		global::Build.Add<ChangeNiv>(global::Build.Label("Label_Niveau", missions).gameObject);
		for (int i = 0; i < 18; i++)
		{
			GameObject level = global::Build.Button("Level" + i, missions);
			UIButton b = global::Build.Add<UIButton>(level);
			b.normalSprite = "niveau_on";
			b.disabledSprite = "niveau_off";
			global::Build.Add<SelectLevel>(level).levelSelected = i;
			global::Build.Add<ChangePanneau>(level).currentNiv = i;
			global::Build.Add<UISprite>(global::Build.Obj("Sprite", level));
		}
		for (int i = 1; i <= 10; i++)
			global::Build.Add<MissionClickReceiver>(global::Build.Button("Mission" + i, missions)).missionType = (MissionType)i;
		Click("Button_BackMissions", missions, ClickType.backSelect);
		Activate(missionsButton, missions, true);
		Activate(missionsButton, selectMode, false);

		// Free-drive maps; Infini locks or unlocks them from the saved progress.
		GameObject carte = global::Build.Obj("Panel_Carte", root);
		Map("bouton_Paris", carte, ClickType.Paris);
		Map("bouton_A4", carte, ClickType.A4);
		Map("bouton_PeriphSud", carte, ClickType.PeriphS);
		Map("bouton_A3", carte, ClickType.A3);
		Map("bouton_PeriphNord", carte, ClickType.PeriphN);
		Map("bouton_A12-A13", carte, ClickType.A12);
		Map("bouton_A14", carte, ClickType.A14);
		Click("Button_BackCarte", carte, ClickType.backSelect);
		GameObject sensButton = Click("Button_Sens", carte, ClickType.selectSens);
		GameObject sens = global::Build.Obj("Panel_Sens", root);
		Click("Button_SameWay", sens, ClickType.sameWay);
		Activate(Click("Button_BackToCarte", sens, ClickType.backToCarte), sens, false);
		Activate(sensButton, sens, true);
		Activate(sensButton, carte, false);

		// Options: two language popups, sound, music and vibration, credits.
		GameObject option = global::Build.Obj("Panel_Option", root);
		GameObject langage = Popup("Popup_Langage", option);
		EventDelegate.Add(langage.GetComponent<UIPopupList>().onChange, global::Build.Add<GUIClickEventReceiver>(langage).OnValueChangeLangage);
		global::Build.Add<LanguageSelection>(Popup("Popup_LangageNGUI", option));
		Toggle("Toggle_Bruitage", option, r => r.OnValueChangeSoundB);
		Toggle("Toggle_Musique", option, r => r.OnValueChangeSoundM);
		Toggle("Toggle_Vibreur", option, r => r.OnValueChangeVibror);
		Click("Button_Credit", option, ClickType.credit);
		Click("Button_BackOption", option, ClickType.backOption);
		GameObject credit = global::Build.Obj("Panel_Credit", root);
		global::Build.Label("Label_Credit", credit, "Credits");
		Click("Button_BackCredit", credit, ClickType.backcredit);

		GameObject shop = global::Build.Obj("Panel_Shop", root);
		Activate(Click("Button_BackShop", shop, ClickType.MainMenu), shop, false);

		// The Android back key: Quit_script shows its child Panel_backAndroid.
		GameObject back = global::Build.Obj("Panel_backAndroid", root);
		global::Build.Label("Label_Quit", back, "Quitter le jeu ?");
		global::Build.Add<QuitDef>(global::Build.Button("Oui", back));
		global::Build.Add<QuitDef>(global::Build.Button("Non", back));

		// The title popup: its title button hides the title and shows it, its close button brings the title back.
		GameObject popup = global::Build.Obj("Panel_PopupTitle", root);
		PopupTitle popupTitle = global::Build.Add<PopupTitle>(popup);
		popupTitle.nguiTitle = title;
		global::Build.Label("Label_PopupTitle", popup, "News");
		global::Build.Add<ClosePopupTitle>(global::Build.Button("Button_ClosePopup", popup)).relativePopUp = popupTitle;
		GameObject popupButton = global::Build.Button("Button_PopupTitle", titleMenu);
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
		foreach (GameObject panel in new[] { tuto, popup, selectMode, missions, carte, sens, option, credit, shop, back })
			panel.SetActive(false);

		// Services: ads, analytics, saved inventory, music, loading cover and the gyro camera.
		admobIntersit admob = global::Build.Add<admobIntersit>(global::Build.Obj("Admob"));
		admob.InterstitialUnityId = "interstitial-placeholder";
		admob.BannerUnityId = "banner-placeholder";
		GameObject analytics = global::Build.Obj("GoogleAnalytics");
		global::Build.Add<GoogleAnalyticsManager>(analytics);
		global::Build.Add<GoogleAnalyticsScene>(analytics).nameView = "Menu";
		global::Build.Add<ResizeTune>(global::Build.Obj("ResizeTune"));
		global::Build.Add<MusicManage>(global::Build.Obj("MusicManager")).audclip = new[] { new AudioClip(95f), new AudioClip(110f) };
		global::Build.Add<loadingSc>(global::Build.Obj("Loading")).loadingTexture = new Texture();
		GameObject cam = global::Build.Obj("Main Camera", null, "MainCamera");
		global::Build.Add<Camera>(cam);
		global::Build.Add<GyroController>(cam);
	}

	// A button carrying GUIClickEventReceiver with its click type.
	static GameObject Click(string name, GameObject parent, ClickType type)
	{
		GameObject go = global::Build.Button(name, parent);
		global::Build.Add<UIButton>(go);
		global::Build.Add<GUIClickEventReceiver>(go).clickType = type;
		return go;
	}

	static void Difficulty(string name, GameObject parent, ClickType type, string message)
	{
		GoogleanalyticsButton analytics = global::Build.Add<GoogleanalyticsButton>(Click(name, parent, type));
		analytics.nameEvent = "Difficulty";
		analytics.messageEvent = message;
	}

	static void Map(string name, GameObject parent, ClickType type)
	{
		GameObject go = Click(name, parent, type);
		go.tag = "choixInfini";
		UIButton b = go.GetComponent<UIButton>();
		b.normalSprite = name + "_on";
		b.disabledSprite = name + "_off";
		go.GetComponent<UISprite>().spriteName = b.normalSprite;
		global::Build.Add<ActiveOrLockBCarte>(go).uiTarget = go.GetComponent<UISprite>();
	}

	static void Activate(GameObject button, GameObject target, bool state)
	{
		UIButtonActivate a = global::Build.Add<UIButtonActivate>(button);
		a.target = target;
		a.state = state;
	}

	static GameObject Popup(string name, GameObject parent)
	{
		GameObject go = global::Build.Button(name, parent);
		UIPopupList list = global::Build.Add<UIPopupList>(go);
		list.items = new List<string> { "English", "French (France)" };
		list.value = "None";
		return go;
	}

	// A toggle, on as the inspector left it, whose change calls a setting method of the receiver beside it.
	static void Toggle(string name, GameObject parent, System.Func<GUIClickEventReceiver, EventDelegate.Callback> method)
	{
		GameObject go = global::Build.Button(name, parent);
		UIToggle toggle = global::Build.Add<UIToggle>(go);
		toggle.value = true;
		GUIClickEventReceiver receiver = global::Build.Add<GUIClickEventReceiver>(go);
		receiver.clickType = ClickType.None;
		EventDelegate.Add(toggle.onChange, method(receiver));
	}
}
