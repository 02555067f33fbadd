// Type d'un objet que le joueur peut toucher
public enum ObjectType {
	Obstacle
}
