/*
 * Speaks text by rendering it with a speech synthesizer into a fixed wave file under the
 * application directory, then playing that file through one shared SoundPlayer. Any failure falls
 * back to a stored prompt sound.
 */
using Microsoft.Speech.Synthesis;
using System;
using System.Linq;
using System.Media;
using com.eldenix.www.biz;
using com.eldenix.www.tools;

/**
 * 微软开发包的语音工具
 */ 
namespace com.eldenix.www.tools
{
    class MicrosoftSpeechTool
    {

        static SoundPlayer player = new System.Media.SoundPlayer();

        /// <summary>
        /// Blocks the caller until playback ends because PlaySync is used; null or empty text
        /// returns without sound.
        /// </summary>
        public static void playerString(string str)
        {
            if (string.IsNullOrEmpty(str))
                return;

            try
            {
                // Stops anything still playing on the shared player before new output is produced.
                player.Stop();
                String filePath = GlobalData.AppBaseDirectory + "resources\\waveFiles\\waveFile01.wav";
                // Disposing the synthesizer releases the wave file, also when speaking throws.
                using (SpeechSynthesizer synth = new SpeechSynthesizer())
                {
                    String findVoiceName = synth.GetInstalledVoices().ToList()[0].VoiceInfo.Name;
                    synth.SetOutputToWaveFile(filePath);
                    synth.Volume = 100;
                    synth.Speak(str);
                    synth.SetOutputToNull();
                }

                player.SoundLocation = filePath;
                player.Load();
                player.PlaySync();

            }catch(Exception) {
                playWindows8提示音();
            }

        }

        /// <summary>
        /// Also called from the catch above, so an exception here reaches the caller of
        /// playerString.
        /// </summary>
        public static void playWindows8提示音()
        {
            player.Stop();
            player.SoundLocation = GlobalData.AppBaseDirectory + "windows8提示音.wav";
            player.Load();
            player.PlaySync();
        }

    }

}
