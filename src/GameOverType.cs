// Cause de la fin de partie
public enum GameOverType {
	Wall,
	Pit,
	Obstacle
}
