using System;
using System.Text;

namespace AutoMate.Plugins.Multimedia.Multimedia
{
    /// <summary>
    /// Drives the audio CD through MCI command strings sent to the cdaudio device, in TMSF time format.
    /// </summary>
    public static class CDClient
    {
        public static void setDrive(string drive)
        {
            NativeMethods.mciSendString("close cd", null, 0, IntPtr.Zero);
            Send("open \"" + drive + "\" type cdaudio alias cd wait");
            Send("set cd time format tmsf wait");
        }

        public static void open() => Send("set cd door open wait");

        public static void close() => Send("set cd door closed wait");

        public static void stop() => Send("stop cd wait");

        // Plays on from the current track to the end of the disc.
        public static void play() => Send("play cd from " + currentstatus());

        public static void playWait() => Send("play cd from " + currentstatus() + " wait");

        public static void play(string track) => Send("play cd " + Range(track));

        public static void playWait(string track) => Send("play cd " + Range(track) + " wait");

        public static void pause() => Send("pause cd");

        public static void resume() => Send("resume cd");

        public static string currentstatus() => Send("status cd current track");

        public static string totalTracks() => Send("status cd number of tracks");

        public static string lengthTrack(string track) => Send("status cd length track " + track);

        // One track alone: up to the start of the next one, or to the end of the disc for the last.
        private static string Range(string track)
        {
            int number = Convert.ToInt32(track);
            return "from " + number + (number < Convert.ToInt32(totalTracks()) ? " to " + (number + 1) : "");
        }

        private static string Send(string command)
        {
            var result = new StringBuilder(128);
            int error = NativeMethods.mciSendString(command, result, result.Capacity, IntPtr.Zero);
            if (error != 0)
            {
                var message = new StringBuilder(256);
                NativeMethods.mciGetErrorString(error, message, message.Capacity);
                throw new InvalidOperationException(message.ToString());
            }
            return result.ToString();
        }
    }
}
