// Clip indexes of InitResources.audioClips for AudioManager.PlayAudio.
public static class Audio_Type
{
    public const int coin_drop_small = 2;
    public const int coin_drop_big = 5;
    public const int Biscuit = 8;
    public const int stoneFall = 10;
}
