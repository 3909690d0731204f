/// <summary>
/// Holds Tank and Level strings plus an IsSpecial flag.
/// </summary>
public class TankInfor
{
    public string Tank;
    public string Level;
    public bool IsSpecial;
}
