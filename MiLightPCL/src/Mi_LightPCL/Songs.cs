/*
 * Holds songs as records of a 64-bit ID, artist, album and title; Songs is a List of them with no
 * members of its own.
 */
using System;
using System.Collections.Generic;

namespace Mi_LightPCL
{
    public class Song
    {
        public Song(Int64 IDPassed, String ArtistPassed, String AlbumPassed, String TitlePassed)
        {
            ID = IDPassed;
            Artist = ArtistPassed;
            Album = AlbumPassed;
            Title = TitlePassed;
        }

        public Int64 ID { get; set; }
        public String Artist { get; set; }
        public String Album { get; set; }
        public String Title { get; set; }
    }

    public class Songs : List<Song>
    {
    }
}
