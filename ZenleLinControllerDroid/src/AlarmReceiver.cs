/*
 * Handles alarm broadcasts by action. "Alarm Activation" opens Activity_Alarm in a new task and
 * copies the broadcast's extras to it; "Alarm Notification" and any other action do nothing.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Widget;

namespace ZenleLin_Controller_Droid
{
    [BroadcastReceiver(Enabled = true)]
    public class AlarmReceiver : BroadcastReceiver
    {
        public override void OnReceive(Android.Content.Context context, Android.Content.Intent intent)
        {
            switch (intent.Action)
            {
                case ("Alarm Notification"):
                    break;
                case ("Alarm Activation"):
                    var intentNew = new Intent(context, typeof(Activity_Alarm));
                    intentNew.PutExtras(intent.Extras);
                    // A receiver's context is not an activity, so starting one from it needs
                    // NewTask.
                    intentNew.SetFlags(ActivityFlags.NewTask);
                    context.StartActivity(intentNew);
                    break;
                default:
                    break;
            }
        }
    }
}
