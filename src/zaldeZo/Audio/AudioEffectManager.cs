/*
 * Loads eight pickup sounds and plays them as short-lived instances, keeping a list of the ones it
 * has started. LoadContent must run before any play call, because it creates the content manager,
 * the sound array and the instance list. Every play first disposes instances that have stopped. If
 * the cap is still reached, it stops and disposes the oldest tracked instance. Only then does it
 * start the new one, at full volume or silent depending on the stored sound setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using PRIROVEX.Storage;

namespace zaldeZo.Audio
{
    public class AudioEffectManager
    {
        /// <summary>
        /// Cap on tracked instances, so at most 12 sounds started here play at the same time.
        /// </summary>
        private const int MB_MAX_EFFECT_PLAYING = 12;
        private static ContentManager Content;
        private static List<SoundEffectInstance> effectsPlaying;

        private static SoundEffect WinSfx;
        private static SoundEffect LooseSfx;
        private static SoundEffect BtnSfx;
        private static SoundEffect ExplosionSfx;
        private static SoundEffect snd1;
        private static SoundEffect snd2;
        private static SoundEffect snd3;
        private static SoundEffect snd4;
        private static SoundEffect snd5;
        private static SoundEffect snd6;
        private static SoundEffect snd7;
        private static SoundEffect snd8;

        private static SoundEffect[] pickfx;

        public static void LoadContent(GameServiceContainer Services)
        {
            Content = new ContentManager(Services, "Content/snd");
            snd1 = Content.Load<SoundEffect>("snd1");
            snd2 = Content.Load<SoundEffect>("snd2");
            snd3 = Content.Load<SoundEffect>("snd3");
            snd4 = Content.Load<SoundEffect>("snd4");
            snd5 = Content.Load<SoundEffect>("snd5");
            snd6 = Content.Load<SoundEffect>("snd6");
            snd7 = Content.Load<SoundEffect>("snd7");
            snd8 = Content.Load<SoundEffect>("snd8");
            // The array position is the pickup count: index 0 holds snd1 and index 7 holds snd8.
            pickfx = new SoundEffect[8] { snd1, snd2, snd3, snd4, snd5, snd6, snd7, snd8 };
            effectsPlaying = new List<SoundEffectInstance>();
        }

        public static void UnLoadContent()
        {
            Content.Unload();
        }

        public static void PlayCollectStar()
        {

        }

        /// <summary>
        /// Cnt indexes pickfx directly, so only 0 to 7 are valid; for example, 3 plays snd4, and 8
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static void PlayCollectStar(int Cnt)
        {
            PlayEffet(pickfx[Cnt]);
        }

        public static void PlayWin()
        {

        }

        public static void PlayLoose()
        {

        }

        public static void PlayButton()
        {

        }

        public static void PlayExplosion()
        {
        }

        private static void PlayEffet(SoundEffect SoundEffect)
        {
            PlayEffet(SoundEffect, 0);
        }

        private static void PlayEffet(SoundEffect SoundEffect, float pitch)
        {
            // Purging first means finished instances do not count toward the cap and do not force
            // a live sound to be cut.
            PurgeEffects();

            if (effectsPlaying.Count >= MB_MAX_EFFECT_PLAYING)
            {
                // Instances are appended in play order, so First is the oldest one still tracked.
                SoundEffectInstance effToReplace = effectsPlaying.First();
                effectsPlaying.Remove(effToReplace);
                effToReplace.Stop();
                effToReplace.Dispose();
            }

            SoundEffectInstance SoundEffectInstance = SoundEffect.CreateInstance();

            // When sound is off, the instance still plays and is tracked at volume 0, so it still
            // counts toward the cap.
            SoundEffectInstance.Volume = DataStore.IsSoundActive() ? 1 : 0;

            SoundEffectInstance.Play();
            SoundEffectInstance.Pitch = pitch;
            effectsPlaying.Add(SoundEffectInstance);
        }

        private static void PurgeEffects()
        {
            // Stopped instances are gathered first because removing from effectsPlaying inside its
            // own foreach would throw InvalidOperationException.
            List<SoundEffectInstance> effectToDelete = new List<SoundEffectInstance>();

            foreach (SoundEffectInstance eff in effectsPlaying)
            {
                if (SoundState.Stopped.Equals(eff.State))
                {
                    effectToDelete.Add(eff);
                }
            }

            foreach (SoundEffectInstance eff in effectToDelete)
            {
                effectsPlaying.Remove(eff);
                eff.Dispose();
            }
        }
    }
}
