/*
 * Runs the second spawner for the two-jelly phase, built like enemyBirth1 but with its own pipe,
 * spawn points and static PowerTypeRJ selector. SpawnItms runs on an InvokeRepeating timer started
 * by SpwnReapet. It spawns only while Manager.IsTwoJelliesPlayStarted holds and the game is not
 * finished, and it throttles itself in real time to Manager.TwoJelliesSpawnspeed.
 */
using UnityEngine;

public class enemyBirth2 : MonoBehaviour
{

    public GameObject[] enemy;
    public Transform[] spawnPoints;
    public GameObject Main;
    private GameObject GameM;
    public static bool comFrmBirth2;
    public float spawnTime = 3f;

    public static enemyBirth2 inst_EB2 = null;
    /// <summary>
    /// Finds the scene's enemyBirth2 on first access and caches it in _instance.
    /// </summary>
    public static enemyBirth2 Instance
    {
        get
        {
			if (_instance == null)
            {
                _instance = FindObjectOfType<enemyBirth2>();
            }

            return _instance;
        }
    }
    #region Private

    int enemRand;

    int spawnPointIndex;

    #region Singleton

    static enemyBirth2 _instance;

    #endregion
    #endregion
    void Awake()
    {
        inst_EB2 = this;
        
        
        
        GameM = GameObject.Find("GameManager");
        // Replaces any inspector value with the scene object named Main, before any spawn can run.
        Main = GameObject.Find("Main");
    }

    void Start()
    {
    }

    public void SpwnReapet()
    {
        stopSpawn();
        // The method is invoked by its name string, so renaming SpawnItms stops spawning without a
        // compile error; cancelling first keeps repeats from stacking.
        InvokeRepeating("SpawnItms",spawnTime , spawnTime);

    }
    public void SpwnReapet( float waitTime, float repeatTime)
    {
        stopSpawn();
        InvokeRepeating("SpawnItms", waitTime, repeatTime);

    }

    

    public GameObject SpawnPipeRJ;
    public static int PowerTypeRJ;
    float lastSpawnTime;
    public void SpawnItms()
    {

        if (Manager.IsGameFinished || !Manager.IsTwoJelliesPlayStarted)
            return;

        // Real time is unaffected by timeScale, and a lastSpawnTime of 0 means nothing has spawned
        // yet. With an interval of 2 and a last spawn at 10.0, a call at 11.5 returns early.
        if (lastSpawnTime!=0 && Time.realtimeSinceStartup - lastSpawnTime< Manager.TwoJelliesSpawnspeed)
            return;

        lastSpawnTime = Time.realtimeSinceStartup;

            spawnPointIndex = Random.Range(0, spawnPoints.Length);
            // Integer Random.Range excludes the maximum, so ordinary spawns take index 0 to
            // Length-2, while frstPwrRand takes 2 to Length-1.
            enemRand = Random.Range(0, enemy.Length-1);

           
           
        int frstPwrRand = Random.Range(2, enemy.Length);

		switch (PowerTypeRJ)
		{
			case 0:
			Vector3 SpawnPosition = SpawnPipeRJ.transform.position;
			SpawnPosition.x = spawnPoints[spawnPointIndex].transform.position.x;
			SpawnPipeRJ.transform.position = SpawnPosition;

			if (SoundManager.Instance)
		{
			SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[1]);
		}

		iTween.PunchPosition(SpawnPipeRJ, iTween.Hash("y", 0.4F, "time", 0.2F, "islocal", true));

		GameObject Go;
		Go = Instantiate(enemy[enemRand], spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation) as GameObject;

		
		Go.transform.parent = Main.transform;
                print("General pink n Blue");
                comFrmBirth2 = true;
		
		break;
                
                
		case 1:
			 SpawnPosition = SpawnPipeRJ.transform.position;
			SpawnPosition.x = spawnPoints[spawnPointIndex].transform.position.x;
			SpawnPipeRJ.transform.position = SpawnPosition;

			if (SoundManager.Instance)
		{
			SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[1]);
		}

		iTween.PunchPosition(SpawnPipeRJ, iTween.Hash("y", 0.4F, "time", 0.2F, "islocal", true));

		
		
		GameObject go = Instantiate(enemy[frstPwrRand], spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation) as GameObject;
		
		go.transform.parent = Main.transform;
		// The restart with a 2 second delay is still subject to the throttle above. With an
		// interval of 3 and a power spawn at 10, the call at 12 is skipped and the next one at 15
		// spawns.
		CancelInvoke("SpawnItms");
                if (!Manager.IsTwoJelliesPlayStarted)
                {
                    Instance.SpwnReapet(2F, this.spawnTime);
                }
                else
        {
            Instance.SpwnReapet(2F,Manager.TwoJelliesSpawnspeed);

        }
		PowerTypeRJ = 0;
                comFrmBirth2 = true;
		print("For First power");
		break;
                case 2:
                    // Stops the timer without spawning; SpwnReapet must be called again to resume.
                    CancelInvoke("SpawnItms");
                    PowerTypeRJ = 0;
                    break;
                case 3:
                    print("changed tagg3");
                    
                    PowerTypeRJ = 0;
			break;
		default:
			print("powertype");
			break;
	}
	
    }


   public void stopSpawn()
    {
        CancelInvoke("SpawnItms");

    }

   
}
