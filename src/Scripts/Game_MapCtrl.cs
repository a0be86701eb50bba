/// <summary>
/// マップの定数
/// </summary>
public static class Game_MapCtrl
{
    public const int PX = 16; //1マスのピクセル数
}
