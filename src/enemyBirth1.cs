/*
 * Spawns jelly prefabs at a row of spawn points on a repeating timer, and runs two tutorial
 * overlays that pause the game. SpawnReapeat schedules SpawnItems by name with InvokeRepeating.
 * Each call picks a point and a prefab, moves SpawnPipe over that point, plays a sound and a punch
 * animation, and parents the new object under Main. The static PowerTypeGen chooses between an
 * ordinary spawn, a power spawn from the upper part of the enemy array, or stopping, and is reset
 * to 0 after each non-default case. The help coroutines pause the game with Time.timeScale 0 and
 * record completion in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class enemyBirth1 : MonoBehaviour
{

    public GameObject[] enemy;
    public Transform[] spawnPoints;
    private GameObject GameM;
    public float speed;
    Vector3 vspeed;
    public GameObject SpawnPipe;
    public  GameObject Main;
    /// <summary>
    /// Set whenever case 0 or 1 spawns an object; it is never cleared in this class.
    /// </summary>
    public static bool comeFrmBirth1;
    public float spawnTime = 3f;
    private GameObject Go;
    private GameObject Gon;

    /// <summary>
    /// Shared selector read by SpawnItems: 0 is an ordinary spawn, 1 a power spawn followed by a
    /// timer restart, 2 stops spawning, and 3 only resets; other values only print.
    /// </summary>
    public static int PowerTypeGen = 0;

    public static enemyBirth1 inst_EB1 = null;
    /// <summary>
    /// Finds the scene's enemyBirth1 with FindObjectOfType on first use and caches it in _instance;
    /// inst_EB1 is assigned separately in Awake.
    /// </summary>
    public static enemyBirth1 Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<enemyBirth1>();
            }

            return _instance;
        }
    }
    #region Private

    int enemRand;

    int spawnPointIndex;

    #region Singleton

    static enemyBirth1 _instance;

    #endregion
    #endregion
    void Awake()
    {
        inst_EB1 = this;
        GameM = GameObject.Find("GameManager");
    }

    void Start()
    {
        Main = GameObject.Find("Main");
        SpawnReapeat();
        vspeed = new Vector3(0, 0,0);
    }

    public void SpawnReapeat()
    {
        stopSpawn();
        // Cancelling first keeps repeats from stacking when this is called again. The method is
        // invoked by its name string, so renaming SpawnItems stops spawning without a compile
        // error.
        InvokeRepeating("SpawnItems", spawnTime, spawnTime);

    }
    public void SpawnReapeat(float waitTime,float repeatTime)
    {
        stopSpawn();
        InvokeRepeating("SpawnItems", waitTime, repeatTime);

    }

    public GameObject HelpParent;
    public GameObject SpecialHelpObj;

  
    
    public IEnumerator ShowFirstHelp(float waitTime)
    {
        
        yield return new WaitForSeconds(waitTime);

        HelpParent.SetActive(true);

        RayTouch.CanTap = true;
        
        // The wait above runs in scaled time before this pause. The game, and any later
        // WaitForSeconds, stays frozen until CloseHelp restores timeScale.
        Time.timeScale = 0;

        
    }

    public IEnumerator CloseHelp(float waitTime)
    {

        // Time is restored before waiting because WaitForSeconds counts scaled time and would
        // never finish while timeScale is 0.
        Time.timeScale = 1;

        
        yield return new WaitForSeconds(waitTime);

        HelpParent.SetActive(false);


    }

    public IEnumerator ShowSpecialCandyHelp(float waitTime)
    {

        yield return new WaitForSeconds(waitTime);

        IsShownSpecialHelp = true;

        SpecialHelpObj.SetActive(true);

        RayTouch.CanTap = true;
        
        Time.timeScale = 0;


    }

    public IEnumerator CloseSecondHelp(float waitTime)
    {

        Time.timeScale = 1;

        // Storing this flag ends the forced power spawn that SpawnItems makes on every call after
        // the first.
        PlayerPrefs.SetInt("SpecialHelp", 1);
        yield return new WaitForSeconds(waitTime);

        SpecialHelpObj.SetActive(false);


    }
    bool isSpawnedFirstTime;

    public bool IsShownSpecialHelp;

    public void SpawnItems()
    {
        if (Manager.IsGameFinished)
            return;

        spawnPointIndex = Random.Range(0, spawnPoints.Length);
        // Integer Random.Range excludes the maximum, so with 4 prefabs this picks index 0, 1 or 2.
        enemRand = Random.Range(0, enemy.Length-1);

        // On the very first spawn for a player who has not finished the first help, point 0 and
        // prefab 0 are forced, and the help appears 1.6 seconds later.
        if(PlayerPrefs.GetInt("FirstHelp",0)==0&&!isSpawnedFirstTime)
        {
            spawnPointIndex = 0;
            enemRand = 0;

            StartCoroutine(ShowFirstHelp(1.6f));

        }

        //for last generation
        if(Manager.Score == CarResponse.GenerateSecondJelly - 1)
        {
            // When the score is one short of CarResponse.GenerateSecondJelly, the prefab matches
            // the player's type and the timer is cancelled, so this call still spawns but no
            // further repeats follow.
            enemRand = Manager.PlayerType - 1;

            this.stopSpawn();
        }



        // Power prefabs come from index 2 to the last; with 5 prefabs that is 2, 3 or 4.
        int frstPwrRand = Random.Range(2, enemy.Length);


        // This runs before isSpawnedFirstTime is set below, so it applies from the second call
        // onward, forcing a power spawn at point 1 until the SpecialHelp flag is stored.
        if (PlayerPrefs.GetInt("SpecialHelp", 0) == 0 && isSpawnedFirstTime)
        {
            PowerTypeGen = 1;
            spawnPointIndex = 1;
        }
        



            if(!isSpawnedFirstTime)
        {
            isSpawnedFirstTime = true;
        }

        switch (PowerTypeGen)
        {
            case 0:
                // Only the pipe's x moves to the spawn point; its y and z stay as they are.
                Vector3 SpawnPosition = SpawnPipe.transform.position;
                SpawnPosition.x = spawnPoints[spawnPointIndex].transform.position.x;
                SpawnPipe.transform.position = SpawnPosition;

                comeFrmBirth1 = true;

                if (SoundManager.Instance)
                {
                    SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[1]);
                }

                iTween.PunchPosition(SpawnPipe, iTween.Hash("y", 0.4F, "time", 0.2F, "islocal", true));
                SpawnerAction.Go_Anim.spriteAnim();

                GameObject Go;
                Go = Instantiate(enemy[enemRand], spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation) as GameObject;
                
                 Go.transform.parent = Main.transform;
                print("General pink n Blue");

                break;



            case 1:
                SpawnPosition = SpawnPipe.transform.position;
                SpawnPosition.x = spawnPoints[spawnPointIndex].transform.position.x;
                SpawnPipe.transform.position = SpawnPosition;

                if (SoundManager.Instance)
                {
                    SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[1]);
                }

                iTween.PunchPosition(SpawnPipe, iTween.Hash("y", 0.4F, "time", 0.2F, "islocal", true));
                SpawnerAction.Go_Anim.spriteAnim();

                Go = Instantiate(enemy[frstPwrRand], spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation) as GameObject;
               
                Go.transform.parent = Main.transform;
                // After a power spawn the timer restarts with a 2 second delay, repeating at
                // spawnTime or at the two-jelly interval.
                CancelInvoke("SpawnItems");
                if (!Manager.IsTwoJelliesPlayStarted)
                {
                    Instance.SpawnReapeat(2F, this.spawnTime);
                }
                else
                {
                    Instance.SpawnReapeat(2F, Manager.TwoJelliesSpawnspeed);
                    
                }
                PowerTypeGen = 0;
                print("For First power");
                comeFrmBirth1 = true;

                // Taps are blocked immediately, and the special help pauses the game 1.5 seconds
                // later; ShowSpecialCandyHelp sets CanTap back to true when it shows.
                if (PlayerPrefs.GetInt("SpecialHelp", 0) == 0)
                {
                    StartCoroutine(ShowSpecialCandyHelp(1.5f));
                    RayTouch.CanTap = false;
                }
                break;
            
            case 2:
           

                // Stops the timer without spawning anything on this call.
                CancelInvoke("SpawnItems");
                PowerTypeGen = 0;
                break;

            case 3:
                print("changed tagg3");
               
                PowerTypeGen = 0;
                break;
            default:
                print("powertype");
                break;
                
        }
    }


    public void stopSpawn()
    {
        CancelInvoke("SpawnItems");
    }


}
