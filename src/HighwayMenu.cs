/*
 * Runs the car-selection menu: each frame the camera eases toward whichever anchor transform
 * CamRef points at, and mouse clicks on GUI textures switch between the title menu, the settings
 * panel and the upgrade page. Start loads the coin balance and owned-car flags from PlayerPrefs
 * into static fields, parks the selected car at dummypos3 and hides the upgrade controls
 * off-screen with zero-time tweens. On the upgrade page, the arrows slide the current car and its
 * neighbour between dummy positions while pageIs holds a click state that the removeclick
 * coroutine resets. The buy button deducts the price and saves ownership, and play loads the
 * loading scene with MainGame as its target.
 */
using System.Collections;
using UnityEngine;

public class HighwayMenu : MonoBehaviour {
	public bool IsResetDataBase;
	bool Showtitlee;
	public Transform CamRef;
	public GUIText AvailableMoney_txt;
	public GUIText carCost_txt;
	/// <summary>
	/// Camera anchors. Start targets cam3a for the title screen, and the play button or the
	/// callstore path switches to cam4a.
	/// </summary>
	public Transform cam1a, cam2a,cam3a,cam4a,cam5a,cam6a;
	/// <summary>
	/// Lerp factor per second. At 1 and 60 fps the camera covers about 1/60 of the remaining gap
	/// each frame, so it slows as it nears the anchor.
	/// </summary>
	float SpeedPos = 1f;
	float SpeedRot = 1f;
	
	bool removetitle;
	public GameObject MenuPage;
	public GameObject Menu;
	public GameObject Setting;
	
	GUITexture upgrade_btn,BTN_PLAY, BTN_MoreGame, TEX_Title, TEX_BG, BTN_Setting;
	GUITexture Tex_Setting, BTN_SSound, BTN_SMoreGame, BTN_SClose, TEX_Fade;
	GUITexture availablemoney_gui, costbox_gui, prevarrow, nextarrow, buyCar_gui, play_gui;
	/// <summary>
	/// Index of the shown car, used for PoliceCars, CarPrices and CarsBuyed alike. It is static, so
	/// it keeps its value across scene loads and Start shows the same car again.
	/// </summary>
	public static int PoliceCarNumber = 0;
	/// <summary>
	/// Set by each arrow click and cleared by removeclick 1.5 seconds later.
	/// </summary>
	public static bool runnRotation = false;
	/// <summary>
	/// Price per car index. A car can be bought only when its price is at most HighWayTotalCoins,
	/// so index 0 costs nothing.
	/// </summary>
	public static int[] CarPrices = {0,50000,100000,150000,205000,250000,350000};
	/// <summary>
	/// 1 marks an owned car. Index 0 starts owned, and Start sets further entries from the saved
	/// car flags but clears none.
	/// </summary>
	public static int[] CarsBuyed = {1,0,0,0,0,0,0,0,0,0};
	bool clickNow = true;
	/// <summary>
	/// Upgrade-page click state. UpgradePage accepts arrow clicks, while ClickedNext and
	/// ClickedPrev drive the slide in Update until removeclick restores UpgradePage after 2.5
	/// seconds.
	/// </summary>
	public string pageIs = "UpgradePage";
	GameObject outgoingCar;
	GameObject incomingCar;
	public static int[] RewardsToEarn = {5000,10000,5000,15000,5000};
	public static float TotalCoins = 0.0f;
	public static int KilledTheifs = 0;
	public Transform dummypos1;
	public Transform dummypos2;
	public Transform dummypos3;
	public GameObject[] PoliceCars;
	public static int RewardAmount = 0;
	/// <summary>
	/// Coin balance mirrored from PlayerPrefs. It is held as a float but saved as an int through
	/// its string form.
	/// </summary>
	public static float HighWayTotalCoins = 0.0f;
	public AudioClip CarSwap,sirenSingle,carbuyorplay;
	public GameObject singleShotSound;
	public static HighwayMenu mee;
	/// <summary>
	/// When true at Start, the title screen is skipped and the upgrade page opens directly with the
	/// siren sound.
	/// </summary>
	public static bool callstore = false;

