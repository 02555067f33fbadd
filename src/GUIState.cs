// Panneaux que GUIManager.showGUI sait afficher
public enum GUIState {
	InGame,
	EndGame,
	Pause,
	Win,
	Combo,
	VoieOppo
}
