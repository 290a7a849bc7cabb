namespace AutoMate.Plugins.Multimedia.Actions
{
    public enum SetVolumeType { Absolute, Increment, Decrement }

    public enum SetMuteType { Mute, Unmute }
}
