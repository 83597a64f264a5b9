/// <summary>
/// Names of the sounds as they are set up in MasterAudio.
/// </summary>
public class AudioConfig {

	public const string ANIMATE_LEVEL_VICTORY = "AnimateLevelVictory";
	public const string ANIMATE_LEVEL_OUT = "AnimateLevelOut";
	public const string ANIMATE_LEVEL_OUT_2 = "AnimateLevelOut2";
	public const string ANIMATE_LEVEL_IN_SHORT = "AnimateLevelInShort";
}
