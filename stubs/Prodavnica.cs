// Stand-ins for outside services that Komunikacija talks to: the ad network, the app store and the
// picture picker. None of them can be had here.
using System;
using UnityEngine;

/// <summary>The ad network: an interstitial is always ready; showing one reports shown, then closed.</summary>
public static class AdNetwork {
	public static bool InterstitialReady() {
		return true;
	}

	public static void ShowInterstitial(Action shown, Action closed) {
		Debug.Log("ad shown");
		shown();
		Debug.Log("ad closed");
		closed();
	}
}

/// <summary>The app store: every purchase answers unpaid, unless a test's own call says otherwise.</summary>
public static class AppStore {
	static bool answerPaid;

	public static void AnswerPaidForTest(bool paid) {
		answerPaid = paid;
	}

	public static void Buy(string product, Action<bool> done) {
		Debug.Log("purchase of " + product + (answerPaid ? " paid" : " refused: not paid"));
		done(answerPaid);
	}
}

/// <summary>The picture picker: answers with the path that the host chose, nothing where none was chosen.</summary>
public static class PicturePicker {
	public static string Chosen;

	public static void Pick(Action<string> picked) {
		Debug.Log("picture picker opened");
		if (!string.IsNullOrEmpty(Chosen))
			picked(Chosen);
	}
}
