using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The touch screen and the keyboard: one typed command a line, as the host gives it to the game.
/// </summary>
public static class Komande {
	public static void Izvrsi(string linija) {
		string[] r = linija.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (r.Length == 0)
			return;
		switch (r[0]) {
		case "tap":
			Prevuci(r[1], 0f);
			break;
		case "drag":
			Prevuci(r[1], Broj(r[2]));
			break;
		case "key":
			Host.KeyUp(Enum.Parse<KeyCode>(r[1]));
			Host.Frame();
			break;
		case "wait":
			Host.Run(Broj(r[1]));
			break;
		case "send":
			string[] poruka = r[2].Split(' ', 2);
			GameObject g = GameObject.Find(r[1]);
			if (g == null)
				Console.WriteLine("no active object " + r[1]);
			else
				g.SendMessage(poruka[0], poruka.Length > 1 ? poruka[1] : null);
			Host.Frame();
			break;
		case "pick":
			PicturePicker.Chosen = r.Length > 1 ? string.Join(" ", r.Skip(1)) : null;
			break;
		case "show":
			Prikazi();
			break;
		default:
			Console.WriteLine("commands: tap NAME, drag NAME DY, key Escape|S, wait SECONDS, send OBJECT MESSAGE [ARG], pick PATH, show");
			break;
		}
	}

	static float Broj(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>Presses on the object, holds a tenth of a second (or moves dy world units up over a fifth)
	/// and releases there; then a person's pause before the next command.</summary>
	static void Prevuci(string ime, float dy) {
		GameObject g = Host.Objects.FirstOrDefault(o => o.name == ime && o.GetComponent<Collider>() != null);
		if (g == null) {
			Console.WriteLine("no active object " + ime);
			return;
		}
		Vector3 tacka = Tacka(g);
		Host.Pointer(Camera.main.WorldToScreenPoint(tacka), true, false);
		Host.Frame();
		int koraci = dy == 0f ? 5 : 10;
		for (int i = 1; i <= koraci; i++) {
			Host.Pointer(Camera.main.WorldToScreenPoint(tacka + new Vector3(0, dy * i / koraci, 0)), false, i == koraci);
			Host.Frame();
		}
		Host.Run(0.6f);
	}

	/// <summary>The bounds' center, or the first point near it where nothing nearer covers the object.</summary>
	static Vector3 Tacka(GameObject g) {
		Bounds b = g.GetComponent<Collider>().bounds;
		float[] pomaci = { 0f, -0.4f, 0.4f, -0.2f, 0.2f };
		foreach (float x in pomaci)
			foreach (float y in pomaci) {
				Vector3 t = b.center + new Vector3(b.size.x * x, b.size.y * y, 0);
				if (Physics.Raycast(Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(t)), out RaycastHit hit) && hit.transform == g.transform)
					return t;
			}
		return b.center;
	}

	/// <summary>The active objects with their position, text, texture and last animation; then the PlayerPrefs.</summary>
	static void Prikazi() {
		foreach (GameObject g in Host.Objects) {
			string red = g.name + " " + g.transform.position;
			TextMesh t = g.GetComponent<TextMesh>();
			if (t != null)
				red += " text=\"" + t.text.Replace("\n", "\\n") + "\"";
			Renderer rend = g.GetComponent<Renderer>();
			if (rend != null && rend.material != null && rend.material.mainTexture != null)
				red += " texture=" + (string.IsNullOrEmpty(rend.material.mainTexture.name) ? rend.material.mainTexture.width + "x" + rend.material.mainTexture.height : rend.material.mainTexture.name);
			Animation a = g.GetComponent<Animation>();
			if (a != null && a.lastPlayed != null)
				red += " anim=" + a.lastPlayed;
			Console.WriteLine(red);
		}
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", Host.Prefs.Select(p => p.Key + "=" + p.Value.Replace("\n", "\\n"))));
	}
}
