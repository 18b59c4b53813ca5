/*
 * Drives looping or one-off iTween animations on TargetObj, or on this object when TargetObj is
 * empty. Awake caches the starting local scale and, when IsDefault is set, starts StartAnim after
 * 0.3 seconds. StartAnim is a coroutine that waits, plays one cycle of the chosen AnimType, and
 * then, unless SingleShot is set, starts a fresh StartAnim. That new coroutine's delay is sized so
 * the next cycle begins once this one and WaitTimeToLoop have passed. StopAnim ends the chain by
 * stopping the coroutines running on this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity stores the chosen animation by these integer values, so renumbering them changes what
/// existing scenes play.
/// </summary>
public enum AnimType { BOUNCE = 0, ROTATE = 1, ZOOMINOUT = 2, UPDOWN = 3};
public class ButtonAnims : MonoBehaviour
{

    public GameObject TargetObj;
    /// <summary>
    /// A new AnimType() is the zero value, so the default is BOUNCE.
    /// </summary>
    public AnimType TargetAnim = new AnimType();

    [Range(0, 10)]
    public float TargetTime;

    [Range(0, 1)]
    public float WaitTimeToLoop;

    /// <summary>
    /// Its meaning depends on the type: punch height for BOUNCE, degrees of z rotation for ROTATE,
    /// the fraction taken off the scale for ZOOMINOUT, and the local y distance for UPDOWN.
    /// </summary>
    [Range(0, 10)]
    public float Amount;

    public bool IsDefault;

    public bool SingleShot;

    /// <summary>
    /// Resting scale that ZOOMINOUT shrinks from and returns to. It is read in Awake, so later
    /// cycles start from the true rest size and not from a scale caught mid-tween.
    /// </summary>
    Vector3 scaleOfObj;



    void Awake()
    {

        if (TargetObj)
        {
            scaleOfObj = TargetObj.transform.localScale;
        }
        else
        {
            scaleOfObj = this.gameObject.transform.localScale;
        }

        if (IsDefault)
            StartCoroutine(StartAnim(.3f));
    }

    public IEnumerator StartAnim(float waitTime)
    {

        yield return new WaitForSeconds(waitTime);
        switch (TargetAnim)
        {
            case AnimType.BOUNCE:

                if (TargetObj)
                {
                    iTween.PunchPosition(TargetObj, iTween.Hash("y", Amount, "time", TargetTime, "islocal", true));

                }
                else
                {
                    iTween.PunchPosition(this.gameObject, iTween.Hash("y", Amount, "time", TargetTime, "islocal", true));
                }

                if (!SingleShot)
                {
                    // The new coroutine starts at once and waits TargetTime + WaitTimeToLoop
                    // before the next punch, after which this coroutine ends. For example, with a
                    // time of 1 and a wait of 0.5, the next punch starts 1.5 s after this one.
                    StartCoroutine(StartAnim(TargetTime + WaitTimeToLoop));
                }
                break;

            case AnimType.ROTATE:

                if (TargetObj)
                {
                    // Each half of the swing takes TargetTime/2 with linear easing. The target is
                    // the current z plus Amount, so with Amount 10 and z at 0 the object turns to
                    // 10.
                    iTween.RotateTo(TargetObj, iTween.Hash("z", TargetObj.transform.localEulerAngles.z + Amount, "time", TargetTime / 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));
                }
                else
                {

                    iTween.RotateTo(this.gameObject, iTween.Hash("z", this.transform.localEulerAngles.z + Amount, "time", TargetTime / 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));

                }

                // The extra 0.05 s lets the first tween finish before the return tween reads the
                // angle.
                yield return new WaitForSeconds(TargetTime / 2.0f + 0.05f);
                if (TargetObj)
                {
                    // The return target is worked out from the angle read now, so from 10 the
                    // object swings back to 0.
                    iTween.RotateTo(TargetObj, iTween.Hash("z", TargetObj.transform.localEulerAngles.z - Amount, "time", TargetTime / 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));
                }
                else
                {

                    iTween.RotateTo(this.gameObject, iTween.Hash("z", this.transform.localEulerAngles.z - Amount, "time", TargetTime / 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));

                }

                if (!SingleShot)
                {
                    // Only half the time is added here because the return half is still playing.
                    // With T 1 and a wait of 0.5, the next cycle starts 1 s after the return
                    // begins, which is 0.5 s after it ends.
                    StartCoroutine(StartAnim(TargetTime / 2.0f + WaitTimeToLoop));
                }
                break;

            case AnimType.ZOOMINOUT:

                // A zero cached scale is refreshed from the live transform before it is used.
                if(scaleOfObj == Vector3.zero)
                {
                    if (TargetObj)
                    {
                        scaleOfObj = TargetObj.transform.localScale;
                    }
                    else
                    {
                        scaleOfObj = this.transform.localScale;
                    }
                }

                if (TargetObj)
                {

                    // Shrinks to (1 - Amount) of the resting scale, then returns to the cached
                    // scale rather than to a value read now. For example, Amount 0.2 on a scale of
                    // 1 gives 0.8.
                    iTween.ScaleTo(TargetObj, iTween.Hash("scale", scaleOfObj * (1 - Amount), "time", TargetTime / 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(TargetTime / 2.0f + 0.05f);
                    iTween.ScaleTo(TargetObj, iTween.Hash("scale", scaleOfObj, "time", TargetTime / 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));

                    if (!SingleShot)
                    {
                        StartCoroutine(StartAnim(TargetTime / 2.0f + WaitTimeToLoop));
                    }

                }
                else
                {

                    iTween.ScaleTo(this.gameObject, iTween.Hash("scale", scaleOfObj * (1 - Amount), "time", TargetTime / 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(TargetTime / 2.0f + 0.05f);
                    iTween.ScaleTo(this.gameObject, iTween.Hash("scale", scaleOfObj, "time", TargetTime / 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));

                    if (!SingleShot)
                    {
                        StartCoroutine(StartAnim(TargetTime / 2.0f + WaitTimeToLoop));
                    }

                }

                
                break;

            case AnimType.UPDOWN:

                if (TargetObj)
                {

                    // Rises by Amount in local y over half the time, then falls by Amount from
                    // wherever the object is at that moment.
                    iTween.MoveTo(TargetObj, iTween.Hash("y", TargetObj.transform.localPosition.y + Amount, "time", TargetTime / 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));

                }
                else
                {

                    iTween.MoveTo(this.gameObject, iTween.Hash("y", this.transform.localPosition.y + Amount, "time", TargetTime / 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));

                }


                yield return new WaitForSeconds(TargetTime / 2.0f + 0.05f);

                if (TargetObj)
                {

                    iTween.MoveTo(TargetObj, iTween.Hash("y", TargetObj.transform.localPosition.y - Amount, "time", TargetTime / 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));

                }
                else
                {

                    iTween.MoveTo(this.gameObject, iTween.Hash("y", this.transform.localPosition.y - Amount, "time", TargetTime / 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));

                }

                if (!SingleShot)
                {
                    StartCoroutine(StartAnim(TargetTime / 2.0f + WaitTimeToLoop));
                }
                break;

        }
    }

    public void StopAnim()
    {
        // Cancels a pending restart or a cycle paused in its wait. Tweens already handed to iTween
        // are not stopped here.
        StopAllCoroutines();
    }
}
