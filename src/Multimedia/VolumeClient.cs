using System;

namespace AutoMate.Plugins.Multimedia.Multimedia
{
    /// <summary>
    /// Reads and sets the sound card's master level and mute and the wave output level, 0 to 100.
    /// </summary>
    public static class VolumeClient
    {
        public static int getcurrentVolume()
        {
            float level;
            NativeMethods.MasterVolume().GetMasterVolumeLevelScalar(out level);
            return (int)Math.Round(level * 100);
        }

        public static void setcurrentVolume(int volume) => NativeMethods.MasterVolume().SetMasterVolumeLevelScalar(volume / 100f, IntPtr.Zero);

        public static void Volumemute() => NativeMethods.MasterVolume().SetMute(true, IntPtr.Zero);

        public static void VolumeUnmute() => NativeMethods.MasterVolume().SetMute(false, IntPtr.Zero);

        // The low word holds the left channel and the high word the right, each 0 to 0xFFFF.
        public static int getcurrentWaveVolume()
        {
            uint level;
            NativeMethods.waveOutGetVolume(IntPtr.Zero, out level);
            return (int)Math.Round((level & 0xFFFF) * 100.0 / 0xFFFF);
        }

        public static void setcurrentWaveVolume(int volume)
        {
            var level = (uint)Math.Round(volume * 0xFFFF / 100.0);
            NativeMethods.waveOutSetVolume(IntPtr.Zero, level | level << 16);
        }
    }
}
