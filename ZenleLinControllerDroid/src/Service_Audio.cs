/*
 * A bound service that plays tracks from the device's media store. A client binds, gets this
 * service from ServiceBinder, and calls PlaySong with a media-store id. PlaySong resets the
 * player, points it at that track's content URI and prepares it asynchronously; playback starts
 * when OnPrepared fires. One MediaPlayer is created in OnCreate and released in OnDestroy.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;

using Android.Database;
using Android.Runtime;
using Android.Net;
using Android.Provider;
using Android.Content.PM;

namespace ZenleLin_Controller_Droid
{
    [Service(Name = "zenlelin.ZenleLin_Controller.Service_Audio")]
    public class Service_Audio : Service, MediaPlayer.IOnPreparedListener,
        MediaPlayer.IOnErrorListener, MediaPlayer.IOnCompletionListener
    {
        MediaPlayer player;
        List<string> songs;
        int songPos;

        public override void OnCreate()
        {
            base.OnCreate();

            songPos = 0;
            player = new MediaPlayer();
            // Listeners are registered once here; every later song reuses this same player.
            initMusicPlayer();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            player.Release();
        }

        //initialize the music player
        public void initMusicPlayer()
        {
            player.SetAudioStreamType(Stream.Music);
            //set player event listeners
            player.SetOnPreparedListener(this);
            player.SetOnCompletionListener(this);
            player.SetOnErrorListener(this);
        }
        //pass song list
        public void SetList(List<string> ListPassed)
        {
            songs = ListPassed;
        }

        
        public override IBinder OnBind(Intent intent)
        {
            // Each bind returns a new binder, but every binder holds this same service instance.
            return new ServiceBinder(this);
        }

        public void PlaySong(long songID)
        {
            // songID is a row id in the external audio table; appending it gives that track's
            // content URI.
            Android.Net.Uri trackUri = ContentUris.WithAppendedId(
                MediaStore.Audio.Media.ExternalContentUri, songID);
            // Back to idle first: a player that has played or prepared a song takes no new source.
            player.Reset();
            try
            {
                player.SetDataSource(ApplicationContext, trackUri);
            }
            catch (System.Exception e)
            {
                // A source that cannot be opened is only written to the console; the player stays
                // reset and nothing plays.
                System.Console.WriteLine(e.Message);
                return;
            }
            // Playback starts only from OnPrepared.
            player.PrepareAsync();
        }
        public void OnCompletion(MediaPlayer mp)
        {
        }

        public bool OnError(MediaPlayer mp, [GeneratedEnum] MediaError what, int extra)
        {
            // Returning true marks the error as handled, so MediaPlayer does not also call
            // OnCompletion.
            return true;
        }
        public void OnPrepared(MediaPlayer mp)
        {
            //start playback
            mp.Start();
        }
    }

    /// <summary>
    /// Lets a client in the same process reach the service object through the IBinder it received
    /// when binding.
    /// </summary>
    public class ServiceBinder : Binder
    {
        Service_Audio service;

        public ServiceBinder(Service_Audio service)
        {
            this.service = service;
        }

        public Service_Audio GetService()
        {
            return service;
        }
    }
}
