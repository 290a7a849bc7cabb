using AutoMate.Plugins.ConstantsEnums;
using AutoMate.Plugins.Multimedia.Actions;

namespace AutoMate.Plugins.Multimedia.Binders.Multimedia
{
    public class VolumeBinder
    {
        public DeviceType DeviceType { get; set; }
        public int RVolume { get; set; }
        public bool SetVolume { get; set; }
        public SetVolumeType SetVolumeType { get; set; }
        public bool SetMute { get; set; }
        public SetMuteType SetMuteType { get; set; }
    }
}
