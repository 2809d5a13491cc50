/*
 * Drives the main menu scene through text commands and checks what it prints, what it stores in
 * PlayerPrefs and which objects exist, each test starting from the fresh state the base class
 * builds. Most tests enter through Meni, which waits out the loader and taps Continue. The tests
 * about the loader, countdown, balloon and scene start load scene 0 directly and wait only a
 * fraction of a second. Assertions read the captured console for sounds, opened links and ads, and
 * look objects up by name, so a missing object stands for a closed screen.
 */
using System;
using System.IO;
using System.Linq;
using ArabicSupport;
using UnityEngine;
using Xunit;

/// <summary>Scene 0, the main menu.</summary>
public class MeniTests : Igra {
	[Fact]
	public void Play_ShowsTheCurtainThenLoadsTheDressUpSceneASecondLater() {
		Meni();
		K("tap Dugme1Play");
		// The curtain appears at once while the dress-up script is still absent; half a second
		// later the dress-up scene has replaced the menu.
		Assert.NotNull(O("Zavesa"));
		Assert.Null(O("GlavnaSkripta"));
		K("wait 0.5");
		Assert.NotNull(O("GlavnaSkripta"));
		Assert.Null(O("PrvaScenaGlavna"));
	}

	[Fact]
	public void MoreApps_PlaysTheButtonSoundAndOpensTheStoreLink() {
		Meni();
		K("tap Dugme2MoreApps");
		// The button sound is printed before the store link, so both are matched as one string
		// joined by a newline.
		Assert.Contains("sound: Dugme\nURL opened: market://search?q=pub:Igre", Ispis());
	}

	[Fact]
	public void RemoveAds_TheStoreAnswersUnpaidSoTheAdsStay() {
		Meni();
		K("tap Dugme5RemoveAds");
		Assert.Contains("refused: not paid", Ispis());
		// With the store answering unpaid, no ad-free key is written, and a later ad request still
		// prints an ad.
		Assert.False(PlayerPrefs.HasKey("bez_reklama"));
		Obrisi();
		K("send Komunikacija DrugeReklame");
		Assert.Contains("ad shown", Ispis());
	}

	[Fact]
	public void Settings_OpensLanguageCreditsTurnsSoundAndClosesByBackOrEscape() {
		Meni();
		K("tap Dugme4Settings");
		Assert.NotNull(C<SettingsPrvaScena>());
		K("tap DugmeZvuk");
		// Each tap on the sound button flips the stored flag, here from on to 0 and back to 1.
		Assert.Equal(0, PlayerPrefs.GetInt("zvuk"));
		K("tap DugmeZvuk");
		Assert.Equal(1, PlayerPrefs.GetInt("zvuk"));
		K("tap DugmeLanguage");
		Assert.NotNull(C<Language_prva_scena>());
		Assert.Null(C<SettingsPrvaScena>());
		K("tap DugmeLanguageBack", "tap DugmeSettingsBack");
		Assert.Null(C<SettingsPrvaScena>());
		// Escape only closes the settings screen here; the game does not quit.
		K("tap Dugme4Settings", "key Escape");
		Assert.Null(C<SettingsPrvaScena>());
		Assert.False(Host.Quit);
	}

	[Fact]
	public void Language_EachButtonStoresItsLanguageAndRelocalizes() {
		Meni();
		string[] dugmici = { "Engleski", "Francuski", "Arapski", "Danski", "Holandski", "Hrvatski", "Italijanski", "Malezijski", "Nemacki",
			"Poljski", "Portugalski", "Ruski", "Spanski", "Srpski", "Tajlandski", "Grcki", "Vijetnamski", "Indonezanski" };
		foreach (string jezik in dugmici) {
			K("tap Dugme4Settings", "tap DugmeLanguage", "tap Dugme" + jezik);
			// Each language button stores its own name lower-cased, e.g. DugmeFrancuski stores
			// francuski.
			Assert.Equal(jezik.ToLower(), PlayerPrefs.GetString("setovan_jezik"));
			string naslov = O("NaslovSettings").GetComponent<TextMesh>().text;
			// The title must be non-empty and equal to Settings exactly when the choice is
			// English, so every other language shows a translated title.
			Assert.True(naslov != "" && (jezik == "Engleski") == (naslov == "Settings"), jezik + ": " + naslov);
			K("tap DugmeSettingsBack");
		}
		K("tap Dugme4Settings", "tap DugmeLanguage", "tap DugmeFrancuski");
		Assert.Equal("Paramètres", O("NaslovSettings").GetComponent<TextMesh>().text);
		K("tap DugmeLanguage", "tap DugmeArapski");
		Assert.Equal(ArabicFixer.Fix("الإعدادات"), O("NaslovSettings").GetComponent<TextMesh>().text);
		K("tap DugmeLanguage", "tap DugmeLanguageBack");
		Assert.NotNull(C<SettingsPrvaScena>());
		// Backing out of the language screen returns to settings and keeps the last choice stored.
		Assert.Equal("arapski", PlayerPrefs.GetString("setovan_jezik"));
	}

