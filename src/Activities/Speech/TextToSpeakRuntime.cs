using System;
using AutoMate.Plugins.Multimedia.Actions;
using AutoMate.Plugins.Multimedia.Activities.Speech;
using AutoMate.Plugins.Multimedia.Binders.Multimedia;
using AutoMate.Plugins.ConstantsEnums;
using AutoMate.Plugins.Runtime;
using AutoMate.Resources.Plugins.Multimedia;
using AutoMate.Plugins.Multimedia.Multimedia;

namespace AutoMate.Plugins.Multimedia.Runtime.Activities.Speech
{
    [ActivityRuntime(Executes = typeof(TextToSpeakActivity))]
    public class TextToSpeakRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            //always being cast to your activity's binder type (the same name as you activity (i.e., FooactivityBinder)
            var binder = (TextToSpeakBinder)args.Binder;

            // An empty file name is passed when saving is off.
            var fileName = binder.SaveFileAsWav ? binder.RSaveFile : string.Empty;

            // Logging Actions to the SpeakText Activity
            Log(R.ActivityspeakingText, binder.RMessage, binder.RVoice);

            try
            {
                // If you wish to use the abort work like normal an AmAbortException must be tossed
                ThreadExecution.Execute(
                        () =>
                        {
                            SpeakClient.Speak(binder.RMessage, binder.RVoice, binder.RVolume, binder.RSpeed, binder.DoNotSpeakLoud, fileName);
                        },
                    this);
             
                    // Catches an abort requested right after the speech finished, so the task
                    // still stops.
                    if (IsTaskAborting) throw new AmAbortException();
            }
            catch (AmAbortException)
            {
                // A fresh abort exception is thrown instead of rethrowing, so the original stack
                // trace is not kept.
                throw new AmAbortException();
            }
            catch (Exception exc)
            {
                // Any speech failure becomes a text-to-speech error carrying the original message.
                Muffle(() =>
                {
                    throw new ActivityException(SpeakError.TextToSpeakError, R.ErrorSpeakFailed_f, exc.Message);
                });
            }
        }
    }
}
