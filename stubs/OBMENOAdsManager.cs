// Plain stand-in for the ad service that the menu and the loading screen call: it shows no ads and
// prints what it would show.
using UnityEngine;

public enum GameState { MENU, LEVEL_COMPLETE }

public class OBMENOAdsManager : Object {
	public static OBMENOAdsManager Instance = new OBMENOAdsManager();

	public void ShowAd(GameState state) => MonoBehaviour.print("ads: ad for " + state);
	public void ShowPopupAd(GameState state) => MonoBehaviour.print("ads: pop-up ad for " + state);
	public void HidePopupAd() => MonoBehaviour.print("ads: pop-up hidden");
	public void ShowMoreGames() => MonoBehaviour.print("ads: more games");
}
