using UnityEngine;

/// <summary>
/// The bridge to the device, the ad network and the store; one in each scene, on Komunikacija.
/// </summary>
public class Komunikacija : MonoBehaviour {
	public string MoreAppsLink;
	public string OceniLink;

	public void ProveriPermisijuKamera() {
		Application.RequestUserAuthorization(UserAuthorization.WebCam);
		if(Application.HasUserAuthorization(UserAuthorization.WebCam)) {
			FindObjectOfType<MenuChoose>().ImaPermisijuKamera();
		}
	}

	public void ProveriPermisijuGalerijaLoad() {
		FindObjectOfType<MenuChoose>().ImaPermisijuGalerija();
	}

	void UcitajSliku() {
		PicturePicker.Pick(putanja => FindObjectOfType<UcitavanjeSlike>().SlikaPutanja(putanja));
	}

	/// <summary>
	/// Closes the camera screen and its parent, and shows the card and the last screen.
	/// </summary>
	public void Zakrpa(GameObject slikanje, GameObject roditelj, GameObject cestitka, GameObject zadnjiMeni) {
		slikanje.SetActive(false);
		roditelj.SetActive(false);
		cestitka.SetActive(true);
		zadnjiMeni.SetActive(true);
	}

	void ProveriInterstitialPocetak() {
		FindObjectOfType<LoaderPocetak>().ProverioInterstitialPocetak(AdNetwork.InterstitialReady() ? "ima" : "nema");
	}

	void Reklame() {
		// Bought ad removal stops them.
		if(PlayerPrefs.GetInt("bez_reklama") == 1) {
			return;
		}
		AdNetwork.ShowInterstitial(() => JaviChartboostu("ChartboostPrikazan"), () => JaviChartboostu("ChartboostSklonjen"));
	}

	void DrugeReklame() {
		Reklame();
	}

	private void JaviChartboostu(string poruka) {
		ChartboostSk sk = FindObjectOfType<ChartboostSk>();
		if(sk != null) {
			sk.gameObject.SendMessage(poruka, string.Empty);
		}
	}

	void MoreApps() {
		Application.OpenURL(MoreAppsLink);
	}

	void Oceni() {
		Application.OpenURL(OceniLink);
	}

	void RemoveAds() {
		AppStore.Buy("remove_ads", placeno => {
			if(placeno) {
				PlayerPrefs.SetInt("bez_reklama", 1);
			}
		});
	}
}
