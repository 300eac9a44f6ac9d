// Stand-in for the advert service: it shows no advert and prints that an interstitial was asked for.
public static class ReklamScript
{
	public static void InsterstitialGoster()
	{
		System.Console.WriteLine("Interstitial");
	}
}
