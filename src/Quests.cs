/*
 * Drives the quest and achievement screen: two quests drawn at random from fixed lists and renewed
 * after a fixed wait, plus achievement rows (slots 2–9) whose targets grow after each claim. Every
 * frame Update re-reads progress from GameManager and PlayerPrefs, redraws bars, texts and claim
 * buttons through SetProgressDetail, and counts claimable items for the notification badge. Each
 * slot number indexes the parallel UI arrays and maps to a GameManager quest key through
 * AssignQuestNameToClaimNumber. ClaimReward pays the price shown in priceText and hands
 * achievement slots to the next Update, which raises their target.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Quests : MonoBehaviour
{

	public static Quests instance;

	/// <summary>
	/// Compared against the milliseconds elapsed since lastCreatedQuest; 86,400,000 ms is 86,400
	/// seconds.
	/// </summary>
	float waitTime = 86400000f;
	public GameObject notificationBadge;            // cointains materials like number counter and color
	public Text notificationText;                   // keep track of total amount of claiminle events 
	public GameObject message;                      // container of the reward claim popup
	bool updatePrevious = false;                    //  flag to set time
	/// <summary>
	/// Written only in SetAchievementContent, where the entry for slot 2–7 is reset to false.
	/// </summary>
	bool[] check = new bool[10];
	  
	/// <summary>
	/// Row i belongs to claim slot i + 2, so rows 6 and 7 are the gun and car slots 8 and 9.
	/// </summary>
	public GameObject[] achivements;
	public GameObject[] tickMark;
	public Image[] claimImage;
	public Image[] contentImage;
	public Image[] progressBar;
	/// <summary>
	/// The per-slot arrays claimButton, claimImage, progressBar, progressText, questText and
	/// priceText are indexed by slot number; tickMark and contentImage are only touched for slots 0
	/// and 1.
	/// </summary>
	public Button[] claimButton;
	public Text[] questText;
	public Text[] progressText;
	public Text[] priceText;
	/// <summary>
	/// sprites[0] goes on disabled claim buttons, [1] on claimable quests, [2] on claimable
	/// achievements; [3]–[5] and [8] are quest content images.
	/// </summary>
	public Sprite[] sprites;
	// button sprites depending upon their conditions

	float secondsLeft;

	string[] quest1Details = {"Destroy 30 Taxi" , "Destroy 40 Taxi" , "Destroy 50 Taxi" , "Destroy 40 Yellow Cars" , "Destroy 50 Yellow Cars" , "Destroy 40 Trucks" , "Destroy 50 Trucks"};
	string[] quest2Details = {"Level up 5 times" , "Level up 2 times"};
	// quest status text 

	public Animator animator;
	public Animator logoAnim;
	public GridLayoutGroup gridLayoutGroup;
	/// <summary>
	/// Set true by UpdateQuestProgress when quest 1 variant 0 or 2 reaches its target.
	/// </summary>
	bool checkForCompleted;

	bool allow;
	/// <summary>
	/// claimCheck and claimer carry a claimed achievement slot from ClaimReward to the next Update,
	/// which calls SetNewTarget while claimCheck is still true so the target is raised.
	/// </summary>
	bool claimCheck;

	// variables to catch time

	[HideInInspector]public ulong timeSinceLastCreatedQuest;                     
	[HideInInspector]public ulong lastCreatedQuest;
	[HideInInspector]public ulong ms;
	int claimer;
	/// <summary>
	/// Every claim button starts hidden and disabled; the Update pass re-enables those whose slot
	/// is claimable.
	/// </summary>
	void Awake()
	{
		instance = this;
		notificationText.text = "0";
		// initializing notification text 

		foreach (Button button in claimButton) {
			button.interactable = false;
			button.gameObject.SetActive (false);
			button.image.sprite = sprites[0];
		}
		InitiateAchievements ();
		// deactivating claim buttons on scene loadup
	}

	void Start()
	{
		// Creation time in ticks, stored as a string because PlayerPrefs has no 64-bit integer;
		// the "000000" default parses to 0, so on first run the elapsed time is huge and a new
		// quest is created at once.
		lastCreatedQuest = ulong.Parse (PlayerPrefs.GetString ("LastCreatedQuest", "000000"));


		HideAnimatedMessage();
		//initially hide notification panel
		
			for (int i = 2; i <= 7; i++) {
				SetNewTarget (i);
			}
			// set new target for the achievement string
		 CreateNewQuest();
	}

	/// <summary>
	/// Order matters: CreateNewQuest hides quest buttons 0 and 1 each frame, UpdateQuestProgress
	/// and CheckQuests show them again when claimable, and the deferred achievement retarget runs
	/// last.
	/// </summary>
	void Update()
	{
		SwapAchievementsWhenReady ();
		CountCompletedEvents ();
		// update any new completed quest event
		if (notificationText.text.Equals ("0"))
		{
			HideNotificationBadge();
			logoAnim.enabled = false;
		}
		// hide the badge if there are no event complete
		else
		{
			ShowNotification();
			logoAnim.enabled = true;
		}
		// show badge and text otherwise
		CreateNewQuest(); 
		UpdateQuestProgress();
		// always update quest progress
		CheckElapsedTime ();
		// Keeps only the remainder within the hour, sign included: 7265.5 s becomes 7265.5 −
		// 2·3600 = 65.5. IsQuestReady recomputes secondsLeft before relying on it.
		secondsLeft -= (int)secondsLeft / 3600 * 3600;
		CheckQuests ();
		CheckAchievements ();
		// claimCheck must still be true inside SetNewTarget, since it and SetAchievementContent
		// read it to raise the target and re-initiate the quest; it is cleared only afterwards.
		if (claimCheck) {
			SetNewTarget (claimer);
			claimCheck = false;
		}
	}

	/// <summary>
	/// Runs every frame. When the wait has run out it picks and saves new quest indices with zero
	/// progress and stamps the creation time; otherwise it reloads the saved indices and
	/// GameManager progress. Either way both quest rows are redrawn with text, icon, price and
	/// target.
	/// </summary>
	void CreateNewQuest()
	{
		int questnumber1, questnumber2;
		int progress1 = 0, progress2 = 0;
		//check if current quest is under progress
		//initiate new quest creation process
		if (IsQuestReady() && allow)
		{
			// IsQuestReady runs on every call and sets updatePrevious and allow as a side effect.
			progress1 = progress2 = 0;
			// if YES then randomize quest numbers and save those in registery

			questnumber1 = Randomize(0 , quest1Details.Length);
			// Random.Range's exclusive upper bound gives 0–6 and 0–1, matching the switch cases
			// below.
			questnumber2 = Randomize(0 , quest2Details.Length);
			PlayerPrefs.SetInt ("quest1Number", questnumber1);
			PlayerPrefs.SetInt ("quest2Number", questnumber2);
			// set new text
			allow = false;
			// randomize quests only when allowed
			lastCreatedQuest = (ulong)System.DateTime.Now.Ticks;
			PlayerPrefs.SetString("LastCreatedQuest" , lastCreatedQuest.ToString());
		}
		else
		{
			// Progress stays in GameManager between frames; only the quest indices come from
			// PlayerPrefs.
			progress1 = GameManager.FetchQuestProgress ("Quest1");
			progress2 = GameManager.FetchQuestProgress ("Quest2");
			questnumber1 = PlayerPrefs.GetInt ("quest1Number");
			questnumber2 = PlayerPrefs.GetInt ("quest2Number");
			// use saved quest numbers
		}

		// Quest 1 variants: target 30, 40 or 50 paying 500, 800 or 1000; sprites 3, 4 or 5 give
		// the image for the vehicle named in the text.
		switch (questnumber1) 
		{
		case 0:
			SetQuestDetails(questText[0] , quest1Details[0] , contentImage[0] , sprites[3] , claimImage[0] , sprites[0] , "500" , "Quest1" ,progress1, 30 ,  0);
			break;
		case 1:
			SetQuestDetails(questText[0] , quest1Details[1] , contentImage[0] , sprites[3] , claimImage[0] , sprites[0] , "800" , "Quest1" ,progress1, 40 , 0);
			break;
		case 2:
			SetQuestDetails(questText[0] , quest1Details[2] , contentImage[0] , sprites[3] , claimImage[0] , sprites[0] , "1000" , "Quest1" ,progress1, 50 , 0);
			break;
		case 3:
			SetQuestDetails(questText[0] , quest1Details[3] , contentImage[0] , sprites[4] , claimImage[0] , sprites[0] , "800" , "Quest1" ,progress1, 40 ,0);
			break;
		case 4:
			SetQuestDetails(questText[0] , quest1Details[4] , contentImage[0] , sprites[4] , claimImage[0] , sprites[0] , "1000" , "Quest1" ,progress1, 50 , 0);
			break;
		case 5:
			SetQuestDetails(questText[0] , quest1Details[5] , contentImage[0] , sprites[5] , claimImage[0] , sprites[0] , "800" , "Quest1" ,progress1, 40 , 0);
			break;
		case 6:
			SetQuestDetails(questText[0] , quest1Details[6] , contentImage[0] , sprites[5] , claimImage[0] , sprites[0] , "1000" , "Quest1" ,progress1, 50 , 0);
			break;
		}

		// Quest 2 variants: five level-ups for 800 or two for 400, both on slot 1.
		switch (questnumber2) 
		{
		case 0:
			SetQuestDetails(questText[1] , quest2Details[0] , contentImage[1] , sprites[8] , claimImage[1] , sprites[0] , "800" , "Quest2" ,progress2, 5 ,1);
			break;
		case 1:
			SetQuestDetails(questText[1] , quest2Details[1] , contentImage[1] , sprites[8] , claimImage[1] , sprites[0] , "400" , "Quest2" ,progress2, 2 ,1);
			break;
	
		}
	}

	/// <summary>
	/// Fills one quest row. GameManager.InitiateQuest runs only when updatePrevious is false, which
	/// IsQuestReady leaves only on the frame a fresh quest is created, so saved progress is not
	/// restarted on ordinary frames.
	/// </summary>
	void SetQuestDetails(Text questText , string questDetails , Image contentImage , Sprite contentSprite , Image claimImage , Sprite claimSprite , string priceText , string questNickname , int currentProgress , int projectedProgress , int index)
	{
		questText.text = questDetails;
		SetContentImage (contentImage, contentSprite);
		SetClaimButtonBackground (claimImage , claimSprite);
		
		// Hidden on every redraw; later calls in the same Update show it again when claimable.
		claimButton[index].interactable = false;
		claimButton[index].gameObject.SetActive(false);

		// set prices
		this.priceText [index].text = priceText;

		if (!updatePrevious) {
			GameManager.InitiateQuest (questNickname);
		}

		SetProgressDetail (currentProgress ,projectedProgress , index);
		// set progress
	}

	/// <summary>
	/// Besides the result, it sets updatePrevious (read by SetQuestDetails) and allow; both are
	/// overwritten on every call, so they reflect only the latest check.
	/// </summary>
	bool IsQuestReady()
	{
		CheckElapsedTime ();
		if (secondsLeft < 0) {
			updatePrevious = false;
			// need fresh quest
			allow = true;
			return true;
		}
		updatePrevious = true;
		allow = false;
		return false;
	}

	/// <summary>
	/// Equal integers give exactly 1, which SetProgressDetail tests with ==: 40/40 is 1, 41/40 is
	/// 1.025.
	/// </summary>
	float CalculateProgress(float current , float projected)
	{
		return current / projected;
	}
	// logic condition matching
	void UpdateQuestProgress()
	{
		switch(PlayerPrefs.GetInt("quest1Number"))
		{
		case 0:
			if(GameManager.FetchQuestProgress("Quest1") < 30)
			    SetProgressDetail(GameManager.FetchQuestProgress("Quest1") , 30 , 0);
			else
				{SetProgressDetail(30 , 30 , 0);
					checkForCompleted = true;
				}
				
			break;
		case 1:
			if(GameManager.FetchQuestProgress("Quest1") < 40)
			    SetProgressDetail(GameManager.FetchQuestProgress("Quest1") , 40 , 0);
			else
				SetProgressDetail(40 , 40 , 0);
			break;
		case 2:
			if(GameManager.FetchQuestProgress("Quest1") < 50)
			    SetProgressDetail(GameManager.FetchQuestProgress("Quest1") , 50 , 0);
			else
				{SetProgressDetail(50 , 50 , 0);
					checkForCompleted = true;
				}
				
			break;
		case 3:
			if(GameManager.FetchQuestProgress("Quest1") < 40)
			    SetProgressDetail(GameManager.FetchQuestProgress("Quest1") , 40 , 0);
			else
				SetProgressDetail(40 , 40 , 0);
			break;
		case 4:
			if(GameManager.FetchQuestProgress("Quest1") < 50)
			    SetProgressDetail(GameManager.FetchQuestProgress("Quest1") , 50 , 0);
			else
				SetProgressDetail(50 , 50 , 0);
			break;
		case 5:
			if(GameManager.FetchQuestProgress("Quest1") < 40)
			    SetProgressDetail(GameManager.FetchQuestProgress("Quest1") , 40 , 0);
			else
				SetProgressDetail(40 , 40 , 0);
		break;
		case 6:
			if(GameManager.FetchQuestProgress("Quest1") < 50)
			    SetProgressDetail(GameManager.FetchQuestProgress("Quest1") , 50 , 0);
			else
				SetProgressDetail(50 , 50 , 0);
			break;
		}

		if (PlayerPrefs.GetInt ("quest2Number") == 0) {

			if (GameManager.FetchQuestProgress ("Quest2") < 5) {
				SetProgressDetail(GameManager.FetchQuestProgress ("Quest2"), 5, 1);
			} else {
				SetProgressDetail(5 , 5 , 1);
			}
			// set the progress
			// update quest progress bar fill amount from given value denominated by percentage
			// update progress text

		}
		if (PlayerPrefs.GetInt ("quest2Number") == 1) {
			if (GameManager.FetchQuestProgress ("Quest2") < 2) {
				SetProgressDetail(GameManager.FetchQuestProgress ("Quest2"), 2, 1);
			} else {
				SetProgressDetail(2 , 2 , 1);
			}
			// set the progress
			// update quest progress bar fill amount from given value denominated by percentage
			// update progress text
		}


		// Slot 2 is clamped like the quests: 1200 earned against a target of 1000 shows
		// (1000/1000).
		if (GameManager.getGrantTotalMoney() < PlayerPrefs.GetInt("ConditionTotalMoney")) {
			SetProgressDetail(GameManager.getGrantTotalMoney() , PlayerPrefs.GetInt("ConditionTotalMoney") , 2);
		} else {
			SetProgressDetail(PlayerPrefs.GetInt("ConditionTotalMoney") , PlayerPrefs.GetInt("ConditionTotalMoney") , 2);
		}

		// Past the target the ratio exceeds 1, so SetProgressDetail flags nothing and
		// CheckAchievements, comparing with >, decides on the claim button.
		SetProgressDetail(GameManager.FetchQuestProgress("destroyedTrucks") , PlayerPrefs.GetInt("ConditionTruck") , 3);
		SetProgressDetail(GameManager.FetchQuestProgress("destroyedTaxi") , PlayerPrefs.GetInt("ConditionTaxi") , 4);
		SetProgressDetail(GameManager.FetchQuestProgress("destroyedYellowCar") , PlayerPrefs.GetInt("ConditionYellowCar") , 5);
		SetProgressDetail(GameManager.FetchQuestProgress("roadBlockHit") , PlayerPrefs.GetInt("ConditionBlock") , 6);
		SetProgressDetail(GameManager.FetchQuestProgress("goldPerRun") , PlayerPrefs.GetInt("ConditionGoldPerRun") , 7);

	}
	// progress check

	void ShowNotification()
	{
		notificationBadge.SetActive(true);
		SetNotificationText();
		// show available events and their number
	}

	void SetNotificationText()
	{
	}
	// notification badge data

	void HideNotificationBadge()
	{
		notificationBadge.SetActive(false);
	}
	// when there is no complete event

	void SetContentImage(Image image , Sprite sprite)
	{
		image.sprite = sprite;
	}
	// change button content image

	void CountCompletedEvents()
	{
		// A slot adds to the badge only when complete, unclaimed and GameManager.IsNotified is
		// false for that slot number.
		if (GameManager.IsQuestComplete ("Quest1") && !GameManager.IsQuestClaimed ("Quest1")&& !GameManager.IsNotified(0)) {
			AddToNotificaionCount (0);
		}
		if (GameManager.IsQuestComplete ("Quest2") && !GameManager.IsQuestClaimed ("Quest2")&& !GameManager.IsNotified(1)) {
			AddToNotificaionCount (1);
		}

			if (GameManager.IsQuestComplete ("gun") && !GameManager.IsQuestClaimed ("gun")&& !GameManager.IsNotified(8)) {
				// Gun and car have no progress source in UpdateQuestProgress, so their bars are
				// filled here.
				progressBar [8].fillAmount = 1;
				AddToNotificaionCount (8);
			}


			if (GameManager.IsQuestComplete ("car") && !GameManager.IsQuestClaimed ("car")&& !GameManager.IsNotified(9)) {
				progressBar [9].fillAmount = 1;
				AddToNotificaionCount (9);
			}


		if (GameManager.IsQuestComplete ("grantMoney") && !GameManager.IsQuestClaimed ("grantMoney")&& !GameManager.IsNotified(2)) {
			AddToNotificaionCount (2);
		}
		if (GameManager.IsQuestComplete ("destroyedTrucks") && !GameManager.IsQuestClaimed ("destroyedTrucks")&& !GameManager.IsNotified(3)) {
			AddToNotificaionCount (3);
		}
		if (GameManager.IsQuestComplete ("destroyedYellowCar") && !GameManager.IsQuestClaimed ("destroyedYellowCar")&& !GameManager.IsNotified(5)) {
			AddToNotificaionCount (5);
		}
		if (GameManager.IsQuestComplete ("destroyedTaxi") && !GameManager.IsQuestClaimed ("destroyedTaxi")&& !GameManager.IsNotified(4)) {
			AddToNotificaionCount (4);
		}
		if (GameManager.IsQuestComplete ("roadBlockHit") && !GameManager.IsQuestClaimed ("roadBlockHit")&& !GameManager.IsNotified(6)) {
			AddToNotificaionCount (6);
		}
		if (GameManager.IsQuestComplete ("goldPerRun") && !GameManager.IsQuestClaimed ("goldPerRun")&& !GameManager.IsNotified(7)) {
			AddToNotificaionCount (7);
		}
		CheckAchievements ();
	}

	void AddToNotificaionCount(int checkIndex)
	{
		// The badge count lives only in this text and is read back with short.Parse, so it must
		// stay numeric; Update shows the badge whenever it is not "0".
		notificationText.text = (short.Parse(notificationText.text) + 1).ToString();
		GameManager.AddToNotificationCount (checkIndex , 1);
	}
	// increment notification count and set it to text UI
	public void SetProgressDetail(int current , int projected , int progressIndex)
	{ 
		string claimType;
		AssignQuestNameToClaimNumber (progressIndex , out claimType);
		progressText[progressIndex].text = "(" +  current + "/" + projected + ")";
		progressBar[progressIndex].fillAmount = CalculateProgress (current , projected);
		// calculate progress and set it to the bar fill amount

		if (CalculateProgress(current , projected) == 1 && !GameManager.IsQuestClaimed(claimType) )
		{
			FlagQuestAsComplete (progressIndex);   // keep quest complete
			claimButton[progressIndex].interactable = true;
			claimButton[progressIndex].gameObject.SetActive(true);
			SetClaimButtonBackground (claimImage [progressIndex], sprites [1]);
			if (progressIndex == 0 || progressIndex == 1)
				tickMark[progressIndex].SetActive (false);
			// % complete when all progress is complete
		} 
		else if(CalculateProgress(current , projected) == 1 && GameManager.IsQuestComplete(claimType) && GameManager.IsQuestClaimed(claimType))
		{
			if (progressIndex == 0 || progressIndex == 1)
				tickMark[progressIndex].SetActive (true);
			claimButton[progressIndex].interactable = false;
			claimButton[progressIndex].gameObject.SetActive(false);
			SetClaimButtonBackground (claimImage [progressIndex], sprites [0]);
		}
		 else if (CalculateProgress (current, projected) != 1) {
			if(progressIndex == 0 || progressIndex == 1)
			tickMark [progressIndex].SetActive (false);
		}
		// disable/enable claim button whein everything is complete or otherwise
	}
	// sets the progress related data to the ui


	void FlagQuestAsComplete(int index)
	{
		// Same slot-to-key mapping as AssignQuestNameToClaimNumber.
		switch (index) {
		case 0 :
			GameManager.SetQuestAsCompleted ("Quest1");
			break;
		case 1 :
			GameManager.SetQuestAsCompleted ("Quest2");
			break;
		case 8 :
			GameManager.SetQuestAsCompleted ("gun");
			break;
		    case 9 :
			GameManager.SetQuestAsCompleted ("car");
			break;
			


		case 2 :
			GameManager.SetQuestAsCompleted ("grantMoney");
			break;
		case 3 :
			GameManager.SetQuestAsCompleted ("destroyedTrucks");
			break;
		case 4 :
			GameManager.SetQuestAsCompleted ("destroyedTaxi");
			break;
		case 5 :
			GameManager.SetQuestAsCompleted ("destroyedYellowCar");
			break;
		case 6 :
			GameManager.SetQuestAsCompleted ("roadBlockHit");
			break;
		case 7 :
			GameManager.SetQuestAsCompleted ("goldPerRun");
			break;
		}

	}
	// store the complete status in the memory
	void SetClaimButtonBackground(Image image , Sprite sprite)
	{
		SetContentImage (image, sprite);
	}

	void CheckElapsedTime()
	{
		// DateTime ticks are 100 ns, so dividing by 10,000 gives milliseconds. With 90,000,000 ms
		// elapsed, secondsLeft is (86,400,000 − 90,000,000)/1000 = −3600, which makes IsQuestReady
		// true.
		timeSinceLastCreatedQuest = (ulong)System.DateTime.Now.Ticks - lastCreatedQuest;
		ms = timeSinceLastCreatedQuest / 10000;
		secondsLeft = (waitTime - ms) / 1000;
		// calculation to get logic flow as we wanted
	}


	/// <summary>
	/// Pays only when the slot is complete and unclaimed: marks it claimed, adds the price text to
	/// both money totals and lowers the badge. Slots 8 and 9 hide their row (index 6 or 7) and
	/// report it to GameManager; slots 2–7 are queued for a raised target. The button is reset even
	/// when nothing was paid.
	/// </summary>
	public void ClaimReward(int claimNumber)
	{
		string claimType;
		AssignQuestNameToClaimNumber (claimNumber , out claimType);

		if (GameManager.IsQuestComplete (claimType) && !GameManager.IsQuestClaimed (claimType)) {
		   ShowAnimatedMessage ();
		   GameManager.SetQuestAsClaimed (claimType);
		   GameManager.setTotalMoney (GameManager.getTotalMoney() + int.Parse(priceText [claimNumber].text));
		   GameManager.setGrantTotalMoney (GameManager.getGrantTotalMoney() + int.Parse(priceText [claimNumber].text));
		   notificationText.text = (short.Parse(notificationText.text) - 1).ToString();
			if (claimNumber != 0 && claimNumber != 1) {
				if (claimNumber == 8 || claimNumber == 9) {
					int indexAchievement;
					indexAchievement = claimNumber - 2;
					achivements [indexAchievement].SetActive (false);
					GameManager.SetAchievementToHide (indexAchievement);
				} else {
					claimCheck = true;
					claimer = claimNumber;
				}
			}
		}
		// claim reward : whether it is quest or achievement
		claimButton[claimNumber].interactable = false; 
		claimButton[claimNumber].gameObject.SetActive(false);
		SetClaimButtonBackground (claimImage [claimNumber], sprites [0]);
		// set button to idle once pressed
	}

	/// <summary>
	/// Loads text, target and price for slots 2–7; after a claim (claimCheck set) the target grows
	/// and the GameManager quest is initiated again. Other numbers do nothing.
	/// </summary>
	private void SetNewTarget(int claimNumber)
	{
		switch (claimNumber) {
		case 2 :
			SetAchievementContent (claimNumber , "ConditionTotalMoney" ,"Earn a Total of " ,  " Gold");
			if (claimCheck) GameManager.InitiateQuest ("grantMoney");
			break;
		case 3 :
			SetAchievementContent (claimNumber , "ConditionTruck" ,"Destroy " ,  " Mixer Truck");
			if (claimCheck) GameManager.InitiateQuest ("destroyedTrucks");
			break;
		case 4 :
			SetAchievementContent (claimNumber , "ConditionTaxi" ,"Destroy " ,  " Taxi");
			if (claimCheck) GameManager.InitiateQuest ("destroyedTaxi");
			break;
		case 5 :
			SetAchievementContent (claimNumber , "ConditionYellowCar" ,"Destroy " ,  " Sports Car");
			if (claimCheck) GameManager.InitiateQuest ("destroyedYellowCar");
			break;
		case 6 :
			SetAchievementContent (claimNumber , "ConditionBlock" ,"Hit " ,  " Road Blocks");
			if (claimCheck) GameManager.InitiateQuest ("roadBlockHit");
			break;
		case 7 :
			SetAchievementContent (claimNumber , "ConditionGoldPerRun" ,"Collect " ,  " Gold in a run");
			if (claimCheck) GameManager.InitiateQuest ("goldPerRun");
			break;
		}


	}

	void SetAchievementContent(int claimNumber , string achievementCondition , string preQuestText , string postQuestText)
	{
		check [claimNumber] = false;
		GameManager.AddToNotificationCount (claimNumber, 0);
			if (claimCheck) {
				// Target grows by half with integer division and the price by 350: target 40
				// becomes 60, 45 becomes 67; price 800 becomes 1150.
				PlayerPrefs.SetInt (achievementCondition, PlayerPrefs.GetInt (achievementCondition) + PlayerPrefs.GetInt (achievementCondition) / 2);
				PlayerPrefs.SetInt (achievementCondition + "Price", PlayerPrefs.GetInt (achievementCondition + "Price") + 350);
			}
			 questText [claimNumber].text = preQuestText + PlayerPrefs.GetInt (achievementCondition) + postQuestText;
			 priceText [claimNumber].text = PlayerPrefs.GetInt (achievementCondition + "Price").ToString ();
			 // Progress is drawn at 0 here; the next UpdateQuestProgress replaces it with the real
			 // count.
			 SetProgressDetail (0, PlayerPrefs.GetInt (achievementCondition), claimNumber);

	}


	void AssignQuestNameToClaimNumber(int claimNumber , out string questName)
	{
		questName = "";
		switch (claimNumber) {
		case 0 :
			questName = "Quest1";
			break;
		case 1 :
			questName = "Quest2";
			break;
		case 8 :
			questName = "gun";
			break;
		case 9 :
			questName = "car";
			break;

		case 2 :
			questName = "grantMoney";
			break;
		case 3 :
			questName = "destroyedTrucks";
			break;
		case 4 :
			questName = "destroyedTaxi";
			break;
		case 5 :
			questName = "destroyedYellowCar";
			break;
		case 6 :
			questName = "roadBlockHit";
			break;
		case 7 :
			questName = "goldPerRun";
			break;
		}
	}

	void ShowAnimatedMessage()
	{
		message.SetActive (true);
		animator.enabled = true;
	}
	public void HideAnimatedMessage()
	{
		message.SetActive (false);
		animator.enabled = false;
	}

	int Randomize(int from , int to)
	{
		return Random.Range (from, to);
	}
	//Random.Range returns an exclusive value . to get inclusive value use i + 1

	void CheckQuests()
	{
		// While quest 1 is claimable this call does not look at quest 2; that button is shown by
		// SetProgressDetail.
		if (GameManager.IsQuestComplete ("Quest1") && !GameManager.IsQuestClaimed ("Quest1")) {
			ActivateButton (0 , 1);
			return;
		}
		if (GameManager.IsQuestComplete ("Quest2") && !GameManager.IsQuestClaimed ("Quest2")) {
			ActivateButton (1 ,1);
		}

	}

	void CheckAchievements()
		{
		// Purchasing CAR7 or GUN7 completes the car or gun slot directly.
		if (GameManager.IsPurchased ("CAR7") && !GameManager.IsQuestClaimed ("car")) {
			GameManager.SetQuestAsCompleted ("car");
			ActivateButton (9 , 2);
		}
		if (GameManager.IsPurchased ("GUN7") && !GameManager.IsQuestClaimed ("gun")) {
			GameManager.SetQuestAsCompleted ("gun");
			ActivateButton (8 , 2);
		}
			// Slots 2–6 need a count strictly above the target plus the complete flag, which
			// SetProgressDetail sets on an exact match; slot 7 sets the flag itself.
			if (GameManager.getGrantTotalMoney () > PlayerPrefs.GetInt ("ConditionTotalMoney") && !GameManager.IsQuestClaimed ("grantMoney") && GameManager.IsQuestComplete("grantMoney")) {
				ActivateButton (2 , 2);
				
			}
			if (PlayerPrefs.GetInt ("destroyedTrucks") > PlayerPrefs.GetInt ("ConditionTruck") && !GameManager.IsQuestClaimed ("destroyedTrucks") && GameManager.IsQuestComplete("destroyedTrucks")) {
				ActivateButton (3 , 2);
				
			}
			if (PlayerPrefs.GetInt ("destroyedTaxi") > PlayerPrefs.GetInt ("ConditionTaxi") && !GameManager.IsQuestClaimed ("destroyedTaxi") && GameManager.IsQuestComplete("destroyedTaxi")) {
				ActivateButton (4 , 2);
				
			}
			if (PlayerPrefs.GetInt ("destroyedYellowCar") > PlayerPrefs.GetInt ("ConditionYellowCar") && !GameManager.IsQuestClaimed ("destroyedYellowCar") && GameManager.IsQuestComplete("destroyedYellowCar")) {
				ActivateButton (5 , 2);
				
			}
		
			if (PlayerPrefs.GetInt ("roadBlockHit") > PlayerPrefs.GetInt ("ConditionBlock") && !GameManager.IsQuestClaimed ("roadBlockHit") && GameManager.IsQuestComplete("roadBlockHit")) {
				ActivateButton (6 , 2);
				
			}
			if (PlayerPrefs.GetInt ("goldPerRun") > PlayerPrefs.GetInt ("ConditionGoldPerRun") && !GameManager.IsQuestClaimed ("goldPerRun")) {
				GameManager.SetQuestAsCompleted ("goldPerRun");
				ActivateButton (7 , 2);
			}
	
	}
	/// <summary>
	/// spriteIndex 1 marks a claimable quest, 2 a claimable achievement.
	/// </summary>
	void ActivateButton(int index , int spriteIndex)
	{
		SetClaimButtonBackground (claimImage [index], sprites [spriteIndex]);
		claimButton[index].interactable = true;
		claimButton[index].gameObject.SetActive(true);
	}

	void SwapAchievementsWhenReady()
	{
		// Achievement i is paired with claimButton[i + 2], its claim number, so claimButton needs
		// two more entries than achivements. Claimable rows move to the top each frame.
		for (int i = 0; i < achivements.Length; i++) {

			if (claimButton [i + 2].interactable) {
				achivements [i].transform.SetAsFirstSibling ();
			} else 
			{
				achivements [i].transform.SetAsLastSibling ();
			}
		}
	}
	// set position
	void InitiateAchievements()
	{
		// Restores array order as sibling order before rows are reordered each frame.
		for(int i =0 ; i < achivements.Length; i++)
		achivements [i].transform.SetSiblingIndex (i);
		// Rows 6 and 7 start hidden when GameManager.HiddenAchievements returns -1 for them.
		if (GameManager.HiddenAchievements (6) == -1) {
			achivements [6].SetActive (false);
		}
		if (GameManager.HiddenAchievements (7) == -1) {
			achivements [7].SetActive (false);
		}
	}
}
