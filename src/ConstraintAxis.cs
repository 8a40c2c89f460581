/// <summary>
/// Picks one of the three spatial axes, X, Y or Z.
/// </summary>
public enum ConstraintAxis
{
  X,
  Y,
  Z,
}
