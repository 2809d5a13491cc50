using System;
using UnityEngine;

// The start: registers the two scenes, loads scene 0 and reads one command a line until the end of
// input or Application.Quit.
Scene.Registruj();
Host.LoadScene(0);
string linija;
while (!Host.Quit && (linija = Console.ReadLine()) != null) {
	Console.WriteLine("> " + linija);
	Komande.Izvrsi(linija);
}
