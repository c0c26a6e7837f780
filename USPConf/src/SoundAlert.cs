/*
 * Plays an alert sound each time MarkModified is called. The sound is a custom WAV, the default
 * WAV, or the system asterisk. Each setter updates the shared settings and then calls
 * ReloadPlayer, so the player always matches the settings.
 */
using System;
using System.Media;

using USPConf;

internal class SoundAlert : IProgramStateStore
{
    private readonly TaringStepSoundSettings settings;
    private const string DefaultWavFileName = "TaringStep.wav";
    private SoundPlayer player;

    public SoundAlert()
    {
        settings = new TaringStepSoundSettings() { UseSystemSound = false };
        // With no custom file and UseSystemSound false, this starts with the default WAV.
        ReloadPlayer();
    }

    public void MarkModified()
    {
        if(player != null)
        {
            // If playing the file throws, for example because the file is missing or unreadable,
            // the system asterisk plays instead.
            try
            {
                player.Play();
            }
            catch (Exception)
            {
                SystemSounds.Asterisk.Play();
            }
        }
        else
        {
            // A null player means the system sound was chosen.
            SystemSounds.Asterisk.Play();
        }
    }

    public void EnableSystemSound()
    {
        settings.UseSystemSound = true;
        settings.CustomWavFileName = null;
        ReloadPlayer();
    }

    public void ClearCustomSound()
    {
        settings.UseSystemSound = false;
        settings.CustomWavFileName = null;
        ReloadPlayer();
    }

    public void SetCustomSound(string fileName)
    {
        settings.UseSystemSound = false;
        settings.CustomWavFileName = fileName;
        ReloadPlayer();
    }

    private void ReloadPlayer()
    {
        // The old player is released before it is replaced.
        player?.Dispose();
        player = null;
        // A custom file takes precedence over UseSystemSound.
        if (!string.IsNullOrWhiteSpace(settings.CustomWavFileName))
        {
            player = new SoundPlayer(settings.CustomWavFileName);
        }
        else if (!settings.UseSystemSound)
        {
            player = new SoundPlayer(DefaultWavFileName);
        }
    }
}
