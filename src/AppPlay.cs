/*
 * Plays a file whose name ends in "wav" (any case) without waiting for playback. Other names are
 * ignored, and load or play errors are swallowed.
 */
using System;

namespace EmailNotify
{
    class AppPlay
    {
        public static void PlayWav(string filepath)
        {
            try
            {
                if (filepath.ToLower().EndsWith("wav"))
                {
                    System.Media.SoundPlayer p = new System.Media.SoundPlayer();
                    p.SoundLocation = filepath;
                    p.Load();
                    p.Play();
                }
            }
            catch
            {
            }
        }
    }
}
