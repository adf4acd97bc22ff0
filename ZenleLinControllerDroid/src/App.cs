namespace ZenleLin_Controller
{
    /// <summary>
    /// The Forms application Activity_Main loads; the screens themselves are Android layouts.
    /// </summary>
    public class App : Xamarin.Forms.Application
    {
    }
}
