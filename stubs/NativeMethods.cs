// Stand-in for winmm and Core Audio off Windows: a simulated CD drive and a simulated sound card.
// A drive is a folder; its disc is the .wav files in it, one track each, in name order.
// Each command the drive takes and each change to the card is written to standard error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace AutoMate.Plugins.Multimedia.Multimedia
{
    internal static class NativeMethods
    {
        private class Drive
        {
            public bool DoorOpen;
            public int Track = 1;
            public string Mode = "stopped";
        }

        private static readonly string[] errors =
            { "", "There is no such drive.", "There is no disc in the drive.", "No drive is open.", "There is no such track.", "The drive does not know this command." };
        private static readonly Dictionary<string, Drive> drives = new Dictionary<string, Drive>();
        private static string opened;

        internal static bool mciGetErrorString(int error, StringBuilder text, int length)
        {
            text.Append(errors[error]);
            return true;
        }

        internal static int mciSendString(string command, StringBuilder returnValue, int returnLength, IntPtr hwndCallback)
        {
            Console.Error.WriteLine("[cd drive] " + command);
            var open = Regex.Match(command, "^open \"(.*)\" type cdaudio alias cd wait$");
            if (open.Success)
            {
                if (!Directory.Exists(open.Groups[1].Value))
                    return 1;
                opened = Path.GetFullPath(open.Groups[1].Value);
                if (!drives.ContainsKey(opened))
                    drives[opened] = new Drive();
                return 0;
            }
            if (command == "close cd" && opened != null)
            {
                opened = null;
                return 0;
            }
            if (opened == null)
                return 3;
            var drive = drives[opened];
            if (command.StartsWith("set cd door "))
                drive.DoorOpen = command == "set cd door open wait";
            if (command.StartsWith("set cd "))
                return 0;
            var tracks = Directory.GetFiles(opened, "*.wav").OrderBy(f => f, StringComparer.Ordinal).Select(Seconds).ToArray();
            if (tracks.Length == 0 || drive.DoorOpen)
                return 2;
            var play = Regex.Match(command, @"^play cd from (\d+)(?: to (\d+))?( wait)?$");
            var length = Regex.Match(command, @"^status cd length track (\d+)$");
            if (play.Success)
            {
                int from = int.Parse(play.Groups[1].Value);
                int to = play.Groups[2].Success ? int.Parse(play.Groups[2].Value) : tracks.Length + 1;
                if (from < 1 || to <= from || to > tracks.Length + 1)
                    return 4;
                drive.Track = from;
                drive.Mode = "playing";
                if (play.Groups[3].Success)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(tracks.Skip(from - 1).Take(to - from).Sum()));
                    drive.Track = to - 1;
                    drive.Mode = "stopped";
                }
            }
            else if (length.Success)
            {
                int track = int.Parse(length.Groups[1].Value);
                if (track < 1 || track > tracks.Length)
                    return 4;
                var time = TimeSpan.FromSeconds(tracks[track - 1]);
                returnValue.AppendFormat("{0:00}:{1:00}:{2:00}", (int)time.TotalMinutes, time.Seconds, time.Milliseconds * 75 / 1000);
            }
            else if (command == "status cd current track")
                returnValue.Append(drive.Track);
            else if (command == "status cd number of tracks")
                returnValue.Append(tracks.Length);
            else if (command == "stop cd wait")
                drive.Mode = "stopped";
            else if (command == "pause cd")
                drive.Mode = "paused";
            else if (command == "resume cd")
                drive.Mode = "playing";
            else
                return 5;
            Console.Error.WriteLine("[cd drive] track {0}, {1}; answers '{2}'", drive.Track, drive.Mode, returnValue);
            return 0;
        }

        // A track's playing time from its wave header: data bytes over byte rate.
        private static double Seconds(string file)
        {
            var header = new byte[44];
            using (var stream = File.OpenRead(file))
                stream.Read(header, 0, header.Length);
            return BitConverter.ToInt32(header, 40) / (double)BitConverter.ToInt32(header, 28);
        }

        internal class SoundCard
        {
            private float level = 1;

            public bool Muted { get; private set; }

            public void GetMasterVolumeLevelScalar(out float level) => level = this.level;

            public void SetMasterVolumeLevelScalar(float level, IntPtr eventContext)
            {
                if (level < 0 || level > 1)
                    throw new ArgumentException("The master level must lie between 0.0 and 1.0.");
                this.level = level;
                Console.Error.WriteLine("[sound card] master level {0}", level);
            }

            public void SetMute(bool mute, IntPtr eventContext)
            {
                Muted = mute;
                Console.Error.WriteLine("[sound card] muted: {0}", mute);
            }
        }

        private static readonly SoundCard card = new SoundCard();
        private static uint wave = 0xFFFFFFFF;

        internal static SoundCard MasterVolume() => card;

        internal static int waveOutGetVolume(IntPtr hwo, out uint volume)
        {
            volume = wave;
            return 0;
        }

        internal static int waveOutSetVolume(IntPtr hwo, uint volume)
        {
            wave = volume;
            Console.Error.WriteLine("[sound card] wave level {0:X8}", volume);
            return 0;
        }
    }
}