	bool onTimeclick = false;
	bool Inbuycoinss = false;
	bool Infreecoinss = false;
	bool Inminiscreen = false;
	
	private static bool addedDownloadMoney = false, addedShareMoney = false, addedLikeMoney = false;
	public static int showads = 0;
	
	/// <summary>
	/// Requests the menu popup ad before Start runs. The check lets the scene run when no ads
	/// manager instance exists.
	/// </summary>
	void Awake(){
		if (OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowPopupAd(GameState.MENU);
		}
	}
	
	
	void Start () {
		if (OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
		}
		
		// Keeps the screen awake while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		carControlls.TheifDied = false;
		mee = this;
		runnRotation = false;

		// Saved data is wiped only in the editor, and only with IsResetDataBase ticked.
		if(Application.isEditor){
			if(IsResetDataBase){
			PlayerPrefs.DeleteAll();
			}
		}
		
		// GetInt returns 0 for a missing key, so a fresh install is seeded with 1000 coins once.
		// The marker is then set to -1 so the seed is not repeated.
		if(PlayerPrefs.GetInt("SetPlayerPrefs") == 0){
			PlayerPrefs.SetInt(gameEnum.TotalCoins, 1000);
			PlayerPrefs.SetInt("SetPlayerPrefs",-1);
		}
		HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
		AvailableMoney_txt.text = "$ "+HighWayTotalCoins;
		// Font sizes scale with screen width through integer division, e.g. a width of 1280 gives
		// 28 and 36.
		AvailableMoney_txt.fontSize = Screen.width/45;
		carCost_txt.fontSize = Screen.width/35;
		
		
		// Restores the ownership flags that the buy branch in Update saves; only the exact string
		// "true" counts.
		if(PlayerPrefs.GetString(gameEnum.car0) == "true"){
			CarsBuyed[0] = 1;
		}
		
		if(PlayerPrefs.GetString(gameEnum. car1) == "true"){
			CarsBuyed[1] = 1;
		}
			
		if(PlayerPrefs.GetString(gameEnum. car2) == "true"){
			CarsBuyed[2] = 1;
		}
			
		if(PlayerPrefs.GetString(gameEnum. car3) == "true"){
			CarsBuyed[3] = 1;
		}
		
		if(PlayerPrefs.GetString(gameEnum. car4) == "true"){
			CarsBuyed[4] = 1;
		}
			
		if(PlayerPrefs.GetString(gameEnum. car5) == "true"){
			CarsBuyed[5] = 1;
		}
			
		if(PlayerPrefs.GetString(gameEnum. car6) == "true"){
			CarsBuyed[6] = 1;
		}
			
		if(PlayerPrefs.GetString(gameEnum. car7) == "true"){
			CarsBuyed[7] = 1;
		}
		
		if(PlayerPrefs.GetString(gameEnum. car8) == "true"){
			CarsBuyed[8] = 1;
		}
			
			
		// Hides every car, then shows only the selected one at dummypos3, the centre slot that the
		// slide animation also targets.
		foreach(GameObject pc in PoliceCars){
			pc.SetActive(false);
			}
		PoliceCars[PoliceCarNumber].SetActive(true);
		PoliceCars[PoliceCarNumber].transform.position = dummypos3.transform.position;
			
		removetitle = false;
		
		CamRef = cam3a;
			upgrade_btn = GUIItils.FindAndFit("UpgradeTitle");
			BTN_PLAY = GUIItils.FindAndFit("BTN_Play");
			BTN_MoreGame = GUIItils.FindAndFit("BTN_MoreGame");
			BTN_Setting = GUIItils.FindAndFit("BTN_Setting");
			TEX_Title = GUIItils.FindAndFit("TEX_Title");
			TEX_BG = GameObject.Find("TEX_MenuBG").guiTexture;
			TEX_BG.pixelInset = new Rect(0,0,Screen.width, Screen.height);
		
		    Tex_Setting =GUIItils.FindAndFit("Tex_Setting");		
			BTN_SSound = GUIItils.FindAndFit("BTN_SSound");
			BTN_SMoreGame = GUIItils.FindAndFit("BTN_SMoreGame");
			BTN_SClose = GUIItils.FindAndFit("BTN_SClose");
			
			 TEX_Fade = GameObject.Find("TEX_Fade").guiTexture;
			TEX_Fade.pixelInset = new Rect(0,0,Screen.width, Screen.height);
		
		// Pops the three title buttons in; they must be looked up above before this call.
		CallToMenuTween();
		
			availablemoney_gui =  GUIItils.FindAndFit("availablemoney_gui");
			costbox_gui =  GUIItils.FindAndFit("costbox_gui");
			nextarrow =  GUIItils.FindAndFit("prevarrow");
			prevarrow =  GUIItils.FindAndFit("nextarrow");
			buyCar_gui =  GUIItils.FindAndFit("buyCar_gui");
			play_gui =  GUIItils.FindAndFit("play_gui");
		
		
		// Zero-time fades keep the upgrade title and money display hidden until the upgrade page
		// fades them in.
		iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(availablemoney_gui.gameObject, iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(AvailableMoney_txt.gameObject, iTween.Hash("alpha",0,"time",0));
		
		Setting.SetActive(false);
		// Moves the upgrade controls off-screen so that ShowupgardePageButtons can slide them in
		// later.
		upgardePageButtonsReset();
		settingPageButtonsReset();
		
		if(callstore){
							
				CamRef = cam4a;
				AtfirstShowupgardePageButtons();
							
				//****** configuring iTween
				iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha",1,"time",1.0f,"delay",0.8f));
				iTween.FadeTo(availablemoney_gui.gameObject, iTween.Hash("alpha",1,"time",1,"delay",2));
				iTween.FadeTo(AvailableMoney_txt.gameObject, iTween.Hash("alpha",1,"time",1,"delay",2.5f));
				
				singleShotSound.audio.clip = sirenSingle;
				singleShotSound.audio.PlayOneShot(sirenSingle);
				singleShotSound.audio.volume = 0.4f;
				
				// Clicks gated by clickNow wait until enablebuttons sets it back after 0.8
				// seconds.
				clickNow = false;
				StartCoroutine("enablebuttons");
			settingPageButtonsReset();
			ShowupgardePageButtons();
				}
		
		onTimeclick = false;
	}
	
	

	
	/// <summary>
	/// First snaps the texture to hidden through ResetTween, then tweens alpha to 0.5 and scale to
	/// zero with the given easing. The fade ends half a second early: with a time of 0.8 it lasts
	/// 0.3 seconds, while the scale runs for 0.8 seconds.
	/// </summary>
	void SetTOiTween(GUITexture gTexture, float time, float delay, iTween.EaseType easeType){
		ResetTween(gTexture);
		iTween.FadeTo(gTexture.gameObject, iTween.Hash("alpha",0.5f,"time", time-0.5f ,"delay", delay, "easetype", easeType));
		iTween.ScaleTo(gTexture.gameObject, iTween.Hash("x", 0f , "y", 0f, "time", time ,"delay", delay, "easetype", easeType));
	}
	
	/// <summary>
	/// Replays the pop-in for the title buttons, both at Start and when the settings panel closes.
	/// </summary>
	void CallToMenuTween(){
		SetTOiTween(BTN_PLAY, 0.8f, 0.1f, iTween.EaseType.easeOutBounce);
			SetTOiTween(BTN_MoreGame, 0.8f, 0.1f, iTween.EaseType.easeOutBounce);
			SetTOiTween(BTN_Setting, 0.8f, 0.1f, iTween.EaseType.easeOutBounce);
	}
	
	/// <summary>
	/// The same pop-in for the settings panel and its buttons when it opens.
	/// </summary>
	void CallToSettingTween(){
		SetTOiTween(Tex_Setting, 0.8f, 0.1f, iTween.EaseType.easeOutBounce);
			SetTOiTween(BTN_SSound, 0.8f, 0.1f, iTween.EaseType.easeOutBounce);
			SetTOiTween(BTN_SMoreGame, 0.8f, 0.1f, iTween.EaseType.easeOutBounce);
			SetTOiTween(BTN_SClose, 0.8f, 0.1f, iTween.EaseType.easeOutBounce);
	}
	
	/// <summary>
	/// Time-zero tweens, so the next animation starts from alpha 0 and scale -0.08.
	/// </summary>
	void ResetTween(GUITexture gTexture){
		iTween.FadeTo(gTexture.gameObject, iTween.Hash("alpha",0,"time", 0 ,"delay", 0));
		iTween.ScaleTo(gTexture.gameObject, iTween.Hash("x", -0.08f ,"y", -0.08f ,"time",0f,"delay",0));
	}
	
	
	
	
	/// <summary>
	/// Writes the owned flag for all nine car keys. CarsBuyed is not touched here; Start reads the
	/// flags back on the next load.
	/// </summary>
	void purchasedAllCars(){
			PlayerPrefs.SetString(gameEnum.car0,"true");
			PlayerPrefs.SetString(gameEnum.car1,"true");
			PlayerPrefs.SetString(gameEnum.car2,"true");
			PlayerPrefs.SetString(gameEnum.car3,"true");
			PlayerPrefs.SetString(gameEnum.car4,"true");
			PlayerPrefs.SetString(gameEnum.car5,"true");
			PlayerPrefs.SetString(gameEnum.car6,"true");
			PlayerPrefs.SetString(gameEnum.car7,"true");
			PlayerPrefs.SetString(gameEnum.car8,"true");
	}
	
	/// <summary>
	/// Instantly parks the upgrade controls out of view: the cost box, buy and play below the
	/// bottom (y -1), and the arrows beyond the left and right edges.
	/// </summary>
	void upgardePageButtonsReset(){
		
		  
		iTween.FadeTo(carCost_txt.gameObject, iTween.Hash("alpha",0,"time",0));
		iTween.MoveTo(costbox_gui.gameObject, iTween.Hash("y",-1,"time",0));
		iTween.MoveTo(nextarrow.gameObject, iTween.Hash("x",-2,"time",0));
		iTween.MoveTo(prevarrow.gameObject, iTween.Hash("x",2,"time",0));
		iTween.MoveTo(buyCar_gui.gameObject, iTween.Hash("y",-1,"time",0));
		iTween.MoveTo(play_gui.gameObject, iTween.Hash("y",-1,"time",0));		
	}
	
	/// <summary>
	/// Shows the level-complete ad one second after the upgrade page opens.
	/// </summary>
	IEnumerator requestToShowAds(){
		yield return new WaitForSeconds(1f);
		if (OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
		}
	}
	
	  	    

	
	
	void settingPageButtonsReset(){

	}
		
	/// <summary>
	/// Eases the camera toward CamRef every frame, then tests clicks. The slide code at the end
	/// runs whenever pageIs is in a clicked state, whatever the input.
	/// </summary>
	void Update () {
		transform.position = Vector3.Lerp(transform.position, CamRef.transform.position, Time.deltaTime * SpeedPos);
		transform.rotation = Quaternion.Slerp(transform.rotation, CamRef.transform.rotation, Time.deltaTime * SpeedRot);		
			
		if(Input.GetMouseButtonDown(0)){

		// Play on the title menu makes MenuPage inactive at once, so the later title-menu checks
		// in this same frame fail.
		if(MenuPage.activeInHierarchy){
			if(BTN_PLAY.GetScreenRect().Contains(Input.mousePosition)){
				if(OBMENOAdsManager.Instance){
					OBMENOAdsManager.Instance.HidePopupAd();
				}
				CamRef = cam4a;
			
				removetitle = false;
				AtfirstShowupgardePageButtons();

					}	
				}		
			
			if(MenuPage.activeInHierarchy){
			if(BTN_MoreGame.GetScreenRect().Contains(Input.mousePosition)){
				if(OBMENOAdsManager.Instance){
					OBMENOAdsManager.Instance.ShowMoreGames();
				}
					}	
				}
				
				// Opening settings hides the Menu object and pops in the settings panel; closing
				// reverses this.
				if(MenuPage.activeInHierarchy && (!Setting.activeInHierarchy)){
			if(BTN_Setting.GetScreenRect().Contains(Input.mousePosition)){
				Menu.SetActive(false);
				Setting.SetActive(true);
				CallToSettingTween();
				}	
				}
			
				if(MenuPage.activeInHierarchy && Setting.activeInHierarchy){
			if(BTN_SMoreGame.GetScreenRect().Contains(Input.mousePosition)){
				if(OBMENOAdsManager.Instance){
					OBMENOAdsManager.Instance.ShowMoreGames();
				}
					}	
				}
				
				if(MenuPage.activeInHierarchy && Setting.activeInHierarchy){
			if(BTN_SClose.GetScreenRect().Contains(Input.mousePosition)){
				Setting.SetActive(false);
				Menu.SetActive(true);
				CallToMenuTween();
				
				}	

			}
				
				
				// play_gui is disabled while an unowned car is shown. The scene change waits for
				// startgame's half-second delay after the sound starts.
				if(play_gui.GetScreenRect().Contains(Input.mousePosition) && play_gui.enabled && !Inminiscreen){
					if(OBMENOAdsManager.Instance){
						OBMENOAdsManager.Instance.HidePopupAd();
					}
					
					singleShotSound.audio.clip = carbuyorplay;
					singleShotSound.audio.PlayOneShot(carbuyorplay);
					singleShotSound.audio.volume = 1f;
					
					StartCoroutine(startgame());
				}
				
				
				
		// Buying needs an enabled button and enough coins. With 60000 coins, car 1 at 50000 passes
		// and leaves 10000, while car 2 at 100000 is ignored.
		if(buyCar_gui.GetScreenRect().Contains(Input.mousePosition) && buyCar_gui.enabled && !Inminiscreen && CarPrices[PoliceCarNumber] <= HighWayTotalCoins){
		       
				// The balance is saved through its string form: 10000f prints as 10000 and parses
				// back as the int 10000.
				HighWayTotalCoins -= CarPrices[PoliceCarNumber];
				AvailableMoney_txt.text = "$ "+HighWayTotalCoins;
				PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
				// Ownership in memory is set now; the coins and the flag below are saved together.
				CarsBuyed[PoliceCarNumber] = 1;
				
				// Swaps the cost box and buy button for play, because the car is now owned.
				costbox_gui.enabled = false;
				carCost_txt.enabled = false;
				buyCar_gui.enabled = false;
				play_gui.enabled = true;
				
				
				// Saves the flag under this index's key so Start restores the ownership on the
				// next load.
				if(PoliceCarNumber == 0)
				{
		   			PlayerPrefs.SetString(gameEnum.car0,"true");
		   		}
								
				if(PoliceCarNumber == 1)
				{
		   			PlayerPrefs.SetString(gameEnum.car1,"true");
		   		}
		   		
		   		if(PoliceCarNumber == 2)
		   		{
		   			PlayerPrefs.SetString(gameEnum.car2,"true");
		   		}
		   		
		   		if(PoliceCarNumber == 3)
		   		{
		   			PlayerPrefs.SetString(gameEnum.car3,"true");
		   		}
		   		
		   		if(PoliceCarNumber == 4)
		   		{
		   			PlayerPrefs.SetString(gameEnum.car4,"true");
		   		}

		   		if(PoliceCarNumber == 5)
		   		{
		   			PlayerPrefs.SetString(gameEnum.car5,"true");
		   		}
		   		if(PoliceCarNumber == 6)
		   		{
		   			PlayerPrefs.SetString(gameEnum.car6,"true");
		   		}
		   		if(PoliceCarNumber == 7)
		   		{
		   			PlayerPrefs.SetString(gameEnum.car7,"true");
		   		}
		   		if(PoliceCarNumber == 8)
		   		{
		   			PlayerPrefs.SetString(gameEnum.car8,"true");
		   		}
		   		PlayerPrefs.Save();
		}
		
	
		// Arrow clicks count only in the UpgradePage state, so further arrow clicks during the
		// 2.5-second slide are ignored.
		if(pageIs == "UpgradePage")
		{
					// The upper bound stops the index at 6, the last priced car. Both cars are kept
					// for the slide animation.
					if(nextarrow.GetScreenRect().Contains(Input.mousePosition) && PoliceCarNumber < 6){
				// Both cars stay active. The outgoing car slides to dummypos1 and the incoming one
				// to the centre, and PosNegative records the direction: 1 here, -1 for the back
				// arrow.
				pageIs = "ClickedNext";
					runnRotation = true;
		                      outgoingCar = PoliceCars[PoliceCarNumber];
						      PoliceCars[PoliceCarNumber+1].SetActive(true);
				              incomingCar = PoliceCars[PoliceCarNumber+1];
						            objectRotation.PosNegative = 1;
				                 PoliceCarNumber ++;
				
				      // removeclick clears runnRotation after 1.5 seconds and restores UpgradePage
				      // after 2.5 seconds.
				      StartCoroutine("removeclick");
					
							singleShotSound.audio.clip = CarSwap;
							singleShotSound.audio.PlayOneShot(CarSwap);
							singleShotSound.audio.volume = 1f;
						
				// Shows the price and buy button for an unowned car, otherwise play only. For
				// example, moving from car 0 to an unowned car 1 shows "$ 50000".
				if(CarsBuyed[PoliceCarNumber] == 0){
					costbox_gui.enabled = true;
					carCost_txt.enabled = true;
					buyCar_gui.enabled = true;
					play_gui.enabled = false;		
					carCost_txt.text = "$ "+CarPrices[PoliceCarNumber] ;
				}
				else{
					costbox_gui.enabled = false;
					carCost_txt.enabled = false;
					buyCar_gui.enabled = false;
					play_gui.enabled = true;		

					}				
				
						}
				
			// The back arrow is bounded by its enabled flag rather than an index check; the slide
			// code and page setup turn that flag off at index 0.
			if(prevarrow.GetScreenRect().Contains(Input.mousePosition) && prevarrow.enabled && !Inminiscreen){
				pageIs = "ClickedPrev";
					runnRotation = true;
		                           	 outgoingCar = PoliceCars[PoliceCarNumber];
						        	 PoliceCars[PoliceCarNumber-1].SetActive(true);
				              		 incomingCar = PoliceCars[PoliceCarNumber-1];
						 				PoliceCarNumber --;
						             objectRotation.PosNegative = -1;

					StartCoroutine("removeclick");
						
							singleShotSound.audio.clip = CarSwap;
							singleShotSound.audio.PlayOneShot(CarSwap);
							singleShotSound.audio.volume = 0.7f;
						
				if(CarsBuyed[PoliceCarNumber] == 0){
					costbox_gui.enabled = true;
					carCost_txt.enabled = true;
					buyCar_gui.enabled = true;
					play_gui.enabled = false;		
					
					carCost_txt.text = "$ "+CarPrices[PoliceCarNumber] ;
				}
					else{
					costbox_gui.enabled = false;
					carCost_txt.enabled = false;
					buyCar_gui.enabled = false;
					play_gui.enabled = true;		

					}		
						
						}		
					
				
			}
						
		}
		
		
		
		
		
		
				
		// Each car covers 2×deltaTime of its remaining gap per frame, about 3% at 60 fps. At index
		// 0 the back arrow is hidden, and the next arrow is shown again.
		if(pageIs == "ClickedPrev")
		{
			outgoingCar.transform.position = Vector3.Lerp(outgoingCar.transform.position, dummypos2.transform.position, Time.deltaTime * 2);
					incomingCar.transform.position = Vector3.Lerp(incomingCar.transform.position, dummypos3.transform.position, Time.deltaTime * 2);	
			
			if(PoliceCarNumber == 0){
				prevarrow.enabled = false;
						}

			if(PoliceCarNumber <= 6){
				nextarrow.enabled = true;
						}
			}

		
		// Mirrors the back slide: the outgoing car heads to dummypos1, the back arrow reappears
		// past index 0, and the next arrow is hidden once the index reaches 6.
		if(pageIs == "ClickedNext")
		{
			outgoingCar.transform.position = Vector3.Lerp(outgoingCar.transform.position, dummypos1.transform.position, Time.deltaTime * 2);
			incomingCar.transform.position = Vector3.Lerp(incomingCar.transform.position, dummypos3.transform.position, Time.deltaTime * 2);	
			
		    if (PoliceCarNumber > 0){
				prevarrow.enabled = true;
				}

			if(PoliceCarNumber == 6){
				nextarrow.enabled = false;
				}
					

			}
	
		
	}
	
	/// <summary>
	/// Adds 1000 coins and marks the like reward as taken. After saving, it reloads the balance
	/// from PlayerPrefs, so the display shows the stored int.
	/// </summary>
	void givemoneyLike(){
		HighWayTotalCoins+=1000;
		PlayerPrefs.SetString(gameEnum.likedFree,"true");
		PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
			  PlayerPrefs.Save();
			  HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
			  AvailableMoney_txt.text = "$ "+HighWayTotalCoins;
	}
	
	/// <summary>
	/// Same flow as the like reward, recorded under the share flag.
	/// </summary>
	void givemoneyShare(){
		HighWayTotalCoins+=1000;
		PlayerPrefs.SetString(gameEnum.SharedFree,"true");
		PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
			  PlayerPrefs.Save();
			  HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
			  AvailableMoney_txt.text = "$ "+HighWayTotalCoins;
	}
	
	/// <summary>
	/// Same flow, but adds 2500 coins and sets the download flag.
	/// </summary>
	void givemoneyDownload(){
		HighWayTotalCoins+=2500;
		PlayerPrefs.SetString(gameEnum.DownloadedFree,"true");
		PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
			  PlayerPrefs.Save();
			  HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
			  AvailableMoney_txt.text = "$ "+HighWayTotalCoins;
	}
	
	
		
	/// <summary>
	/// Re-enables clicks 0.8 seconds after the callstore path blocked them.
	/// </summary>
	IEnumerator enablebuttons(){
		
		yield return new WaitForSeconds(0.8f);
		
		clickNow = true;
		
	}
	
	/// <summary>
	/// After a two-second wait, grants 1000 coins under the same share flag that givemoneyShare
	/// sets.
	/// </summary>
	IEnumerator givefreecoins(){
			
		 yield return new WaitForSeconds(2);
		HighWayTotalCoins+=1000;
		PlayerPrefs.SetString(gameEnum.SharedFree,"true");
		PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
			  PlayerPrefs.Save();
			  HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
			  AvailableMoney_txt.text = "$ "+HighWayTotalCoins;
			}
	/// <summary>
	/// Sets Inminiscreen after half a second, which blocks the play, buy and back-arrow clicks but
	/// not the next arrow.
	/// </summary>
	IEnumerator sendtominscreen(){
			
		 yield return new WaitForSeconds(0.5f);
			
			Inminiscreen = true;
			}
			
			/// <summary>
			/// Two-stage timer for each arrow click: the rotation flag goes off at 1.5 seconds, and
			/// arrows are accepted again at 2.5 seconds.
			/// </summary>
			IEnumerator removeclick(){
				yield return new WaitForSeconds(1.5f);
					runnRotation = false;
					yield return new WaitForSeconds(1);
					pageIs = "UpgradePage";
				}
				
	
	/// <summary>
	/// Opens the upgrade page from the title screen: it hides the menu and queues the ad. It then
	/// issues the same moves as ShowupgardePageButtons with longer delays, up to 3.5 seconds.
	/// </summary>
	void AtfirstShowupgardePageButtons(){
		StartCoroutine(requestToShowAds());
		
		MenuPage.SetActive(false);
		
		pageIs = "UpgradePage";
		
		ShowupgardePageButtons();
		
				//****** configuring iTween
				iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha",1,"time",1.0f,"delay",0.8f));
				iTween.FadeTo(availablemoney_gui.gameObject, iTween.Hash("alpha",1,"time",1,"delay",1.5f));
				iTween.FadeTo(AvailableMoney_txt.gameObject, iTween.Hash("alpha",1,"time",1,"delay",2));
				
				iTween.MoveTo(costbox_gui.gameObject, iTween.Hash("y",0.05f,"time",2,"delay",2.5f));
				iTween.FadeTo(carCost_txt.gameObject, iTween.Hash("alpha",1,"time",2,"delay",3.5f));
				iTween.MoveTo(nextarrow.gameObject, iTween.Hash("x",0.07f,"time",2,"delay",1.8f));
				iTween.MoveTo(prevarrow.gameObject, iTween.Hash("x",0.88f,"time",2,"delay",1.9f));
				iTween.MoveTo(buyCar_gui.gameObject, iTween.Hash("y",0.04f,"time",0,"delay",2.6f));
				iTween.MoveTo(play_gui.gameObject, iTween.Hash("y",0.04f,"time",1,"delay",2.8f));
				
				// The cost box and buy button start hidden while play stays as it was, until an
				// arrow click checks CarsBuyed again.
				costbox_gui.enabled = false;
				carCost_txt.enabled = false;
				buyCar_gui.enabled = false;
				
				if(PoliceCarNumber == 0){
				prevarrow.enabled = false;
				}
		}
					
	/// <summary>
	/// Stores MainGame in Loading.levelName, then switches to the loading scene after half a
	/// second.
	/// </summary>
	IEnumerator startgame(){
		
		yield return new WaitForSeconds(0.5f);
		
		Loading.levelName = "MainGame";
		Application.LoadLevel("loading");
			}
				
	/// <summary>
	/// Slides the upgrade controls on-screen: the cost box and buttons rise from y -1, and the
	/// arrows move in from the sides to x 0.07 and 0.88.
	/// </summary>
	void ShowupgardePageButtons(){
				pageIs = "UpgradePage";
				iTween.MoveTo(costbox_gui.gameObject, iTween.Hash("y",0.05f,"time",2,"delay",0.2f));
				iTween.FadeTo(carCost_txt.gameObject, iTween.Hash("alpha",1,"time",2,"delay",0.4f));
				iTween.MoveTo(nextarrow.gameObject, iTween.Hash("x",0.07f,"time",2,"delay",0.4f));
				iTween.MoveTo(prevarrow.gameObject, iTween.Hash("x",0.88f,"time",2,"delay",0.6f));
				iTween.MoveTo(buyCar_gui.gameObject, iTween.Hash("y",0.04f,"time",0,"delay",0.6f));
				iTween.MoveTo(play_gui.gameObject, iTween.Hash("y",0.04f,"time",1,"delay",0.5f));
				
				if(PoliceCarNumber == 0){
				prevarrow.enabled = false;
				}
			}						
	
	/// <summary>
	/// SettingsPage matches none of the pageIs checks in Update, so arrow clicks and slides stop
	/// while it holds.
	/// </summary>
	void ShowSettingsPage(){
		pageIs = "SettingsPage";
		
	}	
	
}
