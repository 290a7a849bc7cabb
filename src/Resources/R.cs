namespace AutoMate.Resources.Plugins.Multimedia
{
    public static class R
    {
        public const string ActivityOpeningDrive = "Opening the CD drive door.";
        public const string ActivityClosingDrive = "Closing the CD drive door.";
        public const string Activitystopingplay = "Stopping the CD.";
        public const string Activityplay = "Playing the CD in drive '{0}'.";
        public const string Activityplaytrack = "Playing track {0} of the CD in drive '{1}'.";
        public const string Activitypause = "Pausing the CD in drive '{0}'.";
        public const string Activityresume = "Resuming the CD in drive '{0}'.";
        public const string Activityforwardtrack = "Moving to track {0}.";
        public const string Activityforwardtracklength = "Track length: {0}.";
        public const string CDNotAccess = "The CD could not be accessed.";
        public const string Activitysetcurrentvolume = "Setting the volume to {0}.";
        public const string Activitysetcurrentvolumeincrementing = "Raising the volume by {0}.";
        public const string Activitysetcurrentvolumedecrementing = "Lowering the volume by {0}.";
        public const string Activitymutevolume = "Muting the sound card.";
        public const string ActivityUnmutevolume = "Unmuting the sound card.";
        public const string Activitysetcurrentwavevolumeincrement = "Raising the wave volume by {0}.";
        public const string Activitysetcurrentwavevolumeincrementing = "Raising the wave volume by {0}.";
        public const string Activitysetcurrentwavevolumedecrementing = "Lowering the wave volume by {0}.";
        public const string Activitymutewavevolume = "Muting the wave volume.";
        public const string ActivityUnmutewavevolume = "Unmuting the wave volume.";
        public const string MultimediaFailed = "The multimedia action failed: {0}";
        public const string ActivityspeakingText = "Speaking '{0}' with voice '{1}'.";
        public const string ErrorSpeakFailed_f = "Text to speech failed: {0}";
    }
}
