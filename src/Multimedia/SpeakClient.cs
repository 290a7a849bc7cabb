using System.Speech.Synthesis;

namespace AutoMate.Plugins.Multimedia.Multimedia
{
    public static class SpeakClient
    {
        public static void Speak(string message, string voice, int volume, int speed, bool doNotSpeakLoud, string fileName)
        {
            using (var synthesizer = new SpeechSynthesizer())
            {
                if (!string.IsNullOrEmpty(voice))
                    synthesizer.SelectVoice(voice);
                synthesizer.Volume = volume;
                synthesizer.Rate = speed;
                if (!doNotSpeakLoud)
                {
                    synthesizer.SetOutputToDefaultAudioDevice();
                    synthesizer.Speak(message);
                }
                if (!string.IsNullOrEmpty(fileName))
                {
                    synthesizer.SetOutputToWaveFile(fileName);
                    synthesizer.Speak(message);
                }
            }
        }
    }
}
