/*
 * Feeds the alarm dialog's ringtone spinner from a list of songs. The collapsed spinner shows the
 * selected song's title prefixed with "Ringtone: ". The open list shows each song in an expanded
 * layout with its title and, when known, its artist and album.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Database;
using Android.Provider;
using Android.Widget;

using Mi_LightPCL;

namespace ZenleLin_Controller_Droid
{
    class Adapter_SongList : ArrayAdapter
    {

        private readonly Context Context;
        private List<Song> Songs;
        private LayoutInflater Inflater;

        public Adapter_SongList(Context context, int textViewResourceId, List<Song> songs, LayoutInflater inflater) : base(context, textViewResourceId, songs)
        {
            this.Context = context;
            this.Inflater = inflater;
            this.Songs = songs;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;

            if (view == null)
            {
                view = this.Inflater.Inflate(Resource.Layout.Listview_SongItem, null);
				// Titles over 35 characters are cut to their first 35 and given "...": Remove(35)
				// drops everything from index 35 on, so a 40-character title shows as 35
				// characters plus the ellipsis.
				if (Songs[position].Title.Length > 35)
				{
					view.FindViewById<TextView>(Resource.Id.textViewSongItemTitle).Text = "Ringtone: " + Songs[position].Title.Remove(35) + "...";
				}
				else
				{
					view.FindViewById<TextView>(Resource.Id.textViewSongItemTitle).Text = "Ringtone: " + Songs[position].Title;
				}
            }
            return view;
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
			View view = this.Inflater.Inflate(Resource.Layout.Listview_SongItem_Expanded, null);
			view.FindViewById<TextView>(Resource.Id.textViewSongItemTitle).Text = Songs[position].Title;
            // The artist line is filled when either field has text, so with only an album it reads
            // " - " followed by the album.
            if (Songs[position].Artist != String.Empty || Songs[position].Album != String.Empty)
            {
                view.FindViewById<TextView>(Resource.Id.textViewSongItemArtist).Text = Songs[position].Artist + " - " + Songs[position].Album;
            }

            return view;
        }
    }
}
