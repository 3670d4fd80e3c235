// Stand-in for the game's ad wrappers (not an ad service): it prints what it is asked and shows nothing.
// DorbeVan and TeldetixAli are one thing under two names.
using System;

public class DorbeVan
{
	public enum TeldetixAdPostion { AdPosBottom, BOTTOM, BOTTOM_CENTER, BansShow, Bottom, BottomCenter, Botton, TOP, TOP_CENTER, TopCenter, _TopOfScreen }

	public static void ShowAddBanner(TeldetixAdPostion position) { Console.WriteLine("ad: banner at " + position); }
	public static void HideAddBanner() { Console.WriteLine("ad: banner hidden"); }
	public static void ShowInterstitial() { Console.WriteLine("ad: interstitial"); }
	public static void ShowUnityAd() { Console.WriteLine("ad: video"); }
}

public class TeldetixAli : DorbeVan { }

namespace PrivedexLib
{
	/// <summary>coolingS.cs names this namespace and uses none of its types.</summary>
	internal static class NamespaceMarker { }
}
