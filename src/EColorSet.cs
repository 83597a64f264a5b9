/// <summary>
/// Declares an enum with no members, so its only value is the default, zero.
/// </summary>
public enum EColorSet {
}
