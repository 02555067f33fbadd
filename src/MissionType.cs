// Numéro de mission : MissionManager convertit directement le "SelectedMission" enregistré
public enum MissionType {
	Mission1 = 1,
	Mission2 = 2,
	Mission3 = 3,
	Mission4 = 4,
	Mission5 = 5,
	Mission6 = 6,
	Mission7 = 7,
	Mission8 = 8,
	Mission9 = 9,
	Mission10 = 10
}
