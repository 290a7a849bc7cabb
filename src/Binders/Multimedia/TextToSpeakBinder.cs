namespace AutoMate.Plugins.Multimedia.Binders.Multimedia
{
    public class TextToSpeakBinder
    {
        public string RMessage { get; set; }
        public string RVoice { get; set; }
        public string RSaveFile { get; set; }
        public int RVolume { get; set; }
        public int RSpeed { get; set; }
        public bool DoNotSpeakLoud { get; set; }
        public bool SaveFileAsWav { get; set; }
    }
}
