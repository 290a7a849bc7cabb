/*
 * Changes the volume level or mute state of either the sound card master or the wave output,
 * chosen by DeviceType. SetVolume and SetMute are handled independently, so one step can set the
 * level and then mute or unmute. A level is either absolute or relative; a relative change reads
 * the current value first and clamps the result to 0–100. Abort exceptions pass through, and any
 * other error is wrapped in a multimedia activity error that carries the original message.
 */
using System;
using AutoMate.Plugins.ConstantsEnums;
using AutoMate.Plugins.Multimedia.Actions;
using AutoMate.Plugins.Multimedia.Activities.Multimedia;
using AutoMate.Plugins.Multimedia.Binders.Multimedia;
using AutoMate.Plugins.Multimedia.Multimedia;
using AutoMate.Plugins.Runtime;
using AutoMate.Resources.Plugins.Multimedia;


namespace AutoMate.Plugins.Multimedia.Runtime.Activities.Multimedia
{
    [ActivityRuntime(Executes = typeof(VolumeActivity))]
    public class VolumeRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            //always being cast to your activity's binder type (the same name as you activity (i.e., FooactivityBinder)
            var binder = (VolumeBinder)args.Binder;

            var devicetype = binder.DeviceType;
            var volume = binder.RVolume;

            try
            {
                // Any device type other than Soundcard takes the wave-volume branch below.
                if(devicetype == DeviceType.Soundcard) 
                {
                    if (binder.SetVolume)
                    {
                        if (binder.SetVolumeType == SetVolumeType.Increment)
                        {
                            // Increment reads the current level, adds the binder value and caps
                            // the result at 100. For example, 70 plus 45 gives 115, which is
                            // written as 100.
                            int currentv = VolumeClient.getcurrentVolume();


                            int newv = volume;
                            // The log records the requested step, not the resulting level.
                            Log(R.Activitysetcurrentvolumeincrementing, newv);
                            

                            newv = currentv + newv;

                            if (newv > 100)
                            {
                                newv = 100;
                            }


                            VolumeClient.setcurrentVolume(newv);

                        }
                        else if (binder.SetVolumeType == SetVolumeType.Decrement)
                        {

                            int currentv = VolumeClient.getcurrentVolume();

                            int newv = volume;
                            Log(R.Activitysetcurrentvolumedecrementing, newv);


                            // Decrement subtracts the binder value and floors the result at 0. For
                            // example, 30 minus 50 gives -20, which is written as 0.
                            newv = currentv - newv;

                            if (newv < 0)
                            {
                                newv = 0;
                            }

                            VolumeClient.setcurrentVolume(newv);

                        }
                        else
                        {

                            // In absolute mode the binder value is passed straight through with no
                            // clamping.
                            int newv = volume;
                            Log(R.Activitysetcurrentvolume, newv);
                            VolumeClient.setcurrentVolume(newv);

                        }
                    }


                    // This check comes after the volume change, so when both options are set the
                    // level is written first and the mute state is applied afterwards.
                    if (binder.SetMute)
                    {
                        if (binder.SetMuteType == SetMuteType.Mute)
                        {
                            Log(R.Activitymutevolume);
                            // The sound card branch uses the dedicated Volumemute and VolumeUnmute
                            // calls, unlike the wave branch.
                            VolumeClient.Volumemute();

                        }
                        else
                        {

                            Log(R.ActivityUnmutevolume);
                            VolumeClient.VolumeUnmute();
                        }
                    }
                }
                else
                {
                    if (binder.SetVolume)
                    {
                        if (binder.SetVolumeType == SetVolumeType.Increment)
                        {
                            // The wave branch repeats the sound card arithmetic against the wave
                            // level, with the same cap at 100 and floor at 0.
                            int currentv = VolumeClient.getcurrentWaveVolume();


                            int newv = volume;
                            Log(R.Activitysetcurrentwavevolumeincrement, newv);


                            newv = currentv + newv;

                            if (newv > 100)
                            {
                                newv = 100;
                            }


                            VolumeClient.setcurrentWaveVolume(newv);

                        }
                        else if (binder.SetVolumeType == SetVolumeType.Decrement)
                        {

                            int currentv = VolumeClient.getcurrentWaveVolume();

                            int newv = volume;
                            Log(R.Activitysetcurrentwavevolumedecrementing, newv);


                            newv = currentv - newv;

                            if (newv < 0)
                            {
                                newv = 0;
                            }

                            VolumeClient.setcurrentWaveVolume(newv);

                        }
                        else
                        {

                            int newv = volume;
                            Log(R.Activitysetcurrentwavevolumeincrementing, newv);
                            VolumeClient.setcurrentWaveVolume(newv);

                        }
                    }


                    if (binder.SetMute)
                    {
                        if (binder.SetMuteType == SetMuteType.Mute)
                        {

                            Log(R.Activitymutewavevolume);
                            // The wave output has no mute call here, so muting writes level 0 and
                            // unmuting writes 100. The level that was set before muting is not
                            // restored.
                            VolumeClient.setcurrentWaveVolume(0);
                        }
                        else
                        {

                            Log(R.ActivityUnmutewavevolume);
                            VolumeClient.setcurrentWaveVolume(100);
                        }
                    }
                }
            }
            catch (AmAbortException)
            {
                // The abort is rethrown unchanged so the task can stop.
                throw;
            }
            catch (Exception exc)
            {
                // All other exceptions, including AutoMate ones, are wrapped as MultimediaError
                // with the original message.
                Muffle(() => 
                {
                    throw new ActivityException(MultimediaError.MultimediaError, R.MultimediaFailed, exc.Message);
                });
            }
        }
    }
}
