/// <summary>
/// The guns whose unlocks Constants keeps per level.
/// </summary>
public enum GUN_TYPE
{
    AK47,
    M9GUN,
    HKGUN,
    M4A1,
    SNIPER
}
