namespace AutoMate.Plugins.Multimedia
{
    public class MultimediaPlugin { }
}
