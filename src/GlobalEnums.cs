/// <summary>
/// Global enums with no namespace. Each is a small set of named options numbered from zero,
/// covering timing, splines, shapes, GUI corners, looping and text animation settings.
/// </summary>
public enum AnimationTime
{
  GAME_TIME = 0,
  REAL_TIME = 1,
}

/// <summary>
/// X, Y and Z map to 0, 1 and 2 in axis order.
/// </summary>
public enum CapsuleDirection
{
  X = 0,
  Y = 1,
  Z = 2,
}

public enum CurvyClamping
{
  Clamp = 0,
  Loop = 1,
  PingPong = 2,
}

public enum CurvyInitialUpDefinition
{
  ControlPoint = 0,
  MinAxis = 1,
}

public enum CurvyInterpolation
{
  Linear = 0,
  CatmulRom = 1,
  TCB = 2,
}

public enum CurvyOrientation
{
  None = 0,
  Tangent = 1,
  ControlPoints = 2,
}

public enum CurvyOrientationSwirl
{
  None = 0,
  Segment = 1,
  Spline = 2,
}

public enum DCCApplication
{
  Max = 0,
  Maya = 1,
  MotionBuilder = 2,
  Custom = 3,
}

public enum GUIAnchor
{
  LowerLeft = 0,
  LowerRight = 1,
  TopLeft = 2,
  TopRight = 3,
}

/// <summary>
/// LOOP_TYPE has no non-looping member, unlike TextAnimLoopType, which puts NONE at zero.
/// </summary>
public enum LOOP_TYPE
{
  LOOP = 0,
  LOOP_REVERSE = 1,
}

public enum ShapeType
{
  None = 0,
  Box = 1,
  Capsule = 2,
  Sphere = 3,
}

public enum SplinePathCloneBuilderMode
{
  CloneIndividual = 0,
  CloneGroup = 1,
}

public enum TextAnimLoopType
{
  NONE = 0,
  LOOP = 1,
  LOOP_REVERSE = 2,
}

public enum TextDisplayAxis
{
  HORIZONTAL = 0,
  VERTICAL = 1,
}

public enum ValueProgression
{
  Constant = 0,
  Random = 1,
  Eased = 2,
}
