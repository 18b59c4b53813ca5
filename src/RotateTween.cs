/*
 * Spins the object every frame by Speed degrees around a fixed local axis: negative Z by default,
 * or the axis chosen in CustomDirection when IsCustom is set.
 */
using UnityEngine;

public enum Direction
{
    X,
    Y,
    Z
}

public class RotateTween : MonoBehaviour
{
    /// <summary>
    /// Speed is in degrees per frame, not per second, so the spin rate follows the frame rate; for
    /// example, 2 at 60 fps gives 120 degrees a second.
    /// </summary>
    [Range(0, 10)]
    public float Speed;
    
    public bool IsCustom;
    public Direction CustomDirection;
    
    void Update()
    {
        if (!IsCustom)
            transform.Rotate(new Vector3(0, 0, -1) * Speed);
        else {
            switch (CustomDirection) {
            case Direction.X:
                transform.Rotate(new Vector3(1, 0, 0) * Speed);
                break;
            case Direction.Y:
                transform.Rotate(new Vector3(0, 1, 0) * Speed);
                break;
            case Direction.Z:
                transform.Rotate(new Vector3(0, 0, 1) * Speed);
                break;
            }
        }
    }
}