	[Fact]
	public void Credits_OpensFromSettingsAndBackOrEscapeReturnsToSettings() {
		Meni();
		K("tap Dugme4Settings", "tap DugmeCredits");
		Assert.NotNull(C<CreditsPrvaScena>());
		Assert.Null(C<SettingsPrvaScena>());
		K("tap DugmeCreditsBack");
		Assert.NotNull(C<SettingsPrvaScena>());
		// Escape on credits returns to settings rather than closing both screens.
		K("tap DugmeCredits", "key Escape");
		Assert.Null(C<CreditsPrvaScena>());
		Assert.NotNull(C<SettingsPrvaScena>());
	}

	[Fact]
	public void Santa_TalksWithSoundOnAndIsSilentWithSoundOff() {
		Meni();
		K("tap MeckaFinal");
		Assert.Contains("sound: DedaMerry", Ispis());
		Assert.Equal("Drobi_anim", O("Animacije").GetComponent<Animation>().lastPlayed);
		// Clearing the recorded animation lets the test see that the silent tap plays none.
		O("Animacije").GetComponent<Animation>().lastPlayed = null;
		PlayerPrefs.SetInt("zvuk", 0);
		Obrisi();
		K("tap MeckaFinal");
		Assert.DoesNotContain("DedaMerry", Ispis());
		Assert.Null(O("Animacije").GetComponent<Animation>().lastPlayed);
	}

	[Fact]
	public void Fireworks_ACopyAtTheTapPointBurnsOutAndTapsWithinThreeSecondsAreIgnored() {
		Meni();
		K("tap PozadinaIza");
		GameObject vatromet = O("Vatromet 0");
		// The copy sits at the tapped point, here (0, 0, 100); vectors are compared in their
		// rounded string form.
		Assert.Equal(new Vector3(0, 0, 100).ToString(), vatromet.transform.position.ToString());
		Assert.True(vatromet.GetComponent<ParticleSystem>().isPlaying);
		K("tap PozadinaIza");
		// An immediate second tap adds no copy; after 2.5 seconds the first copy is gone and the
		// next tap creates Vatromet 1, so copies are named by a running count.
		Assert.Null(O("Vatromet 1"));
		K("wait 2.5");
		Assert.Null(O("Vatromet 0"));
		K("tap PozadinaIza");
		Assert.NotNull(O("Vatromet 1"));
	}

