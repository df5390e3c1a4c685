/// <summary>
/// Holds eight string constants whose values are the digits "1" through "8".
/// </summary>
public class UM
{
    public const string EVENT1 = "1";
    public const string EVENT2 = "2";
    public const string EVENT3 = "3";
    public const string EVENT4 = "4";
    public const string EVENT5 = "5";
    public const string EVENT6 = "6";
    public const string EVENT7 = "7";
    public const string EVENT8 = "8";
}
