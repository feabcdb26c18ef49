/*
 * Cycles the sound effect and music volumes, held on the ScreenManager as 0 to 1, through eleven
 * levels. Level rounds a volume to 0–10 for the entry text, and NextVolume adds one and wraps: 1.0
 * gives level 10, then (10 + 1) % 11 = 0, so volume 0; 0.3 gives 4, so 0.4. Each selection stores
 * the new volume, applies it to its audio output and rewrites both texts.
 */
#region Using Statements
using System;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// The options popup: the sound effect and music levels, from 0 to 10. Each press of A steps
    /// a level up, wrapping to 0, and applies it at once.
    /// </summary>
    class OptionsMenuScreen : MenuScreen
    {
        MenuEntry soundFxMenuEntry = new MenuEntry(Strings.SoundFx);
        MenuEntry musicMenuEntry = new MenuEntry(Strings.Music);

        public OptionsMenuScreen() : base(Strings.menuOptions)
        {
            IsPopup = true;

            soundFxMenuEntry.Selected += SoundFxMenuEntrySelected;
            musicMenuEntry.Selected += MusicMenuEntrySelected;

            MenuEntries.Add(soundFxMenuEntry);
            MenuEntries.Add(musicMenuEntry);
        }

        public override void LoadContent()
        {
            // The texts are set here and not in the constructor because AddScreen assigns
            // ScreenManager only just before it calls LoadContent.
            SetMenuEntryText();
        }

        void SetMenuEntryText()
        {
            soundFxMenuEntry.Text = Strings.SoundFx + Level(ScreenManager.userOptionsVolSoundFx);
            musicMenuEntry.Text = Strings.Music + Level(ScreenManager.userOptionsVolMusic);
        }

        static int Level(float volume)
        {
            // Rounding keeps float drift, such as 0.70000005 from repeated tenths, from dropping a
            // level.
            return (int)Math.Round(volume * 10);
        }

        static float NextVolume(float volume)
        {
            return (Level(volume) + 1) % 11 / 10f;
        }

        void SoundFxMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.userOptionsVolSoundFx = NextVolume(ScreenManager.userOptionsVolSoundFx);
            ScreenManager.AudioObjects.audioEngine.GetCategory("Default").SetVolume(ScreenManager.userOptionsVolSoundFx);
            SetMenuEntryText();
        }

        void MusicMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.userOptionsVolMusic = NextVolume(ScreenManager.userOptionsVolMusic);
            ScreenManager.music.Volume = ScreenManager.userOptionsVolMusic;
            SetMenuEntryText();
        }
    }
}
