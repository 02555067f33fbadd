// Voie occupée : la valeur multipliée par slotDistance donne le décalage latéral
public enum SlotPosition {
	Left = -1,
	Center = 0,
	Right = 1
}
