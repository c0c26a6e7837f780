/*
 * Serializable sound choices that SoundAlert reads to choose its player.
 */
using System;

namespace USPConf
{
    [Serializable]
    internal class TaringStepSoundSettings
    {
        public bool UseSystemSound { get; set; }

        public string CustomWavFileName { get; set; }
    }
}
