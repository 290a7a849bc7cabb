namespace AutoMate.Plugins.Multimedia.Binders.Multimedia
{
    public class CDPlayerBinder
    {
        public string RCDRom { get; set; }
        public string CDTrack { get; set; }
        public bool Open { get; set; }
        public bool Close { get; set; }
        public bool Stop { get; set; }
        public bool Play { get; set; }
        public bool PlayTrack { get; set; }
        public bool Pause { get; set; }
        public bool Resume { get; set; }
        public bool Forward { get; set; }
        public bool Backward { get; set; }
        public bool CDWait { get; set; }
    }
}
