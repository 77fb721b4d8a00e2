/// <summary>
/// The level the game is on, from 1 to 6; LevelCompleteHandler.OnNext advances it.
/// </summary>
public static class LevelManager
{
	public static int levelnum = 1;
}
