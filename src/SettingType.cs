/// <summary>
/// Game settings, numbered from 1 in the order of the settings window rows.
/// </summary>
public enum SettingType
{
    music = 1,
    sound = 2,
    quality = 3,
}
