/*
 * Checks edge rules of both scenes by setting up narrow states: a private method reached through
 * reflection, a preset static, stored PlayerPrefs counts, presses and releases on different
 * objects, and picture paths with no file. Each case compares one branch's outcome with a table of
 * worked values or with a single printed line, stored key or position.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths under the menu and the dress-up.</summary>
public class PraviloTests : Igra {
	[Fact]
	public void Countdown_PadsOneTwoAndThreeDigitDaysHoursAndMinutes() {
		Host.LoadScene(0);
		K("wait 0.1");
		Counter_Prva_Scena brojac = C<Counter_Prva_Scena>();
		// Prikazi is private, so it is called through reflection with a target time. The extra 30
		// seconds keeps the minutes from dropping by one as the clock moves, e.g. 5 days 3 hours 7
		// minutes gives 0050307.
		MethodInfo prikazi = typeof(Counter_Prva_Scena).GetMethod("Prikazi", BindingFlags.Instance | BindingFlags.NonPublic);
		foreach (var (dani, sati, minuti, cifre) in new[] { (5, 3, 7, "0050307"), (42, 11, 0, "0421100"), (300, 23, 59, "3002359") }) {
			prikazi.Invoke(brojac, new object[] { DateTime.Now + new TimeSpan(dani, sati, minuti, 30) });
			Assert.Equal(cifre, string.Concat(brojac.cifre.Select(c => c.text)));
		}
	}

	[Fact]
	public void Column_FlingSnapsToTheNearestStopAndTheArrowsStepBetweenStops() {
		Oblacenje();
		Transform kolona = O("Kolona").transform;
		// Each row resets the column to 0, drags by dy and lets it settle. The fling ends at the
		// nearest of the stops 0, 3.2, 6.4, 9.6 and 13, e.g. 12 goes to 13 and -1 to 0.
		foreach (var (dy, stop) in new[] { (1f, 0f), (3f, 3.2f), (6f, 6.4f), (9f, 9.6f), (12f, 13f), (-1f, 0f) }) {
			kolona.localPosition = new Vector3(-11f, 0f, 0f);
			K("drag Dugme3Brada " + dy, "wait 2");
			Assert.True(Math.Abs(kolona.localPosition.y - stop) < 0.01f, dy + " stops at " + kolona.localPosition.y);
		}
		kolona.localPosition = new Vector3(-11f, 0f, 0f);
		// The arrows step one stop at a time and hold at the ends, so the fifth tap each way
		// repeats 13 or 0.
		foreach (float stop in new[] { 3.2f, 6.4f, 9.6f, 13f, 13f }) {
			K("tap StrelicaNaDole", "wait 2");
			Assert.Equal(stop, kolona.localPosition.y, 3);
		}
		foreach (float stop in new[] { 9.6f, 6.4f, 3.2f, 0f, 0f }) {
			K("tap StrelicaNaGore", "wait 2");
			Assert.Equal(stop, kolona.localPosition.y, 3);
		}
	}

	[Fact]
	public void Balloon_AlternatesSidesFromOneStartToTheNext() {
		// With balon at 5 the first load sends the balloon to a left spot, and the next load sends
		// it to the right.
		Staticno(typeof(Balon), "balon", 5);
		Host.LoadScene(0);
		K("wait 5.1");
		float levo = O("Balon").transform.localPosition.x;
		Assert.Contains(levo, new[] { -10f, -8f, -6f, -4f });
		Host.LoadScene(0);
		K("wait 5.1");
		Assert.Contains(O("Balon").transform.localPosition.x, new[] { 4f, 6f, 8f, 10f });
	}

	[Fact]
	public void ReleaseOffThePressedButton_DoesNothing() {
		Meni();
		// A press on one button released on another triggers neither button.
		PritisniPusti("Dugme1Play", "Dugme4Settings");
		Assert.Null(O("Zavesa"));
		Assert.Null(C<SettingsPrvaScena>());
		K("tap Dugme4Settings");
		PritisniPusti("DugmeSettingsBack", "DugmeLanguage");
		Assert.NotNull(C<SettingsPrvaScena>());
		Assert.Null(C<Language_prva_scena>());
		Oblacenje();
		PritisniPusti("Dugme12Home", "Dugme13Kamera");
		Assert.Null(O("Zavesa"));
		Assert.Null(C<MenuChoose>());
	}

	[Fact]
	public void Zatamni_IsIgnoredBehindAnOpenScreen() {
		Oblacenje();
		Texture pozadina = C<PromeniPozadinu>().Pozadina.mainTexture;
		// Zatamni taps are ignored while settings or language is open: the background keeps its
		// texture and no language is stored.
		K("tap Dugme11RemoveAds", "tap Zatamni");
		Assert.NotNull(C<SettingsPrvaScena>());
		Assert.Same(pozadina, C<PromeniPozadinu>().Pozadina.mainTexture);
		K("tap DugmeLanguage", "tap Zatamni");
		Assert.NotNull(C<Language_prva_scena>());
		Assert.False(PlayerPrefs.HasKey("setovan_jezik"));
	}

	[Fact]
	public void Store_APaidAnswerIsRememberedAndStopsTheAds() {
		Meni();
		// A paid answer stores bez_reklama = 1, and both ad requests then print nothing.
		AppStore.AnswerPaidForTest(true);
		K("tap Dugme5RemoveAds");
		Assert.Equal(1, PlayerPrefs.GetInt("bez_reklama"));
		Obrisi();
		K("send Komunikacija Reklame", "send Komunikacija DrugeReklame");
		Assert.DoesNotContain("ad shown", Ispis());
	}

	[Fact]
	public void Save_ShowsAdsBeforeTheFourthLaunchAndOnceRated() {
		// A stored rating makes Save show the ad even at launch count 4, with no rating screen.
		PlayerPrefs.SetInt("br_loada", 4);
		PlayerPrefs.SetInt("rateovao", 1);
		Oblacenje();
		K("tap Dugme14Save");
		Assert.Contains("ad shown", Ispis());
		Assert.Null(C<RateGlavnaScena>());
	}

	[Fact]
	public void MissingPictureFile_ChangesNothing() {
		string slika = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "igra-slika-2.png");
		System.IO.File.WriteAllBytes(slika, OblacenjeTests.Png(40, 20));
		Oblacenje();
		// A path with no file shows no picture; a retake with a missing path keeps the previous 40
		// by 20 picture at width 36.
		PicturePicker.Chosen = "/nema/takve/slike.png";
		K("tap Dugme13Kamera", "tap DugmeUcitajSliku");
		Assert.Null(O("SlikaGame"));
		PicturePicker.Chosen = slika;
		K("tap SlikajDugme");
		PicturePicker.Chosen = "/nema/takve/slike.png";
		K("tap SlikajDugme");
		Assert.NotNull(O("SlikaGame"));
		Assert.Equal(36f, O("SlikaPrava").transform.localScale.x, 3);
		Assert.Equal(40, O("SlikaPrava").GetComponent<Renderer>().material.mainTexture.width);
	}

	[Fact]
	public void Escape_ClosesTheOpenScreenAndDoesNotGoHome() {
		PlayerPrefs.SetInt("br_loada", 4);
		Oblacenje();
		// Escape closes the open screen and, even after the curtain time has passed, leaves no
		// curtain: the dress-up stays, and after the rating screen the last screen shows.
		K("tap Dugme11RemoveAds", "key Escape", "wait 1.1");
		Assert.Null(C<SettingsPrvaScena>());
		Assert.NotNull(C<GlavnaSkripta>());
		Assert.Null(O("Zavesa"));
		K("tap Dugme14Save", "key Escape", "wait 1.1");
		Assert.Null(C<RateGlavnaScena>());
		Assert.Null(O("Zavesa"));
		Assert.NotNull(O("ZadnjiMeni"));
	}

	[Fact]
	public void Sounds_AreSilentWithSoundOffAndTheTextsDefaultToEnglish() {
		Oblacenje();
		// With no stored language the first text is English, and with sound at 0 no tap prints a
		// sound line.
		Assert.Equal("Settings", C<XMLParser>().Tekstovi[0].text);
		PlayerPrefs.SetInt("zvuk", 0);
		K("tap Dugme1Sesir", "tap Dugme12Home");
		Assert.DoesNotContain("sound:", Ispis());
	}
}
