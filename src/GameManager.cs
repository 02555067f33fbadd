using UnityEngine;

/// <summary>
/// Scene singleton on the PanelGame object: runs the game (start and its countdown, pause,
/// collisions, end of the game, win).
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager instance;

	public delegate void PlayerSpawnHandler();
	public event PlayerSpawnHandler onPlayerSpawn;
	public delegate void PauseHandler(bool paused);
	public event PauseHandler onPauseGame;

	public bool gamePaused;
	public bool gameActive;
	// Décompte de départ en cours : la circulation attend (pass), les boutons et le compteur de
	// distance sont bloqués (lockOnDecompte)
	public bool start;
	public bool pass;
	public bool lockOnDecompte;
	// Objectif de la mission affiché après le décompte
	public bool passMiss;

	private float missionTime;
	private int collisions;
	// La voiture est gardée d'une scène à l'autre et son Start ne tourne qu'à sa première partie
	private static PlayerController startedPlayer;

	public void Awake()
	{
		instance = this;
	}

	// Lève une exception tant qu'il n'y a pas de joueur : GUIManager la rappelle jusqu'à ce qu'elle
	// passe. fromRestart : la partie repart après restartGame.
	public void startGame(bool fromRestart)
	{
		PlayerController player = PlayerController.instance;
		player.init();
		if (onPlayerSpawn != null)
		{
			onPlayerSpawn();
		}
		player.startGame();
		// Parties suivantes : son Start est rappelé (place de départ, intro, son des étincelles)
		if (startedPlayer == player)
		{
			player.Start();
		}
		startedPlayer = player;
		gameActive = true;
		collisions = 0;

		GUIManager.instance.countdoun = 5.0F;
		start = true;
		pass = true;
		lockOnDecompte = true;
		passMiss = false;
	}

	public void Update()
	{
		if (gamePaused)
		{
			return;
		}
		GUIManager gui = GUIManager.instance;
		if (start)
		{
			gui.countdoun -= Time.deltaTime;
			if (gui.countdoun <= 0)
			{
				gui.countdoun = 0;
				start = false;
				pass = false;
				lockOnDecompte = false;
				gui.desactivCount();
				passMiss = true;
				missionTime = gui.countDownAffichageMission;
			}
		}
		else if (passMiss)
		{
			missionTime -= Time.deltaTime;
			if (missionTime <= 0)
			{
				passMiss = false;
				gui.desactivObjectifMiss();
			}
		}
	}

	public void pauseGame(bool paused)
	{
		gamePaused = paused;
		if (onPauseGame != null)
		{
			onPauseGame(paused);
		}
		if (paused)
		{
			GUIManager.instance.showGUI(GUIState.Pause);
		}
		else
		{
			InfiniteRunnerStarterPackUtility.ActiveRecursively(GUIManager.instance.pausePanel.transform, false);
		}
	}

	// Remet la partie à zéro ; l'appelant recharge ensuite la scène, dont le GUIManager relance la
	// partie (startNow n'a donc rien à démarrer ici)
	public void restartGame(bool startNow)
	{
		if (gamePaused)
		{
			pauseGame(false);
		}
		gameActive = false;
		start = pass = lockOnDecompte = passMiss = false;
		collisions = 0;
	}

	// Le joueur a touché un obstacle : fin de partie au bout de maxCollisions chocs
	public void obstacleCollisionColi(CollidableObject obstacle, Vector3 position)
	{
		PlayerController player = PlayerController.instance;
		player.obstacleCollision(obstacle.transform, position);
		collisions++;
		if (collisions >= player.maxCollisions)
		{
			gameOver(GameOverType.Obstacle, true);
		}
	}

	// Une seule fin par partie (perdue ou gagnée). showPanel : afficher le panneau de fin
	public void gameOver(GameOverType gameOverType, bool showPanel)
	{
		if (!gameActive)
		{
			return;
		}
		gameActive = false;
		PlayerController.instance.gameOver(gameOverType);
		MissionManager.instance.gameOver();
		if (showPanel)
		{
			GUIManager.instance.showGUI(GUIState.EndGame);
		}
	}

	public void WinGame()
	{
		if (!gameActive)
		{
			return;
		}
		gameActive = false;
		PlayerController.instance.winGam();
		GUIManager.instance.showGUI(GUIState.Win);
	}
}
