/*
 * Enums choosing a play direction and when a target is enabled before playing or disabled after
 * playing.
 */
namespace AnimationOrTween
{
  public enum Direction
  {
    Reverse = -1,
    Toggle = 0,
    Forward = 1,
  }

  public enum DisableCondition
  {
    DisableAfterReverse = -1,
    DoNotDisable = 0,
    DisableAfterForward = 1,
  }

  public enum EnableCondition
  {
    DoNothing = 0,
    EnableThenPlay = 1,
    IgnoreDisabledState = 2,
  }
}
