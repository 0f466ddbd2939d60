/// <summary>
/// Enums naming sound effects, music tracks and app build variants.
/// </summary>
public enum SoundType
{
	Coin,
	Jump,
	Strafe,
	Slide
}

public enum MusicType
{
	Menu,
	Game
}

public enum AppType
{
	GooglePlay_iOsFree,
	Amazon_iOsFull,
}
