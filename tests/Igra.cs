using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh run of the game for each test: the game's statics as at launch, PlayerPrefs in a new
/// folder, what the game prints captured, the scenes of example/ registered.
/// </summary>
public abstract class Igra : IDisposable {
	readonly StringWriter izlaz = new StringWriter();
	readonly TextWriter konzola = Console.Out;
	readonly string folder = Path.Combine(Path.GetTempPath(), "igra-" + Guid.NewGuid());

	protected Igra() {
		Host.Reset();
		Staticno(typeof(LoaderPocetak), "pocetak", true);
		Staticno(typeof(Balon), "balon", 0);
		PrvaScenaGlavna.prvi_put = true;
		UnistiZavesu12.PrviPut = true;
		ScreenShot.scrsh = null;
		Application.persistentDataPath = folder;
		AppStore.AnswerPaidForTest(false);
		PicturePicker.Chosen = null;
		Console.SetOut(izlaz);
		Scene.Registruj();
	}

	public void Dispose() {
		Console.SetOut(konzola);
		if (Directory.Exists(folder))
			Directory.Delete(folder, true);
	}

	protected static void Staticno(Type tip, string polje, object vrednost) {
		tip.GetField(polje, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, vrednost);
	}

	protected static void K(params string[] komande) {
		foreach (string k in komande)
			Komande.Izvrsi(k);
	}

	/// <summary>The menu of a new run, past the loader.</summary>
	protected static void Meni() {
		Host.LoadScene(0);
		K("wait 6", "tap DuggmeContinue");
	}

	/// <summary>The dress-up screen, after its opening.</summary>
	protected static void Oblacenje() {
		Host.LoadScene(1);
		K("wait 1");
	}

	protected static GameObject O(string ime) {
		return GameObject.Find(ime);
	}

	protected static T C<T>() where T : Component {
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	protected string Ispis() {
		return izlaz.ToString();
	}

	/// <summary>What the game printed from here on.</summary>
	protected void Obrisi() {
		izlaz.GetStringBuilder().Clear();
	}

	/// <summary>Press on one object and release on another.</summary>
	protected static void PritisniPusti(string pritisni, string pusti) {
		Host.Pointer(Camera.main.WorldToScreenPoint(O(pritisni).GetComponent<Collider>().bounds.center), true, false);
		Host.Frame();
		Host.Pointer(Camera.main.WorldToScreenPoint(O(pusti).GetComponent<Collider>().bounds.center), false, true);
		Host.Run(0.5f);
	}

	/// <summary>Records when an object is shown and hidden.</summary>
	protected class Belezi : MonoBehaviour {
		public static List<string> dogadjaji = new List<string>();
		void OnEnable() { dogadjaji.Add(name + " on"); }
		void OnDisable() { dogadjaji.Add(name + " off"); }
	}
}
