namespace AutoMate.Plugins.Multimedia.Activities.Multimedia
{
    public class CDPlayerActivity { }
}
