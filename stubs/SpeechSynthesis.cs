// Stand-in for the Microsoft Speech Platform's synthesizer (Microsoft.Speech.dll, Microsoft.Speech.Synthesis,
// Speech Platform SDK 11). Only the members that MicrosoftSpeechTool calls are here. It hands on to Debian's
// espeak-ng (Mandarin voice "cmn") to write the wave file; with no espeak-ng on the PATH, no voice is installed.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Speech.Synthesis
{
    /// <summary>
    /// 语音合成器
    /// </summary>
    public class SpeechSynthesizer : IDisposable
    {
        private string waveFile;

        public int Volume { get; set; } = 100;

        /// <summary>
        /// 找到 espeak-ng 时只有一个普通话语音，否则为空
        /// </summary>
        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices()
        {
            List<InstalledVoice> voices = new List<InstalledVoice>();
            if (FindEspeak() != null)
            {
                voices.Add(new InstalledVoice(new VoiceInfo("cmn")));
            }
            return voices.AsReadOnly();
        }

        /// <summary>
        /// 与真合成器一样此时即创建文件（目录不存在则抛出异常）
        /// </summary>
        public void SetOutputToWaveFile(string path)
        {
            // On systems whose separator is '/', this stub turns backslashes into slashes; the
            // real synthesizer takes the path as given.
            waveFile = Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
            File.Create(waveFile).Dispose();
        }

        public void SetOutputToNull()
        {
            waveFile = null;
        }

        public void Dispose()
        {
            SetOutputToNull();
        }

        /// <summary>
        /// 由 espeak-ng 把文字读进 wave 文件；未设 wave 文件时不出声
        /// </summary>
        public void Speak(string textToSpeak)
        {
            // With no wave file set, Speak returns silently in this stub, whereas the real
            // synthesizer, whose output was never set, speaks to the default audio device.
            if (waveFile == null)
            {
                return;
            }
            string espeak = FindEspeak();
            if (espeak == null)
            {
                throw new InvalidOperationException("No voice is installed.");
            }
            string textFile = Path.GetTempFileName();
            try
            {
                File.WriteAllText(textFile, textToSpeak, new UTF8Encoding(false));
                ProcessStartInfo info = new ProcessStartInfo(espeak,
                    "-v cmn -b 1 -a " + Volume + " -w \"" + waveFile + "\" -f \"" + textFile + "\"");
                info.UseShellExecute = false;
                using (Process process = Process.Start(info))
                {
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                    {
                        throw new InvalidOperationException("espeak-ng exited with code " + process.ExitCode);
                    }
                }
            }
            finally
            {
                File.Delete(textFile);
            }
        }

        private static string FindEspeak()
        {
            string path = Environment.GetEnvironmentVariable("PATH") ?? "";
            return path.Split(Path.PathSeparator)
                .Where(dir => dir.Length > 0)
                .Select(dir => Path.Combine(dir, "espeak-ng"))
                .FirstOrDefault(File.Exists);
        }
    }

    public class InstalledVoice
    {
        internal InstalledVoice(VoiceInfo voiceInfo)
        {
            VoiceInfo = voiceInfo;
        }

        public VoiceInfo VoiceInfo { get; private set; }
    }

    public class VoiceInfo
    {
        internal VoiceInfo(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
