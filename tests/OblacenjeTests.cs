/*
 * Drives the dress-up scene through its part buttons, the movable button column, the card and last
 * screen, the photo and picture-loading screens, and the rating prompt. Most tests enter through
 * Oblacenje, which loads scene 1 and waits out its opening. Effect bursts are observed through the
 * particle counts of GlavnaSkripta.Efekti, and outfit changes through the textures in
 * MenjajTeksturu's per-part arrays. Picture tests write real PNG files to the temp folder and hand
 * their paths to the game through PicturePicker.Chosen.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scene 1, the dress-up.</summary>
public class OblacenjeTests : Igra {
	/// <summary>
	/// Reads the texture on the named object's material, so the check sees what that part renders.
	/// </summary>
	static Texture Tekstura(string deo) {
		return O(deo).GetComponent<Renderer>().material.mainTexture;
	}

	/// <summary>
	/// Particle count of the i-th effect; each change shows as a rise of 4.
	/// </summary>
	static int Efekat(int i) {
		return C<GlavnaSkripta>().Efekti[i].particleCount;
	}

	[Fact]
	public void DressUpTaps_ChangeThatPartWithEffectAndSound() {
		Oblacenje();
		MenjajTeksturu menjaj = C<MenjajTeksturu>();
		// The texture arrays, buttons and tapped parts line up by index, 0 being the hat; index 4
		// taps the left glove.
		Texture[][] teksture = { menjaj.Kape, menjaj.Naocare, menjaj.Brade, menjaj.Bunde, menjaj.Rukavice, menjaj.Pantalone, menjaj.Cizme };
		string[] dugmici = { "Dugme1Sesir", "Dugme2Naocare", "Dugme3Brada", "Dugme4Bunda", "Dugme5Rukavice", "Dugme6Pantalone", "Dugme7Cipele" };
		string[] delovi = { "1KapaDugme", "2NaocareDugme", "3BradaDugme", "4BundaDugme", "9LevaRukavicaDugme", "6PantaloneDugme", "7CipeleDugme" };
		for (int i = 0; i < 7; i++) {
			// Each part cycles through four textures: a button tap moves to the next, e.g. from
			// index 3 to (3 + 1) % 4 = 0, and a tap on the part itself moves one further.
			int pre = System.Array.IndexOf(teksture[i], menjaj.Delovi[i].mainTexture);
			int efekat = Efekat(i);
			K("drag Kolona 0", "tap " + dugmici[i]);
			Assert.Same(teksture[i][(pre + 1) % 4], menjaj.Delovi[i].mainTexture);
			Assert.Equal(efekat + 4, Efekat(i));
			K("tap " + delovi[i]);
			Assert.Same(teksture[i][(pre + 2) % 4], Tekstura(delovi[i]));
			// After the fourth part the column steps down one stop and gets a second to settle
			// before the next buttons are tapped.
			if (i == 3)
				K("tap StrelicaNaDole", "wait 1");
		}
		// Changing the left glove gives the right glove the same texture.
		Assert.Same(Tekstura("9LevaRukavicaDugme"), Tekstura("9DesnaRukavicaDugme"));
		Assert.Contains("sound: Magija", Ispis());
		K("tap StrelicaNaDole", "wait 1", "tap Dugme8Pokloni");
		// The gifts button shows the first accessory in place of DodatakZenski0, and a tap on
		// DodaciPlane moves to the next one.
		Assert.NotNull(O("DodatakZenski1"));
		Assert.Null(O("DodatakZenski0"));
		K("tap DodaciPlane");
		Assert.NotNull(O("DodatakZenski2"));
		K("tap Dugme9Pozadine");
		Assert.Equal("Pozadina1", Tekstura("PozadinaMenjajj").name);
		K("tap PozadinaMenjajj");
		Assert.Equal("Pozadina2", Tekstura("PozadinaMenjajj").name);
		// Two background changes at four particles each leave effect 8 at 8, counting from a fresh
		// scene.
		Assert.Equal(8, Efekat(8));
	}

	[Fact]
	public void Column_DragFollowsThePointerAFlingSnapsAndTheArrowsStep() {
		Oblacenje();
		Transform kolona = O("Kolona").transform;
		// Pressing and moving 2.5 units up without releasing moves the column by 2.5. Releasing
		// back at the start lets it settle on the 3.2 stop within two seconds, and each arrow then
		// moves it one stop of 3.2.
		Host.Pointer(Camera.main.WorldToScreenPoint(O("Dugme3Brada").transform.position), true, false);
		Host.Frame();
		Host.Pointer(Camera.main.WorldToScreenPoint(O("Dugme3Brada").transform.position + new Vector3(0, 2.5f, 0)), false, false);
		Host.Frame();
		Assert.Equal(2.5f, kolona.localPosition.y, 3);
		Host.Pointer(Camera.main.WorldToScreenPoint(O("Dugme3Brada").transform.position), false, true);
		K("wait 2");
		Assert.Equal(3.2f, kolona.localPosition.y, 3);
		K("tap StrelicaNaDole", "wait 2");
		Assert.Equal(6.4f, kolona.localPosition.y, 3);
		K("tap StrelicaNaGore", "wait 2");
		Assert.Equal(3.2f, kolona.localPosition.y, 3);
	}

	[Fact]
	public void Shuffle_ChangesAllNineATenthOfASecondApart() {
		Oblacenje();
		int[] pre = Enumerable.Range(0, 9).Select(Efekat).ToArray();
		// Press and release on the shuffle button come in consecutive frames. Right after release
		// only part 0 has had its burst; one second later all nine parts have had exactly one
		// each.
		Host.Pointer(Camera.main.WorldToScreenPoint(O("Dugme10Shuffle").transform.position), true, false);
		Host.Frame();
		Host.Pointer(Camera.main.WorldToScreenPoint(O("Dugme10Shuffle").transform.position), false, true);
		Host.Frame();
		Assert.Contains("sound: Shuffle", Ispis());
		Assert.Equal(pre[0] + 4, Efekat(0));
		Assert.Equal(pre[1], Efekat(1));
		K("wait 1");
		Assert.Equal(new[] { 4, 4, 4, 4, 4, 4, 4, 4, 4 }, Enumerable.Range(0, 9).Select(i => Efekat(i) - pre[i]));
	}

	[Fact]
	public void Opening_SantaIsHiddenWhileTheSevenPartsAreSetAtRandom() {
		Host.LoadScene(1);
		K("wait 0.05");
		// At 0.05 seconds into the opening the Santa figure is hidden. By 0.8 seconds it is shown,
		// with each of the seven parts wearing one of its own textures.
		Assert.Null(O("MeckaSve"));
		K("wait 0.75");
		Assert.NotNull(O("MeckaSve"));
		MenjajTeksturu menjaj = C<MenjajTeksturu>();
		Texture[][] teksture = { menjaj.Kape, menjaj.Naocare, menjaj.Brade, menjaj.Bunde, menjaj.Rukavice, menjaj.Pantalone, menjaj.Cizme };
		for (int i = 0; i < 7; i++)
			Assert.Contains(menjaj.Delovi[i].mainTexture, teksture[i]);
	}

	[Fact]
	public void Home_GoodbyeSoundCurtainAndTheMenuAndEscapeTheSame() {
		Oblacenje();
		K("tap Dugme12Home");
		// Home and Escape both bring down the goodbye curtain; the menu is up 0.5 seconds after
		// Home, and the Escape check waits 1.1.
		Assert.Contains("sound: DedaGoodbye", Ispis());
		Assert.NotNull(O("Zavesa"));
		K("wait 0.5");
		Assert.NotNull(O("PrvaScenaGlavna"));
		Host.LoadScene(1);
		K("key Escape");
		Assert.NotNull(O("Zavesa"));
		K("wait 1.1");
		Assert.NotNull(O("PrvaScenaGlavna"));
	}

	[Fact]
	public void Save_AdsThenTheCardAndTheLastScreen() {
		Oblacenje();
		K("tap Dugme14Save");
		// Saving shows an ad at once and the card only after 0.4 seconds; the card replaces the
		// buttons and the main script with the last screen.
		Assert.Contains("ad shown", Ispis());
		Assert.Null(O("Cestitka"));
		K("wait 0.4");
		Assert.NotNull(O("Cestitka"));
		Assert.NotNull(O("ZadnjiMeni"));
		Assert.Null(O("Dugmici"));
		Assert.Null(C<GlavnaSkripta>());
	}

	[Fact]
	public void Card_GreetingDragsWithinBoundsQuickTapPutsBackOffOnCheckAndKeyboard() {
		Oblacenje();
		K("tap Dugme14Save", "wait 1");
		Transform merry = O("MerryChristmas").transform;
		K("drag MerryChristmas 5");
		// A first drag of 5 puts the greeting at 2.5, and a second drag stops at 6.7. After a drag
		// of 10, moving the pointer while still pressed leaves it at 6.7, and so does a quick tap.
		Assert.Equal(2.5f, merry.position.y, 3);
		K("drag MerryChristmas 5");
		Assert.Equal(6.7f, merry.position.y, 3);
		K("drag MerryChristmas 10");
		Host.Pointer(Camera.main.WorldToScreenPoint(Vector3.zero), false, false);
		Host.Frame();
		Assert.Equal(6.7f, merry.position.y, 3);
		K("tap MerryChristmas");
		Assert.Equal(6.7f, merry.position.y, 3);
		// In edit mode the off button hides the greeting and shows its on button; the on button
		// swaps them back.
		K("tap DugmeIzmeni", "tap DugmeOffMerry");
		Assert.Null(O("MerryChristmas"));
		Assert.NotNull(O("DugmeOnMerry"));
		K("tap DugmeOnMerry");
		Assert.NotNull(O("MerryChristmas"));
		Assert.Null(O("DugmeOnMerry"));
		Assert.NotNull(O("DugmeOffMerry"));
		K("tap DugmeCheck");
		Assert.NotNull(O("ZadnjiMeni"));
		Assert.Null(O("DugmeCheck"));
		K("send Cestitka UpaliTastaturu", "send Cestitka UgasiTastaturu");
		// Opening and closing the keyboard prints the greeting text, which holds a newline between
		// its two words.
		Assert.Contains("keyboard opened: Merry\nChristmas\nkeyboard closed", Ispis());
	}

	[Fact]
	public void LastScreen_EditShowsTheCardButtonsAndHomeGoesToTheMenu() {
		Oblacenje();
		K("tap Dugme14Save", "wait 1", "tap DugmeIzmeni");
		Assert.Null(O("ZadnjiMeni"));
		Assert.NotNull(O("DugmeCheck"));
		Assert.NotNull(O("DugmeOffMerry"));
		// The greeting stays off across a check and a new edit, so the on button shows again.
		K("tap DugmeOffMerry", "tap DugmeCheck", "tap DugmeIzmeni");
		Assert.NotNull(O("DugmeOnMerry"));
		K("tap DugmeCheck", "tap DugmeHome");
		Assert.NotNull(O("Zavesa"));
		K("wait 1");
		Assert.NotNull(O("PrvaScenaGlavna"));
	}

	[Fact]
	public void Rating_HappyFaceYesOpensTheRatingPageThenAdsAndTheLastScreen() {
		// With the launch count at 4 and no rating stored, saving opens the rating screen instead
		// of an ad and stores rateovao as 1 at once.
		PlayerPrefs.SetInt("br_loada", 4);
		Oblacenje();
		K("tap Dugme14Save");
		Assert.DoesNotContain("ad shown", Ispis());
		Assert.NotNull(C<RateGlavnaScena>());
		Assert.Equal(1, PlayerPrefs.GetInt("rateovao"));
		K("wait 1", "tap DugmeSrecniSmajli");
		Assert.Null(C<RateGlavnaScena>());
		K("tap DugmeYesRate");
		// The happy face leads to a second prompt whose yes opens the details link, then shows the
		// ad and the last screen.
		Assert.Contains("URL opened: market://details?id=igra.bozic\nad shown", Ispis());
		Assert.Null(C<Rate_2_GlavnaScena>());
		Assert.NotNull(O("ZadnjiMeni"));
	}

	[Fact]
	public void CameraButton_OpensTheChoiceAndCloseOrEscapeGoesBack() {
		Oblacenje();
		K("tap Dugme13Kamera");
		Assert.NotNull(C<MenuChoose>());
		Assert.Null(O("Dugmici"));
		K("tap DugmeZatvoriProzor");
		Assert.NotNull(C<GlavnaSkripta>());
		Assert.NotNull(O("Dugmici"));
		K("tap Dugme13Kamera", "key Escape");
		Assert.Null(C<MenuChoose>());
		Assert.NotNull(C<GlavnaSkripta>());
	}

	[Fact]
	public void Photo_FeedSizedTakeAgainSwitchDoneAndCancel() {
		Oblacenje();
		K("tap Dugme13Kamera", "tap DugmeSlikajSe", "wait 0.2");
		Transform slika = O("SlikaPrava").transform;
		// The camera feed is shown 32 wide; switching camera flips it to -32, a mirrored image.
		Assert.Equal(32f, slika.localScale.x, 3);
		K("tap PromeniKameruDugme", "wait 0.2");
		Assert.Equal(-32f, slika.localScale.x, 3);
		// The first SlikajDugme tap pauses the front feed and shows the card with a retake icon. A
		// second tap stops and restarts the feed and hides the card. A third tap and Done keep the
		// card and close the photo menu.
		K("tap SlikajDugme");
		Assert.Contains("Front camera: paused", Ispis());
		Assert.NotNull(O("Cestitka2"));
		Assert.NotNull(O("SlicicaRetake"));
		K("tap SlikajDugme");
		Assert.Contains("Front camera: stopped\ncamera Front camera: playing", Ispis());
		Assert.Null(O("Cestitka2"));
		Assert.NotNull(O("SlicicaTake"));
		K("tap SlikajDugme", "tap DoneDugme");
		Assert.NotNull(O("Cestitka2"));
		Assert.NotNull(O("ZadnjiMeni"));
		Assert.Null(O("MeniSlikanjeUcitavanje"));
		K("tap DugmeIzmeni");
		Assert.NotNull(O("DugmeCheck"));
		Host.LoadScene(1);
		// Cancel and Escape both return to the dress-up without the picture object; Escape also
		// stops and restarts the back camera, the one in use after a fresh scene load.
		K("tap Dugme13Kamera", "tap DugmeSlikajSe", "tap CancelDugme");
		Assert.NotNull(C<GlavnaSkripta>());
		Assert.Null(O("SlikaGame"));
		Obrisi();
		K("tap Dugme13Kamera", "tap DugmeSlikajSe", "key Escape");
		Assert.Contains("Back camera: stopped\ncamera Back camera: playing", Ispis());
		Assert.NotNull(C<GlavnaSkripta>());
		Assert.Null(O("MeniSlikanjeUcitavanje"));
	}

	[Fact]
	public void LoadPicture_ShownSizedToItsAspectAgainDoneAndCancel() {
		string slika = Path.Combine(Path.GetTempPath(), "igra-slika.png");
		// A 40 by 20 picture is shown 36 wide with a 40-pixel texture; once the file is replaced
		// by a 20 by 40 one, SlikajDugme reloads it and the width becomes 9.
		File.WriteAllBytes(slika, Png(40, 20));
		Oblacenje();
		PicturePicker.Chosen = slika;
		K("tap Dugme13Kamera", "tap DugmeUcitajSliku");
		Assert.NotNull(O("SlikaGame"));
		Assert.Equal(36f, O("SlikaPrava").transform.localScale.x, 3);
		Assert.Equal(40, O("SlikaPrava").GetComponent<Renderer>().material.mainTexture.width);
		File.WriteAllBytes(slika, Png(20, 40));
		K("tap SlikajDugme");
		Assert.Equal(9f, O("SlikaPrava").transform.localScale.x, 3);
		K("tap DoneDugme");
		Assert.NotNull(O("ZadnjiMeni"));
		Assert.Null(O("MeniSlikanjeUcitavanje"));
		Host.LoadScene(1);
		K("tap Dugme13Kamera", "tap DugmeUcitajSliku", "tap CancelDugme");
		Assert.NotNull(C<GlavnaSkripta>());
		K("tap Dugme13Kamera", "tap DugmeUcitajSliku", "key Escape");
		Assert.NotNull(C<GlavnaSkripta>());
		Assert.Null(O("SlikaGame"));
	}

	/// <summary>A PNG of w by h grey pixels, written with the same writer as the screenshots.</summary>
	internal static byte[] Png(int w, int h) {
		// A zeroed buffer of w times h bytes holds one grey sample per pixel; it is encoded into
		// memory and returned as bytes.
		MemoryStream s = new MemoryStream();
		new StbImageWriteSharp.ImageWriter().WritePng(new byte[w * h], w, h, StbImageWriteSharp.ColorComponents.Grey, s);
		return s.ToArray();
	}

	[Fact]
	public void RemoveAds_OpensSettingsWhereLanguageAndCreditsWork() {
		Oblacenje();
		K("tap Dugme11RemoveAds");
		Assert.NotNull(C<SettingsPrvaScena>());
		K("tap DugmeLanguage", "tap DugmeNemacki");
		// Picking German relocalizes the texts at once; the last text is the greeting.
		Assert.Equal("Frohe\nWeihnachten", C<XMLParser>().Tekstovi.Last().text);
		K("tap DugmeCredits");
		Assert.NotNull(C<CreditsPrvaScena>());
		K("tap DugmeCreditsBack", "tap DugmeSettingsBack");
		Assert.Null(C<SettingsPrvaScena>());
		// Closing settings opened from the remove-ads button brings down no curtain, unlike Home.
		Assert.Null(O("Zavesa"));
	}
}
