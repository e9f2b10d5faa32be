// Stand-ins for two outside services that the game's managers call: the ad network (banner and
// reward video) and the phone's store billing. They print what a person would see. The store
// answers every purchase and every restore as not paid.
using System;

public static class AdNetwork
{
    public static void showBanner() => Console.WriteLine("[ads] banner shown");

    public static void hideBanner() => Console.WriteLine("[ads] banner hidden");

    public static bool isRewardVideoReady() => true;

    /// <summary>The video plays through; the callback hears that it finished.</summary>
    public static void showRewardVideo(Action<bool> finished)
    {
        Console.WriteLine("[ads] reward video played to its end");
        finished(true);
    }
}

public class BillingStore
{
    /// <summary>The store the game talks to.</summary>
    public static BillingStore current = new BillingStore();

    public virtual void purchase(string productId, Action<bool> paid)
    {
        Console.WriteLine("[store] purchase " + productId + ": not paid");
        paid(false);
    }

    public virtual void restore(Action<string[]> owned)
    {
        Console.WriteLine("[store] restore: nothing owned");
        owned(new string[0]);
    }

    public virtual string price(string productId) => "$0.99";
}
