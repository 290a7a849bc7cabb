using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AutoMate.Plugins.ConstantsEnums;
using AutoMate.Plugins.Multimedia.Multimedia;
using AutoMate.Plugins.Multimedia.Runtime;
using AutoMate.Plugins.Runtime;
using AutoMate.Resources.Plugins.Multimedia;
using Host;
using Xunit;

// The drive, the sound card and the host's running step last for the process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Plugin
{
    public static void Step(string step) => Program.Run(typeof(MultimediaPluginRuntime).Assembly, step);
}

public class CDPlayerTests
{
    // A disc folder of its own; each track is a wave header alone, of one byte at a byte a second.
    private static string Disc(int tracks)
    {
        var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        var header = new byte[44];
        header[28] = header[40] = 1;
        for (int track = 1; track <= tracks; track++)
            File.WriteAllBytes(Path.Combine(folder, track + ".wav"), header);
        return folder;
    }

    [Fact]
    public void ForwardAndBackwardStopAtTheDiscEnds()
    {
        var drive = "CDPlayer; RCDRom=" + Disc(3) + "; ";
        var moves = new[] { ("PlayTrack=true; CDTrack=2", "2"), ("Forward=true", "3"), ("Forward=true", "3"),
            ("Backward=true", "2"), ("PlayTrack=true; CDTrack=1", "1"), ("Backward=true", "1") };
        foreach (var (move, track) in moves)
        {
            Plugin.Step(drive + move);
            Assert.Equal(track, CDClient.currentstatus());
        }
    }

    [Fact]
    public void NoDiscFailsAsCDError()
    {
        var error = Assert.Throws<ActivityException>(() => Plugin.Step("CDPlayer; RCDRom=" + Disc(0) + "; Play=true"));
        Assert.Equal(MultimediaError.CDMediaError, error.Code);
        Assert.Equal(R.CDNotAccess, error.Message);
    }

    [Fact]
    public void EmptyDriveFailsWithTheDrivesError()
    {
        Assert.Throws<InvalidOperationException>(() => Plugin.Step("CDPlayer; RCDRom=; Play=true"));
    }
}

public class VolumeTests
{
    private static void Step(string device, string change) => Plugin.Step("Volume; DeviceType=" + device + "; " + change);

    private static void Set(string device, string type, int volume) => Step(device, "SetVolume=true; SetVolumeType=" + type + "; RVolume=" + volume);

    [Theory]
    [InlineData("Soundcard")]
    [InlineData("Wave")]
    public void LevelsStopAt100And0(string device)
    {
        Func<int> level = device == "Wave" ? (Func<int>)VolumeClient.getcurrentWaveVolume : VolumeClient.getcurrentVolume;
        Set(device, "Absolute", 90);
        Assert.Equal(90, level());
        Set(device, "Increment", 25);
        Assert.Equal(100, level());
        Set(device, "Absolute", 10);
        Set(device, "Decrement", 25);
        Assert.Equal(0, level());
    }

    [Fact]
    public void WaveMuteSets0AndUnmute100()
    {
        Step("Wave", "SetMute=true; SetMuteType=Mute");
        Assert.Equal(0, VolumeClient.getcurrentWaveVolume());
        Step("Wave", "SetMute=true; SetMuteType=Unmute");
        Assert.Equal(100, VolumeClient.getcurrentWaveVolume());
    }

    [Fact]
    public void CardRefusalFailsAsMultimediaError()
    {
        var error = Assert.Throws<ActivityException>(() => Set("Soundcard", "Absolute", 150));
        Assert.Equal(MultimediaError.MultimediaError, error.Code);
        Assert.Equal(string.Format(R.MultimediaFailed, "The master level must lie between 0.0 and 1.0."), error.Message);
    }
}

public class TextToSpeakTests
{
    private static string Speak(string message, string voice, string file) =>
        "TextToSpeak; RMessage=" + message + "; RVoice=" + voice + "; RVolume=100; SaveFileAsWav=true; RSaveFile=" + file;

    [Fact]
    public void SavesTheSpeechAsWaveShorterWhenFaster()
    {
        var normal = Path.GetTempFileName();
        var fast = Path.GetTempFileName();
        Plugin.Step(Speak("Hello there. Goodbye.", "en", normal) + "; DoNotSpeakLoud=true");
        Plugin.Step(Speak("Hello there. Goodbye.", "en", fast) + "; DoNotSpeakLoud=true; RSpeed=5");
        var wave = File.ReadAllBytes(normal);
        Assert.Equal("RIFF", Encoding.ASCII.GetString(wave, 0, 4));
        Assert.InRange(new FileInfo(fast).Length, 45, wave.Length - 1);
    }

    [Fact]
    public void UnknownVoiceFailsAsSpeakError()
    {
        var error = Assert.Throws<ActivityException>(() => Plugin.Step(Speak("Hello.", "nosuchvoice", Path.GetTempFileName())));
        Assert.Equal(SpeakError.TextToSpeakError, error.Code);
        Assert.Contains("voice does not exist", error.Message);
    }

    [Fact]
    public async Task AbortStopsALongMessage()
    {
        var before = Program.Running;
        var message = string.Concat(Enumerable.Repeat("This message is long. ", 300));
        var step = Task.Run(() => Plugin.Step(Speak(message, "en", Path.GetTempFileName()) + "; DoNotSpeakLoud=true"));
        while (!step.IsCompleted && (Program.Running == before || Program.Running.Progress == 0))
            Thread.Sleep(20);
        Program.Running.IsTaskAborting = true;
        await Assert.ThrowsAsync<AmAbortException>(() => step);
    }
}
