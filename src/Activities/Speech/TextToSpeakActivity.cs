namespace AutoMate.Plugins.Multimedia.Activities.Speech
{
    public class TextToSpeakActivity { }
}
