/*
 * Handles the player character's collisions in the jelly-catching game and turns each hit into
 * scoring, failure or a colour swap. Manager.PlayerRJType decides which tag counts as food: type 1
 * eats "pink" and fails on "blue", type 2 the reverse. A catch adds to Manager.Score, saves it,
 * plays the mouth animation and may send camera messages to the GameManager. A failure freezes the
 * character through FailAnim and asks the GameManager for the result. Start must have found the
 * GameManager before any collision arrives.
 */
using UnityEngine;
using System.Collections;

public class CarResponse1 : MonoBehaviour
{
    GameObject GameM;
    public Tweens MouthAnim;
    public GameObject GameFailAnim;
    public Texture FailMouth;
    public int count;
    /// <summary>
    /// Gate for one extra power-up spawn at score 18; only compared here, never assigned.
    /// </summary>
    public static int NoTakePowerRJ;
    /// <summary>
    /// Cached result of the lazy scene lookup in Instance; it is searched for again while it is
    /// null.
    /// </summary>
    private static CarResponse1 _instance = null;
    public static CarResponse1 Instance 
    { 
        get
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType<CarResponse1>();
            }
            return _instance;
        }
    }

    void Start()
    {
        GameM = GameObject.Find("GameManager");
    }

    /// <summary>
    /// Restarts the mouth tween and the button bounce. Callers start this without waiting, so its
    /// final 0.45 s wait delays nothing.
    /// </summary>
    public IEnumerator PlayAnim()
    {
        MouthAnim.StopAnim();
        StartCoroutine(GetComponent<ButtonAnims>().StartAnim(0));
        StartCoroutine(MouthAnim.StartAnim(0.5f));
         
        yield return new WaitForSeconds(0.45f);
    }

    /// <summary>
    /// Turning off this object's own collider stops any further catches or fails after the loss.
    /// The mouth then gets the fail texture and a fixed pose, and the effect is parented here so it
    /// follows the character.
    /// </summary>
    public void FailAnim()
    {
        collider.enabled = false;
        MouthAnim.renderer.material.mainTexture = FailMouth;
        MouthAnim.StopAnim();
        MouthAnim.transform.localPosition = new Vector3(-0.001000001f, 0.07f, -0.02783685f);
        MouthAnim.transform.localScale = new Vector3(0.02629165f, 0.01124517f, 0.02714919f);
        GameObject failEffect = Instantiate(GameFailAnim) as GameObject;
        failEffect.transform.position = transform.position;
        failEffect.transform.parent = transform;
    }

    void OnCollisionEnter(Collision collision)
    {
        // Every collision punches the scale, whatever the other object's tag.
        iTween.PunchScale(gameObject, iTween.Hash("x", 5f, "y", -5f, "time",.5f));
        if (collision.gameObject.tag == "pink" && Manager.PlayerRJType == 1)
        {            
            Destroy(collision.gameObject);
            Manager.Score += 1;
            StartCoroutine(PlayAnim());
            PlayerPrefs.SetInt(Manager.LevelScore, Manager.Score);
            // At these scores, and at 18 when NoTakePowerRJ is 1, a power-up is requested for the
            // next spawn. This check exists only in the type 1 branch.
            if (Manager.Score == 14 || Manager.Score == 32 || Manager.Score == 50 || Manager.Score == 65 || Manager.Score == 80)
            {
                enemyBirth2.PowerTypeRJ = 1;
            }
            if (Manager.Score == 18 && NoTakePowerRJ == 1)
            {
                enemyBirth2.PowerTypeRJ = 1;
            }
            
            GameM.SendMessage("CheckScore");
            print("collide:" + collision);
            // The camera target is checked before the return target, so when both match the same
            // score, GoBackToFirst is read before it advances. Example: DefaultSecondJelly 5 and
            // GoBackToFirst 10 give a next target of 15.
            if (Manager.Score == CarResponse.GenerateSecondJelly)
            {
                CarResponse.GenerateSecondJelly = CarResponse.DefaultSecondJelly + CarResponse.GoBackToFirst;                
                GameM.SendMessage("MoveCam1");
            }
            if (Manager.Score == CarResponse.GoBackToFirst)
            {
                CarResponse.GoBackToFirst = CarResponse.GoBackToFirst + CarResponse.DefaultGoBack;
                GameM.SendMessage("MoveCamBack");
            }
        }
        if (collision.gameObject.tag == "blue" && Manager.PlayerRJType == 1)
        {   
            // The jelly becomes a trigger so it cannot push the character while it is being
            // destroyed.
            collision.collider.isTrigger = true;
            FailAnim();
            GameM.SendMessage("Result");
            Destroy(collision.gameObject);
        }

        if (collision.gameObject.tag == "blue" && Manager.PlayerRJType == 2)
        {
            Destroy(collision.gameObject);
            Manager.Score = Manager.Score + 1;
            PlayerPrefs.SetInt(Manager.LevelScore, Manager.Score);
            StartCoroutine(PlayAnim());            
            GameM.SendMessage("CheckScore");
            if (Manager.Score == CarResponse.GenerateSecondJelly)
            {
                CarResponse.GenerateSecondJelly = CarResponse.DefaultSecondJelly + CarResponse.GoBackToFirst;
                GameM.SendMessage("MoveCam1");
            }
            if (Manager.Score == CarResponse.GoBackToFirst)
            {
                CarResponse.GoBackToFirst = CarResponse.GoBackToFirst + CarResponse.DefaultGoBack;
                GameM.SendMessage("MoveCamBack");
            }
        }
        if(collision.gameObject.tag == "pink" && Manager.PlayerRJType == 2)
        {
            collision.collider.isTrigger = true;
            FailAnim();
            GameM.SendMessage("Result");
            Destroy(collision.gameObject);
        }

        if (collision.gameObject.tag == "pwr")
        {
            if (SoundManager.Instance)
            {
                SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[3]);
            }
            // Power pickups alternate: the first swaps pink to blue, the second swaps back and
            // resets count to 0.
            count += 1;
            if (count == 1)
            {
                GameM.SendMessage("ChangePinkToBluForRJ");
                Destroy(collision.gameObject);
                print("Change pink to blue");
            }
            if (count == 2)
            {
                GameM.SendMessage("ChangeBluToPinkRJ");
                Destroy(collision.gameObject);
                count = 0;
            }
        }
    }
}
