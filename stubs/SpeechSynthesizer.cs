// Stand-in for System.Speech's SpeechSynthesizer off Windows, with only the members SpeakClient calls.
// It hands the speaking on to espeak-ng: the text on standard input, aloud or into a wave file.
using System.Diagnostics;

namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer : IDisposable
    {
        private string voice;
        private string waveFile;

        public int Volume { get; set; }

        public int Rate { get; set; }

        public void SelectVoice(string name) => voice = name;

        public void SetOutputToDefaultAudioDevice() => waveFile = null;

        public void SetOutputToWaveFile(string path) => waveFile = path;

        public void Speak(string textToSpeak)
        {
            var arguments = "-a " + Volume + " -s " + (175 + 10 * Rate);
            if (voice != null)
                arguments += " -v \"" + voice + "\"";
            if (waveFile != null)
                arguments += " -w \"" + waveFile + "\"";
            var start = new ProcessStartInfo("espeak-ng", arguments) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                try
                {
                    process.StandardInput.Write(textToSpeak);
                    process.StandardInput.Close();
                    var error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                        throw new InvalidOperationException(error.Trim());
                }
                finally
                {
                    // An aborted step leaves no speech running.
                    if (!process.HasExited)
                        process.Kill();
                }
            }
        }

        public void Dispose() { }
    }
}
