/*
 * Runs a two-stage setup screen. First it lists nearby bridge hotspots found by repeated Wi-Fi
 * scans. Once one is picked, the phone joins that hotspot and the screen lists the networks that
 * Networks reports, so the controller can be linked to one of them. The two nested receivers share
 * state with the activity: one fills the first-stage list from scan results, and the other signals
 * the static AutoResetEvent when the phone reaches the SSID that a connect method has armed. Long
 * work runs on thread-pool threads and UI changes go through RunOnUiThread. currentStage decides
 * which receiver the lifecycle methods register and unregister, and a successful link records the
 * bridge and opens Activity_Main.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net.Wifi;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Mi_LightPCL;

using System.Threading;
using Android.Net;

namespace ZenleLin_Controller_Droid
{
    [Activity(Theme = "@style/Theme.BridgeController", ScreenOrientation = ScreenOrientation.Portrait)]
    public class Activity_Configuration : Activity
    {
        /// <summary>
        /// Loop flag for SearchConnections, which stops once this is true. OnPause sets it to true
        /// so a running search ends at its next check and shows no failure toast.
        /// </summary>
        private bool SearchSuccessful = false;

        List<string> WifiNames = new List<string>();

        /// <summary>
        /// Keeps CheckWifiConnections scanning; once cleared, that loop exits within one 5 s sleep.
        /// </summary>
        private bool checkWifiConnections = true;

        /// <summary>
        /// Kept wrapped in double quotes so it matches WifiConfiguration.Ssid values directly in
        /// ConnectToBridge; the quotes are stripped before the bridge is stored in
        /// Globals.ListOfBridges.
        /// </summary>
        private string bridgeSsid;

        private ListView mListView;

        /// <summary>
        /// Bridge-stage receiver; its WifiNames list is also what a row click indexes into.
        /// </summary>
        public WifiScanReceiver mWifiScanReceiver = new WifiScanReceiver();
        /// <summary>
        /// Network-state receiver whose SSID field arms the connect signal used by ConnectToBridge
        /// and ConnectToWifi.
        /// </summary>
        public WifiScanReceiver mWifiChangeScanReceiver = new WifiScanReceiver();

        /// <summary>
        /// Static so the nested receiver can Set it without a reference to the activity; reset
        /// after each wait so a late signal can't satisfy the next wait.
        /// </summary>
        private static AutoResetEvent WifiConnectionEstablished = new AutoResetEvent(false);

        /// <summary>
        /// Holds only the most recent loading dialog, since each ShowLoadingSymbol call replaces
        /// it; CancelLoadingSymbol dismisses this one.
        /// </summary>
        private Dialog_Loading LoadingDialog;

        public enum ConfigurationStage
        {
            choseBridge,

            choseWifi
        }

        public WifiManager mWifiManager;

        /// <summary>
        /// Starts as choseBridge, the enum's default value, and moves to choseWifi once a bridge
        /// row is clicked.
        /// </summary>
        ConfigurationStage currentStage;

        /// <summary>
        /// Wires both receivers, starts the scan loop and sets up the refresh and row-click
        /// handlers that drive the stage change.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_configuration);

            mListView = FindViewById<ListView>(Resource.Id.ListViewWifi);

            mWifiManager = (WifiManager)GetSystemService(Context.WifiService);

            // Wi-Fi must be on for StartScan and the scan-results broadcast to produce anything.
            mWifiManager.SetWifiEnabled(true);

            // The receivers have no link to the activity, so they are handed the activity, list
            // view and WifiManager they use in OnReceive.
            mWifiScanReceiver.activity = this;
            mWifiScanReceiver.mListView = mListView;
            mWifiScanReceiver.mWifiManager = mWifiManager;

            mWifiChangeScanReceiver.activity = this;
            mWifiChangeScanReceiver.mListView = mListView;
            mWifiChangeScanReceiver.mWifiManager = mWifiManager;

            ThreadPool.QueueUserWorkItem(Scan =>
            {
                RegisterReceiver(mWifiScanReceiver, new IntentFilter(WifiManager.ScanResultsAvailableAction));
            });

            ThreadPool.QueueUserWorkItem(Scan =>
            {
                RegisterReceiver(mWifiChangeScanReceiver, new IntentFilter(WifiManager.NetworkStateChangedAction));
            });

            // CheckWifiConnections blocks in a sleep loop, so it runs on its own pool thread.
            ThreadPool.QueueUserWorkItem(CheckWifi =>
            {
                CheckWifiConnections();
            });

            TextView ConfigurationInstructions = FindViewById<TextView>(Resource.Id.textViewInstructions);

            ImageButton RefreshButton = FindViewById<ImageButton>(Resource.Id.imageButtonRefresh);

            // Refresh does nothing in the bridge stage; the button is only made visible when the
            // stage switches to choseWifi.
            RefreshButton.Click += (o, e) =>
            {
                if (currentStage == ConfigurationStage.choseWifi)
                {
                    RunOnUiThread(() => {
                        mListView.Adapter = null;
                    });

                    RunOnUiThread(() => {
                        Globals_Android.DisplayToast(this, "Scanning Available Networks For Your Controller");
                    });

                    ThreadPool.QueueUserWorkItem(async Search =>
                    {
                        await SearchConnections();
                    });
                }
            };

            // The clicked position indexes a different list per stage: the receiver's sorted
            // WifiNames for bridges, and Networks.ListOfNetworks, the list given to
            // Adapter_ConfigurationNetworks, for networks.
            mListView.ItemClick += (o, e) =>
            {
                switch (currentStage)
                {
                    case ConfigurationStage.choseBridge:

                        try
                        {
                            // Example: a row showing X becomes "\"X\"", the quoted form Android
                            // uses for configured SSIDs.
                            bridgeSsid = "\"" + mWifiScanReceiver.WifiNames[e.Position] + "\"";

                            ConfigurationInstructions.Text = "Select which Network you would like to associate this controller with:";

                            RunOnUiThread(() =>
                            {
                                Globals_Android.DisplayToast(this, "Scanning Available Networks For Your Controller");
                            });

                            // Stopping the scan loop and the scan receiver keeps new scan results
                            // from refilling the list with bridge names during the second stage.
                            checkWifiConnections = false;

                            UnregisterReceiver(mWifiScanReceiver);

                            mListView.Adapter = null;

                            // The search goes through the bridge, so it starts once the phone
                            // has joined the bridge.
                            ThreadPool.QueueUserWorkItem(async Connect =>
                            {
                                await ConnectToBridge(bridgeSsid);
                                await SearchConnections();
                            });

                            RefreshButton.Visibility = ViewStates.Visible;

                            currentStage = ConfigurationStage.choseWifi;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }

                        break;

                    case ConfigurationStage.choseWifi:

                        try
                        {
                            string ssid = Networks.ListOfNetworks[e.Position].SSID;
                            string securityType = Networks.ListOfNetworks[e.Position].SecurityType;

                            // Secure networks first ask for a password through
                            // Dialog_Configuration; open networks are linked straight away with an
                            // empty password.
                            if (Networks.ListOfNetworks[e.Position].Secure)
                            {
                                FragmentTransaction ft = FragmentManager.BeginTransaction();
                                Dialog_Configuration bridgeDialog = new Dialog_Configuration();

                                bridgeDialog.name = ssid;

                                // Show the dialog.
                                bridgeDialog.Show(ft, "dialog fragment");

                                // The handlers are attached after Show, which works because they
                                // only run when a dialog button is pressed.
                                bridgeDialog.DialogConfirmed += (obj, ev) =>
                                {
                                    ShowLoadingSymbol();

                                    ThreadPool.QueueUserWorkItem(Link =>
                                    {
                                        TestPassword(ssid, securityType, bridgeDialog.password);
                                    });
                                };

                                // Cancelling clears the list and searches again, so the network
                                // list is rebuilt.
                                bridgeDialog.DialogCancelled += (obj, ev) =>
                                {
                                    CancelLoadingSymbol();

                                    RunOnUiThread(() =>  {
                                        mListView.Adapter = null;
                                    });

                                    ThreadPool.QueueUserWorkItem(Search =>
                                    {
                                        SearchConnections();
                                    });

                                };
                            }
                            else
                            {
                                // Clears the list and shows progress before linking on a pool
                                // thread.
                                ShowLoadingSymbol();

                                RunOnUiThread(() =>
                                {
                                    mListView.Adapter = null;
                                });

                                RunOnUiThread(() =>
                                {
                                    Globals_Android.DisplayToast(this, "Attempting To Connect Controller To Network");
                                });

                                ThreadPool.QueueUserWorkItem(Link =>
                                {
                                    LinkBridgeToOpenNetwork(ssid, securityType);
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }

                        break;
                }
            };
        }

        /// <summary>
        /// In the bridge stage it restarts scanning and the scan receiver; in the network stage it
        /// only re-registers the network-state receiver that the connect waits depend on.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            if (currentStage == ConfigurationStage.choseBridge)
            {
                SearchSuccessful = false;

                checkWifiConnections = true;

                Globals_Android.DisplayToast(this, "Searching For Controllers", ToastLength.Long);

                ThreadPool.QueueUserWorkItem(CheckWifi =>
                {
                    CheckWifiConnections();
                });

                ThreadPool.QueueUserWorkItem(Scan =>
                {
                    RegisterReceiver(mWifiScanReceiver, new IntentFilter(WifiManager.ScanResultsAvailableAction));
                });
            }
            else
            {
                ThreadPool.QueueUserWorkItem(Scan =>
                {
                    RegisterReceiver(mWifiChangeScanReceiver, new IntentFilter(WifiManager.NetworkStateChangedAction));
                });
            }
        }

        /// <summary>
        /// Stops both the search loop and the scan loop, then drops the receiver for the current
        /// stage; the empty catch absorbs the exception UnregisterReceiver throws for a receiver
        /// that is not registered.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();

            try
            {
                SearchSuccessful = true;

                checkWifiConnections = false;

                if (currentStage == ConfigurationStage.choseBridge)
                {
                    UnregisterReceiver(mWifiScanReceiver);
                }
                else
                {
                    UnregisterReceiver(mWifiChangeScanReceiver);
                }
            }
            catch { }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // OnPause leaves the network-change receiver registered in the bridge stage.
            try
            {
                UnregisterReceiver(mWifiChangeScanReceiver);
            }
            catch { }
        }

        /// <summary>
        /// Any LinkBridge result other than "Failed" or an empty string counts as success and is
        /// stored as the bridge's identifier. On failure the phone rejoins the bridge and searches
        /// again.
        /// </summary>
        public async void LinkBridgeToOpenNetwork(string ssid, string securityType)
        {
            string linkStatus = await Networks.LinkBridge(ssid, securityType, "");

            if (linkStatus != "Failed" && linkStatus != "")
            {
                // Configured SSIDs are quoted, so the plain ssid is wrapped before comparing; if
                // the phone already has this network saved, it is asked to connect back to it.
                var currentNetwork = mWifiManager.ConfiguredNetworks.FirstOrDefault(b => b.Ssid == "\"" + ssid + "\"");

                if (currentNetwork != null)
                {
                    mWifiManager.EnableNetwork(currentNetwork.NetworkId, true);
                }

                RunOnUiThread(() =>
                {
                    Globals_Android.DisplayToast(this, "Controller Successfully Configured", ToastLength.Long);
                });

                // Only adds the bridge if it is not already listed, so linking the same bridge
                // twice keeps one entry.
                Globals.ListOfBridges.AddIfNotExists(linkStatus, "", bridgeSsid.Replace("\"", ""));

                UnregisterReceiver(mWifiChangeScanReceiver);

                var intent = new Intent(this, typeof(Activity_Main));
                StartActivity(intent);
            }
            else
            {
                // The link failed, so the phone goes back to the bridge hotspot to offer the
                // network list again.
                CancelLoadingSymbol();

                RunOnUiThread(() =>
                {
                    Globals_Android.DisplayToast(this, "Configuration Failed");
                });
                await ConnectToBridge(bridgeSsid);
                await SearchConnections();
            }
        }

        /// <summary>
        /// Rejoins the bridge first, because TestPassword's ConnectToWifi moves the phone onto the
        /// target network before this runs.
        /// </summary>
        public async void LinkBridgeToSecureNetwork(string ssid, string securityType, string password)
        {
            RunOnUiThread(() =>
            {
                Globals_Android.DisplayToast(this, "Attempting To Connect Controller To Network");
            });

            await ConnectToBridge(bridgeSsid);

            string linkStatus = await Networks.LinkBridge(ssid, securityType, password);

            if (linkStatus != "Failed" && linkStatus != "")
            {
                var currentNetwork = mWifiManager.ConfiguredNetworks.FirstOrDefault(b => b.Ssid == "\"" + ssid + "\"");

                if (currentNetwork != null)
                {
                    mWifiManager.EnableNetwork(currentNetwork.NetworkId, true);
                }

                RunOnUiThread(() =>
                {
                    Globals_Android.DisplayToast(this, "Controller Successfully Configured");
                });

                Globals.ListOfBridges.AddIfNotExists(linkStatus, "", bridgeSsid.Replace("\"", ""));

                UnregisterReceiver(mWifiChangeScanReceiver);

                var intent = new Intent(this, typeof(Activity_Main));
                StartActivity(intent);
            }
            else
            {
                RunOnUiThread(() =>
                {
                    Globals_Android.DisplayToast(this, "Configuration Failed");
                });
                CancelLoadingSymbol();
                await SearchConnections();
            }
        }

        /// <summary>
        /// Checks the password by having the phone join the network itself before sending it to the
        /// controller; if the check fails, a confirmation dialog still lets the user link anyway.
        /// </summary>
        public async void TestPassword(string ssid, string securityType, string password)
        {
            RunOnUiThread(() =>
            {
                mListView.Adapter = null;
            });

            RunOnUiThread(() =>
            {
                Globals_Android.DisplayToast(this, "Attempting To Connect To Network");
            });

            // Passwords under 8 characters are rejected without a connection attempt, since a WPA
            // passphrase needs at least 8; the flow then returns to the bridge and searches again.
            if (password.Length < 8)
            {
                RunOnUiThread(() =>
                {
                    Globals_Android.DisplayToast(this, "Incorrect Password Length");
                });

                await Task.Delay(1000);

                await ConnectToBridge(bridgeSsid);

                CancelLoadingSymbol();

                RunOnUiThread(() =>
                {
                    Globals_Android.DisplayToast(this, "Scanning Available Networks For Your Controller");
                });

                await SearchConnections();

                return;
            }

            // ConnectToWifi returns true only when the receiver saw the phone connected to this
            // SSID within its 15 s wait.
            bool connectedToNetwork = await ConnectToWifi(ssid, password);

            if (connectedToNetwork == true)
            {
                LinkBridgeToSecureNetwork(ssid, securityType, password);
            }
            else
            {
                // Shows the typed password as the dialog title so the user can check it before
                // confirming.
                CancelLoadingSymbol();

                FragmentTransaction ft = FragmentManager.BeginTransaction();

                Dialog_Confirmation dialog = new Dialog_Confirmation();
                dialog.Cancelable = false;
                dialog.Title = password;
                dialog.Message = "We weren't able to confirm the validity of the given password. If you are certain it's correct please press the confirm button to continue.";

                // Show the dialog.
                dialog.Show(ft, "dialog fragment");

                dialog.DialogConfirmed += (obj, ev) =>
                {
                    ShowLoadingSymbol();
                    LinkBridgeToSecureNetwork(ssid, securityType, password);
                };

                // Declining the password returns the phone to the bridge and reloads the network
                // list.
                dialog.DialogCancelled += async (obj, ev) =>
                {
                    ShowLoadingSymbol();
                    await ConnectToBridge(bridgeSsid);

                    RunOnUiThread(() =>
                    {
                        Globals_Android.DisplayToast(this, "Scanning Available Networks For Your Controller");
                    });

                    CancelLoadingSymbol();

                    await SearchConnections();

                };
            }
        }

        /// <summary>
        /// Asks for a new scan every 5 s while the flag holds; the results arrive through the
        /// scan-results broadcast to mWifiScanReceiver, not from this method.
        /// </summary>
        public void CheckWifiConnections()
        {
            while (checkWifiConnections)
            {
                mWifiManager.StartScan();

                Thread.Sleep(5000);
            }
        }

        /// <summary>
        /// Shows the loading dialog, then polls Networks.SearchBridgeConnections until it succeeds
        /// or the time runs out, rebuilding the list from Networks.ListOfNetworks on each pass.
        /// </summary>
        public async Task SearchConnections()
        {
            ShowLoadingSymbol();

            SearchSuccessful = false;

            int timeElapsed = 0;

            // timeElapsed counts only the 500 ms delays, so there are at most 10 attempts (0, 500
            // … 4500), plus however long each call takes.
            while (!SearchSuccessful && timeElapsed < 5000)
            {
                SearchSuccessful = await Networks.SearchBridgeConnections();

                if (SearchSuccessful == true)
                {
                    CancelLoadingSymbol();
                }

                // The list is refreshed even after a failed attempt, so partial results from
                // Networks.ListOfNetworks are still shown.
                Adapter_ConfigurationNetworks networkAdapter = new Adapter_ConfigurationNetworks(this, Networks.ListOfNetworks);

                RunOnUiThread(() =>
                {
                    mListView.Adapter = networkAdapter;
                });

                await Task.Delay(500);

                timeElapsed += 500;
            }

            // Reached only after all attempts fail, unless OnPause set the flag to true first.
            if (!SearchSuccessful)
            {
                CancelLoadingSymbol();

                RunOnUiThread(() =>
                {
                    Globals_Android.DisplayToast(this, "Search Failed... Please ensure you are still connected to the zenlelin network");
                });
            }
        }

        /// <summary>
        /// Expects the quoted SSID. If the network is already current it returns at once; otherwise
        /// it enables the network, or adds an open one, and waits at most 1 + 10 + 2 s. It goes on
        /// after the 10 s wait whether or not the signal came, and any exception is only logged.
        /// </summary>
        public async Task ConnectToBridge(string ssid)
        {
            try
            {
                // Matches the stored Ssid exactly, quotes included.
                var existingNetworkToReconnect = mWifiManager.ConfiguredNetworks.FirstOrDefault(b => b.Ssid == ssid);

                if (existingNetworkToReconnect != null)
                {
                    if (existingNetworkToReconnect.StatusField != WifiStatus.Current)
                    {
                        // Arming the receiver with the SSID makes it Set the event on the matching
                        // connect; clearing it back to "" afterwards stops later connects from
                        // signalling.
                        mWifiChangeScanReceiver.SSID = ssid;

                        mWifiManager.EnableNetwork(existingNetworkToReconnect.NetworkId, true);

                        // The delay lets a Set from an earlier connection land before the wait.
                        // WaitOne caps the wait at 10 s, and Reset clears any Set that arrives
                        // late. The wait runs on a pool thread, so a caller on the UI thread stays
                        // free to take the connect broadcast.
                        await Task.Delay(1000);

                        await Task.Run(() => WifiConnectionEstablished.WaitOne(10000));

                        WifiConnectionEstablished.Reset();

                        mWifiChangeScanReceiver.SSID = "";

                        await Task.Delay(2000);
                    }
                }
                else
                {
                    // The phone has no saved profile for the bridge, so one is created.
                    var zenlelinConfiguration = new WifiConfiguration();

                    zenlelinConfiguration.Ssid = ssid;
                    // Key management None marks the new profile as an open network.
                    zenlelinConfiguration.AllowedKeyManagement.Set((int)KeyManagementType.None);

                    zenlelinConfiguration.StatusField = WifiStatus.Enabled;

                    var netId = mWifiManager.AddNetwork(zenlelinConfiguration);

                    mWifiChangeScanReceiver.SSID = ssid;

                    mWifiManager.EnableNetwork(netId, true);

                    await Task.Delay(1000);

                    await Task.Run(() => WifiConnectionEstablished.WaitOne(10000));

                    WifiConnectionEstablished.Reset();

                    mWifiChangeScanReceiver.SSID = "";

                    await Task.Delay(2000);
                }
            }
            catch (Exception e)
            {
               Console.WriteLine( e.Message);
            }
        }

        /// <summary>
        /// Adds a temporary WPA profile, waits up to 15 s for the receiver's signal, then removes
        /// the profile whether or not it connected. Any exception returns false.
        /// </summary>
        public async Task<bool> ConnectToWifi(string ssid, string password)
        {
            try
            {
                mWifiChangeScanReceiver.SSID = ssid;

                var wifiConfiguration = new WifiConfiguration
                {
                    Ssid = "\"" + ssid + "\"",
                    PreSharedKey = "\"" + password + "\"",
                    StatusField = WifiStatus.Enabled
                };

                var netId = mWifiManager.AddNetwork(wifiConfiguration);

                mWifiManager.EnableNetwork(netId, true);

                await Task.Delay(1000);

                // Blocks the calling thread directly instead of going through Task.Run.
                bool newNetworkSet = WifiConnectionEstablished.WaitOne(15000);

                WifiConnectionEstablished.Reset();

                mWifiChangeScanReceiver.SSID = "";

                // Only the temporary profile is removed; the result has already been captured in
                // newNetworkSet.
                mWifiManager.RemoveNetwork(netId);

                if (newNetworkSet)
                {
                    return true;
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        Globals_Android.DisplayToast(this, "Incorrect Password");
                    });
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Shows a dialog the user can't dismiss; it stays up until CancelLoadingSymbol dismisses
        /// the instance stored in LoadingDialog.
        /// </summary>
        public void ShowLoadingSymbol()
        {
            FragmentTransaction ft = FragmentManager.BeginTransaction();

            LoadingDialog = new Dialog_Loading();

            LoadingDialog.context = this;
            LoadingDialog.Cancelable = false;

            // Show the dialog.
            LoadingDialog.Show(ft, "dialog fragment");
        }

        /// <summary>
        /// Dismisses only the dialog made by the latest ShowLoadingSymbol call.
        /// </summary>
        public void CancelLoadingSymbol()
        {
            LoadingDialog.Dismiss();
        }

        /// <summary>
        /// A single class serves both registrations and branches on the intent action, so each
        /// instance only handles the action it was registered for.
        /// </summary>
        public class WifiScanReceiver : BroadcastReceiver
        {
            public WifiManager mWifiManager;
            public ListView mListView;
            Adapter_SimpleList adapter;

            public Activity activity;

            public IEnumerable<ScanResult> mScanResults;

            public List<string> WifiNames;

            /// <summary>
            /// An empty value disables the connect signal. The value is null until a connect method
            /// first sets it.
            /// </summary>
            public string SSID;

            public override void OnReceive(Context c, Intent intent)
            {
                if (intent.Action.Equals(WifiManager.ScanResultsAvailableAction))
                {
                    // Only hotspots whose SSID contains "zenlelin" are listed as bridges.
                    mScanResults = mWifiManager.ScanResults.Where(o => o.Ssid.Contains("zenlelin"));

                    // A fresh list on every scan replaces the one the bridge-stage click reads by
                    // position.
                    WifiNames = new List<string>();
                    foreach (ScanResult result in mScanResults)
                    {
                        WifiNames.Add(result.Ssid);
                    }

                    // The adapter gets this same sorted list, so each row position still matches
                    // the click lookup.
                    WifiNames.Sort();

                    adapter = new Adapter_SimpleList(activity, WifiNames);

                    // Receivers registered without a handler run OnReceive on the main thread, so
                    // the adapter can be set directly.
                    mListView.Adapter = adapter;
                }
                else if (intent.Action.Equals(WifiManager.NetworkStateChangedAction))
                {
                    try
                    {
                        // ExtraInfo holds the network name reported with this state change.
                        NetworkInfo info = (NetworkInfo)intent.GetParcelableExtra(ConnectivityManager.ExtraNetworkInfo);
                        NetworkInfo.State state = info.GetState();

                        string wifiSsid = info.ExtraInfo;

                        // Matches by substring, so both the quoted and the plain SSID forms can
                        // match. While SSID is still null, Contains throws, the catch logs it and
                        // no signal is raised.
                        if (SSID != "" && wifiSsid.Contains(SSID) && state == NetworkInfo.State.Connected)
                        {
                            WifiConnectionEstablished.Set();
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }
    }
}
