using UnityEngine;

/// <summary>
/// Keeps the round: score, each jelly's colour, two-jelly play and the end of the round.
/// PlayerType 1 is the blue left jelly and 2 the pink one; PlayerRJType 1 is the pink right jelly
/// and 2 the blue one.
/// </summary>
public class Manager : MonoBehaviour
{
	public static int Score;
	public static int PlayerType;
	public static int PlayerRJType;
	public static string LevelScore = "LevelScore";
	public static string TotalScore = "TotalScore";
	public static bool IsTwoJelliesPlayStarted;
	public static float TwoJelliesSpawnspeed = 2;
	public static bool gamePaused;
	public static bool IsGameFinished;

	public TextMesh ScoreText;
	public GameObject Jelly;
	public GameObject JellyRJ;
	public Texture BlueJelly;
	public Texture PinkJelly;
	public Camera Cam;

	private float camStartX;

	void Start()
	{
		Score = 0;
		PlayerType = 1;
		PlayerRJType = 1;
		IsTwoJelliesPlayStarted = false;
		IsGameFinished = false;
		camStartX = Cam.transform.position.x;
		CheckScore();
	}

	void CheckScore()
	{
		ScoreText.text = Score.ToString();
	}

	void Result()
	{
		// Both jellies and both bars can end the round; only the first call counts.
		if (IsGameFinished)
			return;
		IsGameFinished = true;
		enemyBirth1.Instance.stopSpawn();
		enemyBirth2.Instance.stopSpawn();

		PlayerPrefs.SetInt(TotalScore, PlayerPrefs.GetInt(TotalScore) + Score);
		if (Score > PlayerPrefs.GetInt("BestScore"))
			PlayerPrefs.SetInt("BestScore", Score);
		RetryEffects.Instance.Score.GetComponent<TextMesh>().text = Score.ToString();
		RetryEffects.Instance.BestScore.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("BestScore").ToString();

		GSConfig.mee.SubmitScore(Score);
		GSConfig.checkAchievments();
		StartCoroutine(RetryEffects.Instance.ShowRetry());
	}

	void MoveCam1()
	{
		// The camera slides over to show the right jelly's lanes too.
		IsTwoJelliesPlayStarted = true;
		iTween.MoveTo(Cam.gameObject, iTween.Hash("x", 0, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
		enemyBirth1.Instance.SpawnReapeat(TwoJelliesSpawnspeed, TwoJelliesSpawnspeed);
		enemyBirth2.Instance.SpwnReapet(TwoJelliesSpawnspeed, TwoJelliesSpawnspeed);
	}

	void MoveCamBack()
	{
		IsTwoJelliesPlayStarted = false;
		enemyBirth2.Instance.stopSpawn();
		// The candies still falling in the right jelly's lanes leave with it.
		foreach (Transform candy in enemyBirth2.Instance.Main.transform)
			foreach (Transform lane in enemyBirth2.Instance.spawnPoints)
				if (candy.position.x == lane.position.x)
					Destroy(candy.gameObject);
		iTween.MoveTo(Cam.gameObject, iTween.Hash("x", camStartX, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
		enemyBirth1.Instance.SpawnReapeat();
	}

	void ChangeBluToPinkLJ()
	{
		PlayerType = 2;
		Jelly.renderer.material.mainTexture = PinkJelly;
	}

	void ChangePinkToBluLJ()
	{
		PlayerType = 1;
		Jelly.renderer.material.mainTexture = BlueJelly;
	}

	void ChangePinkToBluForRJ()
	{
		PlayerRJType = 2;
		JellyRJ.renderer.material.mainTexture = BlueJelly;
	}

	void ChangeBluToPinkRJ()
	{
		PlayerRJType = 1;
		JellyRJ.renderer.material.mainTexture = PinkJelly;
	}
}
