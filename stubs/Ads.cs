// Stand-in for the mobile ad service (a banner, and full-screen video ads: skippable or rewarded): the banner's
// show and hide are recorded; a video ad plays to its end over AD_SEC seconds of game time (its player object
// "AdService" is shown meanwhile) and then calls back Finished. With no ad to give (bReady false) IsReady is false
// and Show calls back Failed at once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ads
{
	public enum ShowResult { Finished, Skipped, Failed }

	public static class AdService
	{
		public const float AD_SEC = 5f;

		/// <summary>Whether the service has an ad to give (a test may set it false).</summary>
		public static bool bReady = true;

		public static bool BannerShown { get; private set; }

		/// <summary>Placements of the video ads played to their end, in order.</summary>
		public static readonly List<string> lstPlayed = new List<string>();

		private static AdPlayer s_cPlayer;

		public static bool IsShowing { get { return s_cPlayer != null && s_cPlayer.gameObject.activeSelf; } }

		public static bool IsReady(string placement) { return bReady && !IsShowing; }

		public static void ShowBanner()
		{
			if (BannerShown) return;
			BannerShown = true;
			Console.WriteLine("[Ads] banner shown");
		}

		public static void HideBanner()
		{
			if (!BannerShown) return;
			BannerShown = false;
			Console.WriteLine("[Ads] banner hidden");
		}

		public static void Show(string placement, Action<ShowResult> callback)
		{
			if (!IsReady(placement))
			{
				Console.WriteLine("[Ads] " + placement + ": no ad");
				callback?.Invoke(ShowResult.Failed);
				return;
			}

			if (s_cPlayer == null)
			{
				s_cPlayer = new GameObject("AdService").AddComponent<AdPlayer>();
				s_cPlayer.gameObject.SetActive(false);
			}
			s_cPlayer.strPlacement = placement;
			s_cPlayer.fEnd = Time.time + AD_SEC;
			s_cPlayer.callback = callback;
			s_cPlayer.gameObject.SetActive(true);
			Console.WriteLine("[Ads] " + placement + " playing");
		}

		internal static void Finish(AdPlayer cPlayer)
		{
			Action<ShowResult> callback = cPlayer.callback;
			cPlayer.callback = null;
			cPlayer.gameObject.SetActive(false);
			lstPlayed.Add(cPlayer.strPlacement);
			Console.WriteLine("[Ads] " + cPlayer.strPlacement + " finished");
			callback?.Invoke(ShowResult.Finished);
		}
	}

	// The playing ad: ends on the game clock.
	internal class AdPlayer : MonoBehaviour
	{
		internal string strPlacement;
		internal float fEnd;
		internal Action<ShowResult> callback;

		void Update()
		{
			if (Time.time >= fEnd)
				AdService.Finish(this);
		}
	}
}
