/*
 * Main Android screen, which shows known bridges in a two-group expandable list and keeps their
 * connection state current while the activity is in the foreground. OnCreate builds the views and
 * starts a short fade-in on a pool thread. OnResume starts a blocking polling loop on another pool
 * thread. That loop picks UDP discovery, TCP discovery or marking bridges offline from the active
 * network type, and marshals every list refresh back to the UI thread. The polling loop is stopped
 * before navigating away or pausing by clearing runUpdateBridges, and the shared bridge state
 * lives in Globals.ListOfBridges, which the adapter, the poller and the click handlers all read.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.App;
using Android.Widget;

using System.Collections.Generic;
using Android.Views;
using Android.Views.Animations;
using Mi_LightPCL;
using System.Net.Sockets;
using System.Threading;

namespace ZenleLin_Controller_Droid
{
    [Activity(Icon = "@mipmap/ic_launcher", ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class Activity_Main : Xamarin.Forms.Platform.Android.FormsApplicationActivity
    {
        //UI Stuff
        ExpandableListView bridgelist;
        /// <summary>
        /// Adapter over the shared bridge list; NotifyDataSetChanged on it must run on the UI
        /// thread, which is why the poller wraps every call in RunOnUiThread.
        /// </summary>
        Adapter_BridgeList adapter;
        Button AddControllerButton;
        /// <summary>
        /// Written from the UI thread and read by the pool-thread poller between its sleeps; false
        /// makes the current loop exit at its next check.
        /// </summary>
        bool runUpdateBridges = true;
        /// <summary>
        /// Counter of poll loops started; each loop keeps its own number and ends once a newer loop
        /// has incremented this.
        /// </summary>
        int pollRuns = 0;

        /// <summary>
        /// Instance used by the poller for incremental UDP updates and TCP checks; manual discovery
        /// instead calls the static Discover.UDPClients.
        /// </summary>
        Discover discover = new Discover();

        //Defaults & States
        bool discovering = false;

        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);
            Xamarin.Forms.Forms.Init(this, bundle);
            // The Forms application is loaded first, then SetContentView below puts the native
            // layout in place, and every FindViewById in this activity resolves against that
            // layout.
            LoadApplication(new ZenleLin_Controller.App());

            // New sessions start with the all-zones selection.
            Globals.LastZoneSelected = ZoneID.All;

            SetContentView(Resource.Layout.Layout_Droid_Main);

            //Activity Buttons
            bridgelist = FindViewById<ExpandableListView>(Resource.Id.listview_bridges);
            adapter = new Adapter_BridgeList(this);
            bridgelist.SetAdapter(adapter);
            bridgelist.ChildClick += bridgelist_ItemClick;
            // Both groups are expanded only after SetAdapter, since expanding needs the adapter to
            // supply the groups.
            bridgelist.ExpandGroup(0);
            bridgelist.ExpandGroup(1);
            AddControllerButton = FindViewById<Button>(Resource.Id.button_addcontroller);
            AddControllerButton.Click += addControllerButton_Click;

            //Start Background Task to run Animations
            System.Threading.ThreadPool.QueueUserWorkItem(async (Play) => await PlayAnimations());

        }

        protected override void OnResume()
        {
            base.OnResume();
            // UpdateBridges blocks with Thread.Sleep for its whole life, so it is queued on a pool
            // thread rather than run on the UI thread.
            System.Threading.ThreadPool.QueueUserWorkItem((o) => UpdateBridges());
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Bridges are saved on every pause, before polling is told to stop.
            Globals_Android.SaveBridges(this);
            runUpdateBridges = false;
        }

        public async Task PlayAnimations()
        {
            Animation BridgeListAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.transition_fadeoutdown);
            Animation AddControllerAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.transition_fadeoutup);

            // The animations are loaded on the calling pool thread, but all view changes are
            // posted to the UI thread.
            this.RunOnUiThread(() =>
            {
                //Set Items To Invisible
                bridgelist.Alpha = 0f;
                AddControllerButton.Alpha = 0f;

                //Run Animation
                bridgelist.StartAnimation(BridgeListAnimation);
                AddControllerButton.StartAnimation(AddControllerAnimation);
            });

            // Views go back to full alpha and visible after 200 ms, which is taken as the
            // animation length.
            await Task.Delay(200); //Wait for AnimationSet(s) to Complete
            this.RunOnUiThread(() =>
            {
                //Set Items to visible
                bridgelist.Alpha = 1f;
                AddControllerButton.Alpha = 1f;

                //Change Visibility
                bridgelist.Visibility = ViewStates.Visible;
                AddControllerButton.Visibility = ViewStates.Visible;
            });

        }

        /// <summary>
        /// async void so it can await discovery calls; exceptions inside the loop are caught per
        /// iteration, so one failed pass does not end polling.
        /// </summary>
        private async void UpdateBridges()
        {
            // Makes the offline reset in the disconnected branch happen once per disconnection:
            // connected passes set it true again, and the first disconnected pass clears it after
            // marking everything offline.
            bool resetBridges = true;
            // OnPause, or opening the controller, setup or shop screens, clears this flag to end
            // the loop. Setting it here lets a resumed activity start polling again; a loop of an
            // earlier resume still in one of its sleeps then sees a newer run and ends.
            runUpdateBridges = true;
            int run = ++pollRuns;
            // Initial 2 s delay before the first poll after resume.
            System.Threading.Thread.Sleep(2000);

            while (runUpdateBridges && run == pollRuns)
            {

                try
                {

                    ConnectivityManager cm = (ConnectivityManager)GetSystemService(Context.ConnectivityService);

                    // Connectivity is re-read every pass, so switching between Wi-Fi, mobile data
                    // and no network is picked up within one cycle.
                    if (cm.ActiveNetworkInfo != null && cm.ActiveNetworkInfo.IsConnected)
                    {
                        resetBridges = true;

                        //UDP/WIFI Connections
                        if (cm.ActiveNetworkInfo.Type == ConnectivityType.Wifi)
                        {

                            //Discover New Bridges
                            if (await discover.UDPClientsUpdate())
                            {
                                this.RunOnUiThread(() =>
                                {
                                    adapter.NotifyDataSetChanged();
                                });
                                System.Threading.Thread.Sleep(1000);
                            }

                            //Check Bridges Not Connected By Wifi
                            if (Globals.ListOfBridges.BridgesNotConnectedByWifi().Count() > 0 && cm.ActiveNetworkInfo.IsConnected == true)
                            {

                                if (await discover.TCPClients())
                                {
                                    this.RunOnUiThread(() =>
                                    {
                                        adapter.NotifyDataSetChanged();
                                    });

                                    System.Threading.Thread.Sleep(1000);
                                }
                            }
                        }

                        //TCP/3G Connections
                        else if (cm.ActiveNetworkInfo.Type == ConnectivityType.Mobile)
                        {

                            //Move all UDP/Wifi connections to GPRS/TCP
                            if (Globals.ListOfBridges.BridgesConnectedByWifi().Count() > 0)
                            {
                                // On mobile data, Wi-Fi-connected bridges cannot be reached
                                // locally, so they are marked offline before the TCP pass.
                                Globals.ListOfBridges.SetAllWifiBridgesOffline();
                                this.RunOnUiThread(() =>
                                {
                                    adapter.NotifyDataSetChanged();
                                });
                                System.Threading.Thread.Sleep(1000); //Wait for an update
                            }

                            if (await discover.TCPClients())
                            {
                                this.RunOnUiThread(() =>
                                {
                                    adapter.NotifyDataSetChanged();
                                });

                                System.Threading.Thread.Sleep(1000);
                            }
                        }

                        // continue still runs the finally block, so every connected pass waits the
                        // 2 s too; a pass that changed the list waits 1 s more per change.
                        continue;
                    }
                    else
                    {

                        if (resetBridges)
                        {
                            resetBridges = false;
                            Globals.ListOfBridges.SetAllBridgesOffline();
                            this.RunOnUiThread(() =>
                            {
                                adapter.NotifyDataSetChanged();
                            });

                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are only logged; the list is still refreshed in case state changed
                    // partway through the pass.
                    Console.WriteLine(ex);
                    this.RunOnUiThread(() =>
                   {
                       adapter.NotifyDataSetChanged();
                   });
                    System.Threading.Thread.Sleep(1000);
                }
                finally
                {
                    // Fixed 2 s pause between passes on every path, including after an exception.
                    System.Threading.Thread.Sleep(2000);
                }
            }
        }

        private void addControllerButton_Click(object sender, EventArgs e)
        {
            FragmentTransaction ftx = FragmentManager.BeginTransaction();
            Dialog_NewController controller = new Dialog_NewController();
            controller.Show(ftx, "dialog fragment");
            // Dialog events are forwarded to this activity's handlers; the dialog raises them
            // after Show, so wiring them afterwards still works.
            controller.ConfigureClicked += (obj, ev) => configureButton_Click(obj, ev);
            controller.RefreshClicked += (obj, ev) => discoverButton_Click(obj, ev);
            controller.StoreClicked += (obj, ev) => storeButton_Click(obj, ev); ;
        }

        private async void discoverButton_Click(object sender, EventArgs e)
        {

            if (discovering)
                return;
            discovering = true;

            //Set Common Discovery UI features
            Globals_Android.DisplayToast(this, "Discovering...", ToastLength.Short);

            try
            {
                // New bridges are counted as the list size after discovery minus the size before,
                // for example 3 before and 5 after gives "2 Controller(s) Discovered".
                int bridgesFound = Globals.ListOfBridges.Count();

                //Start Discovery
                await Discover.UDPClients();

                bridgesFound = Globals.ListOfBridges.Count() - bridgesFound;

                Globals_Android.DisplayToast(this, bridgesFound + " Controller(s) Discovered", ToastLength.Short);

                // The await resumes on the UI thread here, so the adapter and list are touched
                // directly without RunOnUiThread.
                adapter.NotifyDataSetChanged();
                bridgelist.ExpandGroup(0);
                bridgelist.ExpandGroup(1);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error Occured Whilst Discovering: " + ex.Message);
            }
            finally
            {
                // Cleared in finally so a failed discovery does not block later taps.
                discovering = false;
            }

        }

        private void configureButton_Click(object sender, EventArgs e)
        {
            // Polling is stopped before leaving; OnResume starts a fresh loop when this activity
            // returns.
            runUpdateBridges = false;
            var intent = new Intent(this, typeof(Activity_Configuration));
            StartActivity(intent);
        }

        private void storeButton_Click(object sender, EventArgs e)
        {
            runUpdateBridges = false;
            FragmentTransaction ftx = FragmentManager.BeginTransaction();
            Dialog_ListSelector storeList = new Dialog_ListSelector() { activity = this };
            storeList.ListItems = new List<string>() { "Lamp Outlet", "Homeware Direct", "Amazon UK", "Amazon France", "Amazon Italy", "Amazon Germany", "Amazon Spain" };
            storeList.Title = "Select store:";
            storeList.Show(ftx, "dialog fragment");
            storeList.ListClicked += (obj, ev) =>
            {
                var intent = new Intent();
                // ev.Position indexes ListItems above, so each case number must stay in step with
                // the order of the store names in that list.
                switch (ev.Position)
                {
                    case 0:
                        intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://www.lampoutlet.example"));
                        break;
                    case 1:
                        intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://www.homeware-direct.example/search?q=zenlelin"));
                        break;
                    case 2:
                        intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://www.amazon.co.uk/s/ref=nb_sb_noss?url=me%3DSELLER_ID&field-keywords=zenlelin"));
                        break;
                    case 3:
                        intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://www.amazon.fr/s/ref=nb_sb_noss/278-5790299-8328308?__mk_fr_FR=%C3%85M%C3%85%C5%BD%C3%95%C3%91&url=me%3DSELLER_ID&field-keywords=zenlelin"));
                        break;
                    case 4:
                        intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://www.amazon.it/s/ref=nb_sb_noss?__mk_it_IT=%C3%85M%C3%85%C5%BD%C3%95%C3%91&url=me%3DSELLER_ID&field-keywords=zenlelin"));
                        break;
                    case 5:
                        intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://www.amazon.de/s/ref=nb_sb_noss/276-1592251-9638940?__mk_de_DE=%C3%85M%C3%85%C5%BD%C3%95%C3%91&url=me%3DSELLER_ID&field-keywords=zenlelin"));
                        break;
                    case 6:
                        intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://www.amazon.es/s/ref=nb_sb_noss?__mk_es_ES=%C3%85M%C3%85%C5%BD%C3%95%C3%91&url=me%3DSELLER_ID&field-keywords=zenlelin"));
                        break;
                }
                StartActivity(intent);
            };
        }



        private void bridgelist_ItemClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {

            // Group 0 is selectable; a tap on any other group's child just shows the offline
            // toast.
            if (e.GroupPosition == 0)
            {

                var intent = new Intent(this, typeof(Activity_Controller));

                int position = e.ChildPosition;
                // Must match the ordering the adapter uses for display: OrderBy on a bool puts
                // false first, so online bridges come before offline ones, each sorted by Name.
                List<Bridge> sortedList = Globals.ListOfBridges.OrderBy(o => o.Connected == Bridge.ConnectedState.offline).ThenBy(o => o.Name).ToList();
                string bridgeSelected = sortedList[position].MACID;
                // The displayed position is mapped through the MACID back to the index in the
                // unsorted global list. For example, with [A offline, B online, C online], the
                // sorted list is [B, C, A], so child 1 is C and index 2 is sent.
                int indexSelected = Globals.ListOfBridges.FindIndex(o => o.MACID == bridgeSelected);

                intent.PutExtra("BridgeIndexSelected", indexSelected);

                runUpdateBridges = false;
                StartActivity(intent);
            }
            else
            {
                Globals_Android.DisplayToast(this, "Device Is Currently Offline", ToastLength.Short);
            }
        }
    }
}
