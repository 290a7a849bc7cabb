namespace AutoMate.Plugins.ConstantsEnums
{
    public enum DeviceType { Soundcard, Wave }

    public enum MultimediaError { MultimediaError, CDMediaError }

    public enum SpeakError { TextToSpeakError }
}
