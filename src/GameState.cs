/// <summary>
/// 游戏状态。Drag and tap handlers act only in Play; Swap holds input while the camera or a brush is busy.
/// </summary>
public enum GameState
{
    Init,
    Play,
    Swap,
    WaitForStart,
}