	[Fact]
	public void Escape_QuitsOnlyWhileNoScreenIsOpen() {
		Host.LoadScene(0);
		// Escape during the loader does nothing; with Settings and Credits open, the first two
		// Escapes close them one at a time and only the third quits.
		K("key Escape");
		Assert.False(Host.Quit);
		K("wait 6", "tap DuggmeContinue", "tap Dugme4Settings", "tap DugmeCredits", "key Escape", "key Escape");
		Assert.False(Host.Quit);
		K("key Escape");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void LaunchCount_GoesUpOnceARunAndNotOnAReturnToTheMenu() {
		Host.LoadScene(0);
		K("wait 0.1");
		// One launch stores 1; going to the dress-up and Home to the menu leaves it at 1, while
		// resetting prvi_put makes the next scene 0 load count as a new run, giving 2.
		Assert.Equal(1, PlayerPrefs.GetInt("br_loada"));
		Host.LoadScene(1);
		K("tap Dugme12Home", "wait 1");
		Assert.NotNull(O("PrvaScenaGlavna"));
		Assert.Equal(1, PlayerPrefs.GetInt("br_loada"));
		PrvaScenaGlavna.prvi_put = true;
		Host.LoadScene(0);
		K("wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("br_loada"));
	}

	[Fact]
	public void Loader_SpinsAsksAfterFiveSecondsAndContinueShowsTheAdThenHides() {
		Host.LoadScene(0);
		GameObject kolajder = C<ChartboostSk>().kolajder;
		// The ad collider gets a Belezi recorder; its static list is cleared so events from
		// earlier tests are not counted.
		kolajder.AddComponent<Belezi>();
		Belezi.dogadjaji.Clear();
		K("wait 1");
		Assert.NotEqual(0f, O("Spinner").transform.rotation.eulerAngles.z);
		// Continue is absent at 4.8 seconds and present at 5.1, when the spinner is gone; tapping
		// it turns the collider on once and off again, and the loader goes.
		K("wait 3.8");
		Assert.Null(O("DuggmeContinue"));
		K("wait 0.3");
		Assert.NotNull(O("DuggmeContinue"));
		Assert.Null(O("Spinner"));
		K("tap DuggmeContinue");
		Assert.Equal(new[] { "ReklamaKolajder on", "ReklamaKolajder off" }, Belezi.dogadjaji);
		Assert.Null(C<LoaderPocetak>());
	}

	[Fact]
	public void Loader_AnyAnswerButImaHidesIt() {
		Host.LoadScene(0);
		// An answer other than ima removes the loader at once.
		K("send Loader ProverioInterstitialPocetak nema");
		Assert.Null(C<LoaderPocetak>());
	}

	[Fact]
	public void Countdown_ShowsDaysHoursMinutesToChristmas() {
		Host.LoadScene(0);
		DateTime sada = DateTime.Now;
		K("wait 0.1");
		// Seven digit labels, Cifra0 to Cifra6, are joined; a missing label adds nothing.
		string cifre = string.Concat(Enumerable.Range(0, 7).Select(i => O("Cifra" + i)?.GetComponent<TextMesh>().text));
		// On Christmas day itself the counter object is removed instead of showing digits.
		if (sada.Month == 12 && sada.Day == 25) {
			Assert.Null(O("Brojac"));
			return;
		}
		// Later in month 12 the target moves to the next year; days are padded to three digits and
		// hours and minutes to two, e.g. 5 days 3 hours 7 minutes gives 0050307.
		DateTime bozic = new DateTime(sada.Month == 12 && sada.Day > 25 ? sada.Year + 1 : sada.Year, 12, 25);
		TimeSpan ostalo = bozic - sada;
		Assert.Equal(ostalo.Days.ToString("000") + ostalo.Hours.ToString("00") + ostalo.Minutes.ToString("00"), cifre);
	}

	[Fact]
	public void Balloon_MovesToTheOtherSideAfterTwoToFiveSecondsAndPlays() {
		Host.LoadScene(0);
		K("wait 1.9");
		// With balon reset to 0 by the base class, the balloon is still at x 0 after 1.9 seconds.
		// By 5.1 seconds it sits at one of four right-side spots and has played its default
		// animation.
		Assert.Equal(0f, O("Balon").transform.localPosition.x);
		K("wait 3.2");
		Assert.Contains(O("Balon").transform.localPosition.x, new[] { 4f, 6f, 8f, 10f });
		Assert.Equal("default", O("Balon").GetComponent<Animation>().lastPlayed);
	}

	[Fact]
	public void CurtainLift_OnEverySceneStartButTheFirst() {
		Host.LoadScene(0);
		K("wait 1.5");
		// On the first load of scene 0 the curtain is still there at 1.5 seconds; loading scene 1
		// plays ZavesaNaGore on it and removes it within a second.
		Assert.NotNull(O("ZavesaMenjanje"));
		Host.LoadScene(1);
		K("wait 0.1");
		Assert.Equal("ZavesaNaGore", O("ZavesaMenjanje").GetComponent<Animation>().lastPlayed);
		K("wait 1");
		Assert.Null(O("ZavesaMenjanje"));
	}

	[Fact]
	public void ArabicLabel_JoinedAndReversed() {
		Host.LoadScene(0);
		K("wait 0.1");
		// The label must hold exactly these presentation-form characters in this order.
		Assert.Equal("\uFE94\uFEF4\uFE91\uFEAE\uFECC\uFEDF\uFE8D", O("ArapskiNaziv").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void Atlas_TheQuadShowsItsTileOfTheSheet() {
		Host.LoadScene(0);
		K("wait 0.1");
		// The four UV corners are the tile's corners, printed rounded to two places; the Atlas
		// component is gone once the UVs are set.
		Assert.Equal("(0.25, 0.13) (0.38, 0.13) (0.25, 0.25) (0.38, 0.25)", string.Join(" ", O("Atlas").GetComponent<MeshFilter>().mesh.uv));
		Assert.Null(O("Atlas").GetComponent<Atlas>());
	}

	[Fact]
	public void EdgesAndScale_StickToTheScreenEdgesAndResetScale() {
		Host.LoadScene(0);
		K("wait 0.1");
		// The edge objects sit at x = -12.8 and 12.8 to three decimal places.
		Assert.Equal(-12.8f, O("LevaIvica").transform.position.x, 3);
		Assert.Equal(12.8f, O("DesnaIvica").transform.position.x, 3);
		Assert.Equal(Vector3.one.ToString(), O("VratiScale").transform.localScale.ToString());
	}

	[Fact]
	public void Screenshot_WritesAPngBesideTheDataFolderAndStaysOneAcrossLoads() {
		Host.LoadScene(0);
		string folder = Path.GetFullPath(Application.dataPath + "/../Screen");
		// Files already in the Screen folder are counted first, so the test checks for exactly one
		// new file.
		int pre = Directory.Exists(folder) ? Directory.GetFiles(folder).Length : 0;
		K("key S");
		Assert.Equal(pre + 1, Directory.GetFiles(folder).Length);
		Host.LoadScene(0);
		K("wait 0.1");
		// ScreenShot.scrsh is reset by the base class, so the first load makes one ScreenShot
		// object and the reload must not add a second.
		Assert.Single(Host.Objects, g => g.name == "ScreenShot");
	}

	[Fact]
	public void ChartboostSk_TheAdColliderIsOnWhileAnAdShows() {
		Meni();
		// The collider object exists only between the shown and dismissed messages.
		K("send ChartboostSk ChartboostPrikazan x");
		Assert.NotNull(O("ReklamaKolajder"));
		K("send ChartboostSk ChartboostSklonjen x");
		Assert.Null(O("ReklamaKolajder"));
	}
}
