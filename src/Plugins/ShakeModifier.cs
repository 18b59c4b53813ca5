/*
 * Option enumerations for animation type, axis combinations, the targeted transform property and
 * effect style.
 */
using UnityEngine;

public enum AnimType { ZOOMINOUT, UPDOWN, BOUNCE, ROTATE };
public enum Direction { X, Y, Z, XY, YZ, XZ, XYZ };
public enum TransformProperty { POSITION, ROTATION, SCALE };
public enum EffectType { XYINVERSE, XYPROPORTION, JELLYEFFECT };
