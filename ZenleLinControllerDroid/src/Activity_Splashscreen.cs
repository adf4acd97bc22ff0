using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Net;
using Android.Widget;

using Mi_LightPCL;

namespace ZenleLin_Controller_Droid
{
    /// <summary>
    /// NoHistory drops this screen from the back stack, so pressing back in the main activity never
    /// returns to the splash.
    /// </summary>
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class Activity_Splashscreen : Activity
    {
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Bridges are loaded before the network check so that the empty-list test below
            // reflects what was saved.
            Globals_Android.LoadBridges(this);

            ConnectivityManager connectivityManager = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
            if (connectivityManager.ActiveNetworkInfo != null && connectivityManager.ActiveNetworkInfo.IsConnected)
            {
                // If the list is empty then do an initialdiscovery in a new thread so it can keep timing out without holding off the app start
                if (Globals.ListOfBridges.Count == 0)
                {
                    if (connectivityManager.ActiveNetworkInfo.Type == ConnectivityType.Wifi)
                    {
                        // Discovery runs on a pool thread and is not awaited, so its timeouts
                        // never hold up the start; the flag only differs between Wi-Fi and mobile.
                        System.Threading.ThreadPool.QueueUserWorkItem(o => Discover.InitialDiscovery(true));
                    }
                    else if (connectivityManager.ActiveNetworkInfo.Type == ConnectivityType.Mobile)
                    {
                        System.Threading.ThreadPool.QueueUserWorkItem(o => Discover.InitialDiscovery(false));
                    }

                    // Give the Initial Discovery a head start before going to main
                    await Task.Delay(2000);
                }
                else
                {
                    // Update the IP of Bridges from the UDP Broadcast
                    await new Discover().UDPClientsUpdate();
                }
            }
            else
            {
                Globals_Android.DisplayToast(this, "Please Connect To A Wi-Fi Network", ToastLength.Long);
                await Task.Delay(2000);
            }


            // Reached on every path, including no network, so the app always opens after at most
            // the two-second wait.
            StartActivity(typeof(Activity_Main));
        }
    }
}
