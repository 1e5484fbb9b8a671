// Stand-in for the game's full-screen ad service, which is not rebuilt here: each request is
// reported on the console and nothing is shown.
public static class MyAdvertisement
{
    public static void ShowFullNormal()
    {
        System.Console.WriteLine("[ad stand-in] full-screen ad requested");
    }

    public static void ShowFullWhenExit()
    {
        System.Console.WriteLine("[ad stand-in] full-screen ad requested at exit");
    }
}
