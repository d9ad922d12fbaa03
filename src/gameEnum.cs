/// <summary>
/// PlayerPrefs key names: the coin balance, the owned-car flags car0 to car8 and the free-coin rewards
/// already given.
/// </summary>
public class gameEnum {
	public const string TotalCoins = "TotalCoins";
	public const string car0 = "car0", car1 = "car1", car2 = "car2", car3 = "car3", car4 = "car4";
	public const string car5 = "car5", car6 = "car6", car7 = "car7", car8 = "car8";
	public const string likedFree = "likedFree";
	public const string SharedFree = "SharedFree";
	public const string DownloadedFree = "DownloadedFree";
}
