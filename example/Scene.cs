/*
 * Builds in code the objects of scene 0, the menu, and scene 1, the dress-up, then wires the
 * scripts' public fields to them. Registruj hands Scena0 and Scena1 to Host, which calls one when
 * that scene is loaded. Napravi creates and places every object; Dugme adds a thin box collider so
 * raycasts can hit it, and Ekran makes a hidden screen with a full-size backdrop. Podesavanja
 * builds the Settings, Language and Credits screens for both scenes and gives XMLParser the texts
 * to translate. Some fields are read from children by index, so the order in which children are
 * created matters.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// What Unity's scene files would hold, built in code: scene 0 the menu, scene 1 the dress-up. The
/// camera looks along +z from z -20; screens stand in front (z -15), their Zatamni backdrop just
/// behind their buttons.
/// </summary>
public static class Scene {
	/// <summary>
	/// Each name becomes a Language button named "Dugme" plus the name, four to a row: i = 5 gives
	/// column 1 and row 1, at x -2 and y 0.5; the 18 names fill rows 0 to 4, and the last row holds
	/// only i 16 and 17, at y -5.5.
	/// </summary>
	static readonly string[] jezici = { "Engleski", "Francuski", "Arapski", "Danski", "Holandski", "Hrvatski", "Italijanski", "Malezijski", "Nemacki",
		"Poljski", "Portugalski", "Ruski", "Spanski", "Srpski", "Tajlandski", "Grcki", "Vijetnamski", "Indonezanski" };

	/// <summary>
	/// Index 0 is the menu and index 1 the dress-up; Program calls this before Host.LoadScene(0).
	/// </summary>
	public static void Registruj() {
		Host.RegisterScene(0, Scena0);
		Host.RegisterScene(1, Scena1);
	}

	/// <summary>
	/// With a null parent the local position is the world position. Activity is set last, so an
	/// object created hidden is already parented and placed.
	/// </summary>
	static GameObject Napravi(string ime, Transform roditelj, float x, float y, float z = 0f, bool aktivan = true) {
		GameObject g = new GameObject(ime);
		g.transform.parent = roditelj;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(aktivan);
		return g;
	}

	/// <summary>Anything that a raycast hits: a box collider and the button animation.</summary>
	static GameObject Dugme(string ime, Transform roditelj, float x, float y, float z = 0f, float sirina = 1.5f, float visina = 1.5f, bool aktivan = true) {
		// The collider is only 0.1 deep, and 1.5 square by default. SettingsPrvaScena and
		// ZadnjiMeni play "DugmeAnim" on a pressed object only when its name contains "Dugme".
		GameObject g = Napravi(ime, roditelj, x, y, z, aktivan);
		g.AddComponent<BoxCollider>().size = new Vector3(sirina, visina, 0.1f);
		g.AddComponent<Animation>();
		return g;
	}

	/// <summary>
	/// XMLParser finds a translation by the name of the TextMesh object, so this name is also the
	/// XML element name.
	/// </summary>
	static TextMesh Tekst(string ime, Transform roditelj, float x, float y, string tekst, float z = 0f) {
		TextMesh t = Napravi(ime, roditelj, x, y, z).AddComponent<TextMesh>();
		t.text = tekst;
		return t;
	}

	/// <summary>
	/// With a null g, the material is only returned and no renderer shows it; Komande's show
	/// command prints the texture name given here.
	/// </summary>
	static Material Materijal(string ime, GameObject g, string tekstura) {
		Material m = new Material { name = ime, mainTexture = new Texture2D(4, 4, TextureFormat.ARGB32, false) { name = tekstura } };
		if (g != null)
			g.AddComponent<MeshRenderer>().material = m;
		return m;
	}

	/// <summary>
	/// Names run from ime plus 0 to ime plus koliko minus 1, so ("Pozadina", 3) gives Pozadina0,
	/// Pozadina1 and Pozadina2.
	/// </summary>
	static Texture[] Teksture(string ime, int koliko) {
		return Enumerable.Range(0, koliko).Select(i => (Texture)new Texture2D(4, 4, TextureFormat.ARGB32, false) { name = ime + i }).ToArray();
	}

	/// <summary>A screen that starts hidden, with its dimming backdrop.</summary>
	static GameObject Ekran(string ime, float z = -15f) {
		// Physics.Raycast returns the nearest hit. From the camera at z -20, the screen's buttons
		// at -15 come first, then the backdrop at -14, which catches taps before they reach
		// anything at z 0 behind it. That backdrop is named Zatamni, and Settings ignores releases
		// on it.
		GameObject e = Napravi(ime, null, 0, 0, z, false);
		Dugme("Zatamni", e.transform, 0, 0, 1f, 25.6f, 14.4f);
		return e;
	}

	static void Kamera() {
		Napravi("Main Camera", null, 0, 0, -20f).AddComponent<Camera>();
	}

	static GameObject Zvuci() {
		// The AudioSource goes on first because SoundHolderGlavna.Pusti fetches it with
		// GetComponent on every sound.
		GameObject g = Napravi("Zvuci", null, 0, 0);
		g.AddComponent<AudioSource>();
		SoundHolderGlavna s = g.AddComponent<SoundHolderGlavna>();
		s.magija = new AudioClip { name = "Magija" };
		s.zavesa = new AudioClip { name = "Zavesa" };
		s.shuffle = new AudioClip { name = "Shuffle" };
		s.dugme = new AudioClip { name = "Dugme" };
		s.deda_goodbye = new AudioClip { name = "DedaGoodbye" };
		return g;
	}

	static GameObject Komunikacija() {
		// These links are the ones MoreApps and Oceni open with Application.OpenURL.
		GameObject g = Napravi("Komunikacija", null, 0, 0);
		Komunikacija k = g.AddComponent<Komunikacija>();
		k.MoreAppsLink = "market://search?q=pub:Igre";
		k.OceniLink = "market://details?id=igra.bozic";
		return g;
	}

	static void Zavese() {
		GameObject z = Napravi("ZavesaMenjanje", null, 0, 0, -19f);
		z.AddComponent<Animation>();
		z.AddComponent<UnistiZavesu12>();
	}

	/// <summary>Settings, Language and Credits, the same in both scenes; XMLParser gets their titles.</summary>
	static GameObject[] Podesavanja(GameObject zvuci, GameObject xml, params TextMesh[] tekstovi) {
		// The three screens start hidden, each with its back button at (-9, 5). The returned array
		// is in the order settings, language, credits, and the callers read it as [0], [1], [2].
		GameObject settings = Ekran("Settings"), language = Ekran("Language"), credits = Ekran("Credits");
		Dugme("DugmeSettingsBack", settings.transform, -9, 5);
		Dugme("DugmeLanguage", settings.transform, 0, 2);
		Dugme("DugmeCredits", settings.transform, 0, 0);
		Dugme("DugmeZvuk", settings.transform, 0, -2);
		SettingsPrvaScena s = settings.AddComponent<SettingsPrvaScena>();
		s.Language_Ekran = language;
		s.Credits_Ekran = credits;
		s.Zvuci_obj = zvuci;

		Dugme("DugmeLanguageBack", language.transform, -9, 5);
		for (int i = 0; i < jezici.Length; i++)
			Dugme("Dugme" + jezici[i], language.transform, -6 + 4 * (i % 4), 2.5f - 2 * (i / 4));
		Language_prva_scena l = language.AddComponent<Language_prva_scena>();
		l.SettingsEkran = settings;
		l.XMLParser = xml;
		l.Zvuci_obj = zvuci;

		Dugme("DugmeCreditsBack", credits.transform, -9, 5);
		CreditsPrvaScena c = credits.AddComponent<CreditsPrvaScena>();
		c.SettingsEkran = settings;
		c.Zvuci_obj = zvuci;

		// XMLParser gets the three titles plus any extra texts; scene 1 passes the two card
		// greetings. Both greetings are on objects named MerryChristmas, so both get the same
		// translation.
		xml.AddComponent<XMLParser>().Tekstovi = new[] { Tekst("NaslovSettings", settings.transform, 0, 5, ""),
			Tekst("NaslovLanguage", language.transform, 0, 5, ""), Tekst("NaslovCredits", credits.transform, 0, 5, "") }.Concat(tekstovi).ToArray();
		return new[] { settings, language, credits };
	}

	/// <summary>The main menu.</summary>
	public static void Scena0() {
		// Menu: the main buttons sit at z 0, and a collider covering the whole view lies farthest
		// back, at z 10.
		Kamera();
		GameObject glavna = Napravi("PrvaScenaGlavna", null, 0, 0);
		Zavese();
		GameObject zavesa = Napravi("Zavesa", null, 0, 0, -19f, false);
		zavesa.AddComponent<UnistiZavesu>();
		Dugme("PozadinaIza", null, 0, 0, 10f, 25.6f, 14.4f);
		Dugme("Dugme1Play", null, 0, -4, 0, 3, 2);
		Dugme("Dugme2MoreApps", null, -9, -5.5f);
		Dugme("Dugme4Settings", null, 9, -5.5f);
		Dugme("Dugme5RemoveAds", null, -9, 5.5f);

		// Animacije.Drobi_anim plays through GetComponent<Animation>, so the Animation is added to
		// that object before the script.
		GameObject deda = Napravi("Deda", null, 5, -1);
		deda.AddComponent<AudioSource>().clip = new AudioClip { name = "DedaMerry" };
		Dugme("MeckaFinal", deda.transform, 0, 0, 0, 3, 4);
		GameObject animacije = Napravi("Animacije", deda.transform, 0, 0);
		animacije.AddComponent<Animation>();
		animacije.AddComponent<Animacije>();
		deda.AddComponent<DedaMraz_Anim>().Animacije_obj = animacije;

		// The single Vatromet is inactive, and Skripta_za_vatromet.Ugasi plays its particles and
		// destroys it 3 seconds later; PrvaScenaGlavna gets the parent transform.
		GameObject vatrometi = Napravi("vatrometi", null, 0, 0, 100f);
		GameObject vatromet = Napravi("Vatromet", vatrometi.transform, 0, 0, 0, false);
		vatromet.AddComponent<ParticleSystem>();
		vatromet.AddComponent<Skripta_za_vatromet>();

		GameObject brojac = Napravi("Brojac", null, 0, 5.5f);
		// Seven digits, Cifra0 to Cifra6, from x -3 to x 3 in steps of one.
		brojac.AddComponent<Counter_Prva_Scena>().cifre = Enumerable.Range(0, 7).Select(i => Tekst("Cifra" + i, brojac.transform, -3 + i, 0, "")).ToArray();
		GameObject balon = Napravi("Balon", null, 0, 3, 2);
		balon.AddComponent<Animation>();
		balon.AddComponent<Balon>();
		Tekst("ArapskiNaziv", null, -6, 3, "العربية").gameObject.AddComponent<arabic_name>();
		GameObject atlas = Napravi("Atlas", null, -6, 0);
		atlas.AddComponent<MeshFilter>();
		atlas.AddComponent<MeshRenderer>();
		Atlas a = atlas.AddComponent<Atlas>();
		a.kolona = 2;
		a.red = 1;
		Napravi("LevaIvica", null, -10, -2).AddComponent<ZalepiLevo>();
		Napravi("DesnaIvica", null, 10, -2).AddComponent<ZalepiDesno>();
		GameObject skala = Napravi("VratiScale", null, 0, -6.5f);
		skala.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
		skala.AddComponent<ZaDugmiceVratiScale>();
		Napravi("ScreenShot", null, 0, 0).AddComponent<ScreenShot>();

		GameObject komunikacija = Komunikacija();
		GameObject zvuci = Zvuci();
		GameObject reklama = Napravi("ChartboostSk", null, 0, 0);
		// This hidden full-screen collider is a child at local z -18, so when shown it stands in
		// front of every other collider built here.
		reklama.AddComponent<ChartboostSk>().kolajder = Dugme("ReklamaKolajder", reklama.transform, 0, 0, -18f, 25.6f, 14.4f, false);

		GameObject loader = Ekran("Loader");
		// The one screen shown at start; its spinner and hidden Continue button sit at local z -1,
		// in front of its own backdrop.
		loader.SetActive(true);
		LoaderPocetak lp = loader.AddComponent<LoaderPocetak>();
		lp.spinner = Napravi("Spinner", loader.transform, 0, 0, -1f);
		lp.ContinueButton = Dugme("DuggmeContinue", loader.transform, 0, -3, -1f, 3, 1.5f, false);
		lp.Komunikacija = komunikacija;

		GameObject[] ekrani = Podesavanja(zvuci, Napravi("XMLParser", null, 0, 0));
		PrvaScenaGlavna p = glavna.AddComponent<PrvaScenaGlavna>();
		p.Settings_Ekran = ekrani[0];
		p.Language_Ekran = ekrani[1];
		p.Credits_Ekran = ekrani[2];
		p.Loader_Ekran = loader;
		p.Komunikacija_obj = komunikacija;
		p.Zvuci_obj = zvuci;
		p.Deda = deda;
		p.Zavesa = zavesa;
		p.vatrometi = vatrometi.transform;
	}

	/// <summary>The card with its greeting first, then its off, on and check buttons.</summary>
	static GameObject Cestitka(string ime, out TextMesh tekst) {
		GameObject c = Napravi(ime, null, 0, 0, 0, false);
		GameObject merry = Dugme("MerryChristmas", c.transform, 0, -2, -12.3f, 5, 2);
		tekst = merry.AddComponent<TextMesh>();
		tekst.text = "Merry\nChristmas";
		Dugme("DugmeOffMerry", c.transform, 5, -6, -13f, 1.5f, 1.5f, false);
		Dugme("DugmeOnMerry", c.transform, 3, -6, -13f, 1.5f, 1.5f, false);
		Dugme("DugmeCheck", c.transform, 10, -6, -13f, 1.5f, 1.5f, false);
		Tekst("BrojKaraktera", c.transform, 0, -5, "", -12.3f);
		return c;
	}

	static void Kartica(MonoBehaviour skripta, GameObject c, GameObject zadnji) {
		// dynamic lets one routine fill same-named fields on both card scripts; a missing field
		// fails only at run time, when the scene is built.
		dynamic k = skripta;
		k.Tekst = c.transform.GetChild(0).gameObject;
		k.glavni_txt_mesh = c.transform.GetChild(0).GetComponent<TextMesh>();
		k.Dugme_off_merry = c.transform.GetChild(1);
		k.Dugme_on_merry = c.transform.GetChild(2);
		k.check_dugme = c.transform.GetChild(3);
		k.br_karaktera = c.transform.GetChild(4).GetComponent<TextMesh>();
		k.Zadnji_Ekran = zadnji;
	}

	/// <summary>The dress-up screen.</summary>
	public static void Scena1() {
		Kamera();
		GameObject glavna = Napravi("GlavnaSkripta", null, 0, 0);
		Zavese();
		GameObject zavesa = Napravi("Zavesa", null, 0, 0, -19f, false);

		// Materijal puts a renderer on this object, and PromeniPozadinu then moves it through
		// three textures. Starting at index 0, the first non-random Promeni shows Pozadina1.
		GameObject pozadina = Dugme("PozadinaMenjajj", null, 0, 0, 10f, 25.6f, 14.4f);
		PromeniPozadinu pp = pozadina.AddComponent<PromeniPozadinu>();
		pp.Pozadina = Materijal("Pozadina", pozadina, "Pozadina0");
		pp.Pozadine = Teksture("Pozadina", 3);

		GameObject dugmici = Napravi("Dugmici", null, 0, 0);
		GameObject kolona = Napravi("Kolona", dugmici.transform, -11, 0);
		string[] kolone = { "Dugme1Sesir", "Dugme2Naocare", "Dugme3Brada", "Dugme4Bunda", "Dugme5Rukavice", "Dugme6Pantalone", "Dugme7Cipele", "Dugme8Pokloni", "Dugme9Pozadine" };
		// The buttons step down by 2.4 from y 5.6: i = 3 lands at -1.6 and i = 8 at -13.6, below
		// the -7.2 edge of the backdrop. Their parent Kolona goes to GlavnaSkripta as
		// obj_koji_se_pomera.
		for (int i = 0; i < kolone.Length; i++)
			Dugme(kolone[i], kolona.transform, 0, 5.6f - 2.4f * i, 0, 2, 2);
		Dugme("StrelicaNaGore", dugmici.transform, -11, 6.6f, -1f, 2, 1);
		Dugme("StrelicaNaDole", dugmici.transform, -11, -6.6f, -1f, 2, 1);
		string[] strana = { "Dugme10Shuffle", "Dugme11RemoveAds", "Dugme12Home", "Dugme13Kamera", "Dugme14Save" };
		for (int i = 0; i < strana.Length; i++)
			Dugme(strana[i], dugmici.transform, 11, 5 - 2.5f * i);

		// Santa and the parts that a tap changes, as GlavnaSkripta.Promene reads their names.
		GameObject mecka = Napravi("MeckaSve", null, 0, -0.1f, -10f);
		// The scale of 2 doubles the children's offsets in world space: 1KapaDugme at local y 4
		// lands at world y 7.9.
		mecka.transform.localScale = new Vector3(2f, 2f, 1f);
		MenjajTeksturu menjaj = Napravi("MenjajTeksturu", null, 0, 0).AddComponent<MenjajTeksturu>();
		string[] delovi = { "Kapa", "Naocare", "Brada", "Bunda", "Rukavice", "Pantalone", "Cizme" };
		// The order of delovi matches the part indices of MenjajTeksturu.Promeni, from 0 for Kapa
		// to 6 for Cizme. The seven materials have no renderer of their own; the part buttons
		// share them, so both glove buttons, which use index 4, always change together.
		menjaj.Delovi = delovi.Select(d => Materijal(d, null, d + "0")).ToArray();
		Texture[][] teksture = delovi.Select(d => Teksture(d, 4)).ToArray();
		menjaj.Kape = teksture[0];
		menjaj.Naocare = teksture[1];
		menjaj.Brade = teksture[2];
		menjaj.Bunde = teksture[3];
		menjaj.Rukavice = teksture[4];
		menjaj.Pantalone = teksture[5];
		menjaj.Cizme = teksture[6];
		// The deo field indexes Delovi, so entries that share a number show the same material.
		var delovi_na_mecki = new (string ime, int deo, float x, float y)[] { ("1KapaDugme", 0, 0, 4), ("2NaocareDugme", 1, 0, 2.8f), ("3BradaDugme", 2, 0, 1.6f),
			("4BundaDugme", 3, 0, 0), ("9LevaRukavicaDugme", 4, -2.5f, 0), ("9DesnaRukavicaDugme", 4, 2.5f, 0), ("6PantaloneDugme", 5, 0, -2.5f), ("7CipeleDugme", 6, 0, -4.5f) };
		foreach (var d in delovi_na_mecki)
			Dugme(d.ime, mecka.transform, d.x, d.y, 0, 2, 1).AddComponent<MeshRenderer>().material = menjaj.Delovi[d.deo];
		GameObject rukav = Napravi("LeviRukav", mecka.transform, -1.5f, 0.5f);
		rukav.AddComponent<Animation>();
		Dugme("DodaciPlane", mecka.transform, 4, -4, 0, 2, 2);
		// A 7 by 10 collider behind the parts, disabled here; the camera screen and the picture
		// screen get it as MeckaCela.
		BoxCollider cela = Napravi("MeckaCela", mecka.transform, 0, 0, 1f).AddComponent<BoxCollider>();
		cela.size = new Vector3(7, 10, 0.1f);
		cela.enabled = false;

		GameObject dodaci = Napravi("Dodaci", null, 5, 2, -10f);
		GameObject zenski = Napravi("DodaciZenski", dodaci.transform, 0, 0);
		GameObject muski = Napravi("DodaciMuski", dodaci.transform, 0, 0, 0, false);
		for (int i = 0; i < 3; i++) {
			// Only child 0 of each group starts active, which matches PromeniDodaotke's starting
			// index of 0; the male group as a whole starts hidden.
			Napravi("DodatakZenski" + i, zenski.transform, 0, 0, 0, i == 0);
			Napravi("DodatakMuski" + i, muski.transform, 0, 0, 0, i == 0);
		}
		GameObject efekti = Napravi("Efekti", null, 0, 0, -11f);
		// Nine particle systems, Efekat0 to Efekat8, in order, for GlavnaSkripta.Efekti.
		ParticleSystem[] efekat = Enumerable.Range(0, 9).Select(i => Napravi("Efekat" + i, efekti.transform, 0, 0).AddComponent<ParticleSystem>()).ToArray();

		GameObject komunikacija = Komunikacija();
		GameObject zvuci = Zvuci();
		// Taken from the Zvuci object just made, so every script below shares this one
		// SoundHolderGlavna.
		SoundHolderGlavna sh = zvuci.GetComponent<SoundHolderGlavna>();

		// The camera screen and the picture screen under one parent; the photo and the cards stay beside it.
		GameObject slikaGame = Napravi("SlikaGame", null, 0, 0, -5f, false);
		GameObject slikaPrava = Napravi("SlikaPrava", slikaGame.transform, 0, 0);
		// Scaled 18 times, and shows the material Slika, which the camera screen and the picture
		// screen both receive.
		slikaPrava.transform.localScale = new Vector3(18f, 18f, 1f);
		Material slika = Materijal("Slika", slikaPrava, "Prazna");
		// The greetings returned here go to Podesavanja, so they are translated along with the
		// titles.
		GameObject cestitka = Cestitka("Cestitka", out TextMesh merry1);
		GameObject cestitka2 = Cestitka("Cestitka2", out TextMesh merry2);
		GameObject zadnji = Napravi("ZadnjiMeni", null, 0, 0, 0, false);
		Dugme("DugmeHome", zadnji.transform, 10, 5, -13f);
		Dugme("DugmeIzmeni", zadnji.transform, 10, 2.5f, -13f);

		GameObject meni = Napravi("MeniSlikanjeUcitavanje", null, 0, 0, 0, false);
		GameObject slikanje = Napravi("Slikanje", meni.transform, 0, 0, 0, false);
		GameObject ucitavanje = Napravi("Ucitavanje", meni.transform, 0, 0, 0, false);
		// The buttons at z -13.5 stand in front of the card and last-screen buttons at -13; the
		// Retake icon starts hidden under SlikajDugme.
		GameObject zatamni = Dugme("Zatamni", meni.transform, 0, 0, -11f, 25.6f, 14.4f, false);
		GameObject slikaj = Dugme("SlikajDugme", meni.transform, 10, 0, -13.5f);
		GameObject take = Napravi("SlicicaTake", slikaj.transform, 0, 0);
		GameObject retake = Napravi("SlicicaRetake", slikaj.transform, 0, 0, 0, false);
		Dugme("DoneDugme", meni.transform, 10, -3, -13.5f);
		Dugme("CancelDugme", meni.transform, 10, 3, -13.5f);
		GameObject promeni = Dugme("PromeniKameruDugme", meni.transform, 10, 6, -13.5f);

		GameObject menuChoose = Ekran("MenuChoose");
		Dugme("DugmeSlikajSe", menuChoose.transform, -3, 0);
		Dugme("DugmeUcitajSliku", menuChoose.transform, 3, 0);
		Dugme("DugmeZatvoriProzor", menuChoose.transform, 9, 5);

		GameObject rate = Ekran("Rate"), rate2 = Ekran("Rate2");
		Dugme("DugmeRateBack", rate.transform, -9, 5);
		Dugme("DugmeSrecniSmajli", rate.transform, -4, 0);
		Dugme("DugmeRavnodusniSmajli", rate.transform, 0, 0);
		Dugme("DugmeTuzniSmajli", rate.transform, 4, 0);
		Dugme("DugmeRate_2_Back", rate2.transform, -9, 5);
		Dugme("DugmeYesRate", rate2.transform, -3, 0);
		Dugme("DugmeNoRate", rate2.transform, 3, 0);
		RateGlavnaScena r = rate.AddComponent<RateGlavnaScena>();
		r.Rate_Drugi_Deo = rate2;
		r.Zadnja_Tabla = zadnji;
		r.Komunikacija = komunikacija;
		Rate_2_GlavnaScena r2 = rate2.AddComponent<Rate_2_GlavnaScena>();
		r2.Zadnja_Tabla = zadnji;
		r2.Komunikacija = komunikacija;

		// Called only after both cards exist, so merry1 and merry2 are set.
		GameObject[] ekrani = Podesavanja(zvuci, Napravi("XMLParser", null, 0, 0), merry1, merry2);

		// Kartica reads children by index: 0 greeting, 1 off, 2 on, 3 check, 4 character count, in
		// the order Cestitka creates them. ZadnjiMeni.Izmeni and cestitka_chek below read the same
		// indices.
		Kartica(cestitka.AddComponent<KucanjeCestitke>(), cestitka, zadnji);
		Kartica(cestitka2.AddComponent<KucanjeCestitke_2>(), cestitka2, zadnji);
		ZadnjiMeni zm = zadnji.AddComponent<ZadnjiMeni>();
		zm.Zavesa = zavesa;
		zm.Zvuci_obj = zvuci;
		// The component added to the first card just above.
		zm.cestitka = cestitka.GetComponent<KucanjeCestitke>();
		zm.cestitka_2 = cestitka2.GetComponent<KucanjeCestitke_2>();

		MenuChoose mc = menuChoose.AddComponent<MenuChoose>();
		mc.SlikajSe = slikanje;
		mc.Glavna = glavna;
		mc.UcitajSliku = ucitavanje;
		mc.MeniSlikanjeUcitavanje = meni;
		mc.Komunikacija = komunikacija;
		mc.zvuci = sh;
		mc.Dugmici = dugmici;

		// The camera screen and the picture screen share their buttons, the photo and the photo card.
		UcitavanjeSlike us = ucitavanje.AddComponent<UcitavanjeSlike>();
		us.Komunikacija = komunikacija;
		// Both scripts receive the same objects through dynamic, including the second card as
		// cestitka; GlavnaSkripta gets the first card.
		foreach (dynamic ekran in new MonoBehaviour[] { slikanje.AddComponent<SlikanjeSkripta>(), us }) {
			ekran.Glavna = glavna;
			ekran.Zatamni = zatamni;
			ekran.SlikaPrava = slikaPrava;
			ekran.Dugmici = dugmici;
			ekran.ZadnjiMeni = zadnji;
			ekran.SlicicaTake = take;
			ekran.SlicicaRetake = retake;
			ekran.Slika = slika;
			ekran.SlikaGame = slikaGame;
			ekran.SwitchCameraDugme = promeni;
			ekran.MeckaCela = cela;
			ekran.MeckaSve = mecka;
			ekran.zvuci = sh;
			ekran.cestitka = cestitka2;
		}

		GlavnaSkripta g = glavna.AddComponent<GlavnaSkripta>();
		g.Dugmici = dugmici;
		g.Efekti = efekat;
		g.Dodaci = dodaci;
		// Delovi[3] is the coat material.
		g.GlavniMecka = menjaj.Delovi[3];
		g.ZadnjiMeni = zadnji;
		g.MenuChoose = menuChoose;
		g.Zavesa = zavesa;
		g.Menjaj = menjaj;
		g.MenjajPozadinu = pp;
		// One PromeniDodaotke instance fills both DodaciZenski and MenjajDodatke.
		g.DodaciZenski = g.MenjajDodatke = zenski.AddComponent<PromeniDodaotke>();
		g.DodaciMuski = muski.AddComponent<PromeniDodaotke>();
		g.DodaciMuskiGame = muski;
		g.DodaciZenskiGame = zenski;
		g.zvuci = sh;
		g.DedaMraz = mecka;
		g.obj_koji_se_pomera = kolona.transform;
		g.Zvuci_obj = zvuci;
		g.Settings_meni = ekrani[0];
		g.Language_meni = ekrani[1];
		g.Credits_meni = ekrani[2];
		g.Rate_meni = rate;
		g.cestitka = cestitka;
		g.cestitka_chek = cestitka.transform.GetChild(3).gameObject;
		g.levi_rukav = rukav.transform;
	}
}
