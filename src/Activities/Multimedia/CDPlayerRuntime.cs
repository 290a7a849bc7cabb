/*
 * Runs one CD-drive command per step, chosen from the binder's flags. The drive is set on CDClient
 * first. The flags are then tested in a fixed order, and only the first one that is set runs:
 * open, close, stop, play, play track, pause, resume, next track or previous track. Abort and
 * AutoMate exceptions pass through unchanged. Any other failure is replaced by a CD-access
 * activity error raised through Muffle.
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
    [ActivityRuntime(Executes = typeof(CDPlayerActivity))]
    public class CDPlayerRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            //always being cast to your activity's binder type (the same name as you activity (i.e., FooactivityBinder)
            var binder = (CDPlayerBinder)args.Binder;

            var drive = binder.RCDRom;
            var track= binder.CDTrack;

            // The drive is set before any command, so every CDClient call below targets the
            // binder's drive. This call sits outside the try, so a failure here is not turned into
            // the CD error below.
            CDClient.setDrive(drive);

            try
            {
                // Only the first true flag in this chain runs; if no flag is set, the step does
                // nothing.
                if (binder.Open)
                {
                    Log(R.ActivityOpeningDrive);
                    CDClient.open();
                }
               else if (binder.Close)
                {
                    Log(R.ActivityClosingDrive);
                    CDClient.close();
                }
               else if (binder.Stop)
                {
                    Log(R.Activitystopingplay);
                    CDClient.stop();
                }
                else if (binder.Play)
                {
                    Log(R.Activityplay, drive);
                    
                    // With CDWait set, playWait is called instead of play.
                    if (binder.CDWait)
                    {
                        CDClient.playWait();
                    }
                    else
                    {
                        CDClient.play();
                    }
                }
                else if (binder.PlayTrack)
                {
                    Log(R.Activityplaytrack, track, drive); 

                    if (binder.CDWait)
                    {
                        CDClient.playWait(track);
                    }
                    else
                    {
                        CDClient.play(track);
                    }
                }
                else if (binder.Pause)
                {
                    Log(R.Activitypause, drive);
                    CDClient.pause();
                }
                else if (binder.Resume)
                {
                    Log(R.Activityresume, drive);
                    CDClient.resume();
                }
                else if (binder.Forward)
                {
                    // The currentstatus value is converted to an int and used as the current track
                    // number. For example, track 5 of 12 gives 6, while track 12 of 12 stays at 12
                    // because of the totalTracks cap.
                    int newTrack = Convert.ToInt32(CDClient.currentstatus());
                    newTrack++;
                    if (newTrack > Convert.ToInt32(CDClient.totalTracks()))
                    {
                        newTrack = Convert.ToInt32(CDClient.totalTracks());
                    }
                    Log(R.Activityforwardtrack, newTrack);
                    // The length is looked up for the chosen track before it plays, and the track
                    // number is passed as a string.
                    Log(R.Activityforwardtracklength, CDClient.lengthTrack(newTrack.ToString()));
                    CDClient.play(newTrack.ToString());
                }
                else if (binder.Backward)
                {

                    int newTrack = Convert.ToInt32(CDClient.currentstatus());
                    newTrack--;
                    // This floor matches the Forward cap: track 4 becomes 3, and track 1 stays at
                    // 1.
                    if (newTrack < 1)
                    {
                        newTrack = 1;
                    }
                    Log(R.Activityforwardtrack, newTrack);
                    Log(R.Activityforwardtracklength, CDClient.lengthTrack(newTrack.ToString()));
                    CDClient.play(newTrack.ToString());
                }
            }
            catch (AmAbortException)
            {
                // Rethrown as-is so the abort reaches the runtime instead of being reported as a
                // CD error.
                throw;

            }
            catch (AutoMateException)
            {
                // AutoMate exceptions already carry their own error, so they are not rewrapped.
                throw;
            }
            catch (Exception)
            {
                // Any other exception becomes CDMediaError with the not-accessible message, and
                // the original exception's details are dropped.
                Muffle(() => 
                {
                    throw new ActivityException(MultimediaError.CDMediaError, R.CDNotAccess);
                });
            }
        }
    }
}
