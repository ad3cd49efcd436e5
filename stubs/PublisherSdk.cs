// Stand-ins for the publisher's analytics and ads SDK (DMAD, RALNELOR, AdsCalling): they print what they are
// asked; RALNELOR hands out the store pages that the menu opens.
using System;

public class DMAD
{
    public static readonly DMAD Instance = new DMAD();

    public void LogEvent(string eventName)
    {
        Console.WriteLine("DMAD LogEvent " + eventName);
    }
}

public class RALNELOR
{
    public static readonly RALNELOR Instance = new RALNELOR();

    public void LogEvent(string eventName)
    {
        Console.WriteLine("RALNELOR LogEvent " + eventName);
    }

    public void ShowCustomMoreFun()
    {
        Console.WriteLine("RALNELOR ShowCustomMoreFun");
    }

    public void HideCustomMoreFun()
    {
        Console.WriteLine("RALNELOR HideCustomMoreFun");
    }

    public string ShowRateUs()
    {
        return "market://details?id=com.example.tattooshop";
    }

    public string ShowMoreFun()
    {
        return "market://search?q=pub:Example";
    }
}

public class AdsCalling
{
    public static readonly AdsCalling Instance = new AdsCalling();

    public void ShowInterstitial()
    {
        Console.WriteLine("AdsCalling ShowInterstitial");
    }
}
