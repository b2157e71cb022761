using UnityEngine;


/// <summary>
/// Static state for the current run sits in fields and is lost when the app exits. Everything else
/// is read from and written to PlayerPrefs under fixed string keys.
/// </summary>
public static class GameManager {


	// my variable
	public static bool isGameOver = false;                  // Set true when player died
	public static bool isGamePause = false;                 // Set true when player Pause the game
	public static bool isTabToStart = false;                // Check wheather 'tap to start button' is displaying or not
	public static bool isDestroy = false;                   // Cross audio for detec destory  
	public static bool isBumbBlast = false;                 // when player press bumb button
	public static bool check = true;                        // Check 'touch enabled' and 'control by accelerometer' button
	public static bool moveCar = false;                     // moving child car on/off
	
	
	/// <summary>
	/// Starting value only. Other code may change it during a run.
	/// </summary>
	public static float roadSpeed = 8f;            // set initil value of "roadSpeed", it contained by game manager static functions
	public static float enemyCarSpeed = 4.5f;               // enemy car speed as per level
	public static int bulletSpeed = 17;         // added bullet speed                                             
	public static int playerSelectedCar = 7;    // get player selected car 
	public static int playerSelectedGun = 0;    // get player selected gun
	public static int totalEnemyDestroy = 0;    // get destroyed enemy(per run)
	public static int totalDistance = 0;                    // How many meter player run
	public static int totalBonus = 0;                       // Points when collect any bonus
	/// <summary>
	/// Only a default. Nothing here reads or changes it.
	/// </summary>
	public static int magnetMagnetingSpeed = 15;            // Speed of enemy magneting toword magnetic power(20, 40, 80)
	public static int totalMoney = 0;                       // Total Money
	public static string playerName = "Player";             // player name
	
	
	// set first run
	public static void setFirstRun(int val){
		PlayerPrefs.SetInt("FirstRun", val);
	} // setFirstRun() close
	
	// get first run
	public static int getFirstRun(){
		// Defaults to 0 when the key has never been written, so a fresh install reads as 0 until
		// setFirstRun is called.
		return PlayerPrefs.GetInt("FirstRun", 0);
	} // getFirstRun() close
	
	
	// Sound
	public static void setSoundOnOff(int val){
		PlayerPrefs.SetInt("SoundOnOff", val);
	} // setSoundOnOff() close
	/// <summary>
	/// A stored 0 means on. A missing key also reads 0, so sound starts on until a non-zero value
	/// is saved.
	/// </summary>
	public static bool isSoundOnOff(){
		
		if(PlayerPrefs.GetInt("SoundOnOff") == 0){
			return true;
		} else {
			return false;
		}
		
	} // isSoundOnOff() close
	
	
	// Vibrate
	public static void setVibroOnOff(int val){
		PlayerPrefs.SetInt("Vibrate", val);
	} // setVibroOnOff() close
	/// <summary>
	/// A stored 0 means on, and a missing key also reads as on. Any non-zero value turns it off.
	/// </summary>
	public static bool isVibroOnOff(){
		
		if(PlayerPrefs.GetInt("Vibrate") == 0){
			return true;
		} else {
			return false;
		}
		
	} // isVibroOnOff() close
	
	
	// Music
	public static void setMusicOnOff(int val){
		PlayerPrefs.SetInt("MusicOnOff", val);
	} // setMusicOnOff() close
	/// <summary>
	/// A stored 0 means on, and a missing key also reads as on. Any non-zero value turns it off.
	/// </summary>
	public static bool isMusicOnOff(){
		
		if(PlayerPrefs.GetInt("MusicOnOff") == 0){
			return true;
		} else {
			return false;
		}
		
	} // isMusicOnOff() close
	
	// player user Selected Gun
	public static void setUserSelectedGUN(int val){
		PlayerPrefs.SetInt("UserSelectedGUN", val);
	} // setUserSelectedGUN() close
	
	// 	player user Selected Gun
	public static int getUserSelectedGUN(){
		return PlayerPrefs.GetInt("UserSelectedGUN", 0);
	} // getUserSelectedGUN() close
	
	// player user Selected Car
	public static void setUserSelectedCAR(int val){
		PlayerPrefs.SetInt("UserSelectedCAR", val);
	} // setUserSelectedCAR() close
	
	// 	player user Selected Car
	public static int getUserSelectedCAR(){
		return PlayerPrefs.GetInt("UserSelectedCAR", 0);
	} // getUserSelectedCAR() close
	
	
	// Set player Total money
	public static void setTotalMoney(int val){
		PlayerPrefs.SetInt("TotalMoney", val);
	} // setTotalMoney() close
	
	// get player Total money
	public static int getTotalMoney(){
		return PlayerPrefs.GetInt("TotalMoney", 0);
	} // getTotalMoney() close
	
		// Set player GRAND Total money
	public static void setGrantTotalMoney(int val){
		// A separate key from TotalMoney. Setting one never updates the other.
		PlayerPrefs.SetInt("GrantTotalMoney", val);
	} // setGrantTotalMoney() close
	
	// get player GRAND Total money
	public static int getGrantTotalMoney(){
		return PlayerPrefs.GetInt("GrantTotalMoney", 0);
	} // getGrantTotalMoney() close
	
	
	// highest distance reach in playing game
	public static void setHighDistance(int val){
		PlayerPrefs.SetInt("HighDistance", val);
	} // setHighDistance() close
	public static int getHighDistance(){
		return PlayerPrefs.GetInt("HighDistance", 0);
	} // getHighDistance() close
	
	
	
	#region PurchaseMasterStuff
	//Declaration of the purchase function(accepts string)
	public static void Purchase(string itemName){
		 // Set the Corresponding item as purchased by the user.
		 // general method to set an item as 'Purchased', pass the item name as string :)
		 PlayerPrefs.SetInt(itemName,1);
    } // Purchase() close
	
	//Declaration of the bool function for checking if the item is purchased or not and then giving correct return
	 //true or false correspondingly.
	public static bool IsPurchased(string itemName){
		
		// Only an exact 1 counts as purchased. A missing key reads 0, and any other stored value
		// reads false.
		if(PlayerPrefs.GetInt(itemName)==1)
			return true; //returns true if the item is purchased already
		else
			return false; //returns false if the item is NOT purchased
		
    } // IsPurchased() close
	
	#endregion //REGION PURCHASE MASTER
	
	
	#region Powerup Stuff
		
	/// <summary>
	/// The power-up name is used directly as the PlayerPrefs key. It shares one key space with
	/// every other caller that passes a raw string.
	/// </summary>
	public static void SetPowerUpValue(string powerup, int value){
		PlayerPrefs.SetInt(powerup,value);
	}
							
	public static int GetPowerUpValue(string powerup){
		return PlayerPrefs.GetInt(powerup, 0); //0 if powerup was not found in the index
	}
							 
	/// <summary>
	/// Writes to the same key as SetPowerUpValue for the same name, so a value and a price for one
	/// power-up overwrite each other.
	/// </summary>
	public static void SetPowerUpPrice(string powerup, int value){
		PlayerPrefs.SetInt(powerup, value);
	}
							
	public static int GetPowerUpPrice(string powerup){
		return PlayerPrefs.GetInt(powerup);
	}
							
	#endregion //PowerUp Stuff ENDS
	
	#region Quest Logics
	
	//functions
	
		
	public static void SetQuestAsCompleted(string questName){
		// Completion is stored under the quest name plus a "Completed" suffix. Progress is stored
		// under the bare name.
		PlayerPrefs.SetInt(questName+"Completed", 1);
	}
		
		
	public static bool IsQuestComplete(string questName){
		if(PlayerPrefs.GetInt(questName+"Completed")==1) return true;
		else
		return false;
	}
		
		//FOR claiming quest
	public static void SetQuestAsClaimed(string questName){
		PlayerPrefs.SetInt(questName+"Claimed", 1);
	}
			
	public static bool IsQuestClaimed(string questName){
		if(PlayerPrefs.GetInt(questName+"Claimed")==1) return true;
		else
		return false;
	}
		
	/// <summary>
	/// Resets progress, completion and claim together. Calling it again on a finished quest clears
	/// all three.
	/// </summary>
	public static void InitiateQuest(string questName){
		PlayerPrefs.SetInt(questName, 0);
		PlayerPrefs.SetInt(questName+"Completed", 0);
		PlayerPrefs.SetInt(questName+"Claimed", 0);
	}
			
			
	public static int FetchQuestProgress(string questName){
		// The bare quest name is the progress counter, and it defaults to 0.
		return PlayerPrefs.GetInt(questName,0);
	}
			
	public static void SetQuestProgress(string questName, int value){
		PlayerPrefs.SetInt(questName, value);
	}
	
						
	#endregion //quest functions
	
	#region Mission Logics
	//money adder
	public static void SetMoneyAdder(int value){
		PlayerPrefs.SetInt("MoneyAdder", value);
	}
	public static int GetMoneyAdder(){
		return PlayerPrefs.GetInt("MoneyAdder", 0);
	}
	
	//enemy car health adder
	public static void SetEnemyCarHealthAdder(int value){
		PlayerPrefs.SetInt("EnemyHealthAdder", value);
	}
	public static int GetEnemyCarHealthAdder(){
		return PlayerPrefs.GetInt("EnemyHealthAdder", 0);
	}
	#endregion //mission logics
	
	#region achievement details
	// set achievement sequence saved for index as per in the executer
	// to be executed once in the beginning only
	public static void AchievementInitiater(int index){
		// Keys are the bare index as text, e.g. index 3 uses key "3". Any other caller storing
		// under a numeric string shares these keys.
		PlayerPrefs.SetInt(index.ToString(), 0);
	}
							
	public static void SetAchievementToHide(int index){
		// A value of -1 marks the achievement hidden, and 0 marks it initiated. A missing key also
		// reads 0.
		PlayerPrefs.SetInt(index.ToString(), -1);
	}
							
	public static int HiddenAchievements(int val){
		return PlayerPrefs.GetInt(val.ToString(), 0);
	}
	#endregion //acTIVEMENT
	
	#region Distance Travelled in game
	
	public static void SetPerRunDistance(int value){
		// Per-run and total distance are kept under separate keys, "distanceTravelled" and
		// "distanceTotal".
		PlayerPrefs.SetInt("distanceTravelled", value);
	}
	public static int GetPerRunDistance(){
		return PlayerPrefs.GetInt("distanceTravelled", 0);
	}
	
	// total distance per run
	public static void SetTotalDistance(int value){
		PlayerPrefs.SetInt("distanceTotal", value);
	}
	public static int GetTotalDistance(){
		return PlayerPrefs.GetInt("distanceTotal", 0);
	}
	
		
	#endregion //distance travelled
	
	#region Result Screen Stuffs
	
	//if x Gift is dapped or not
	public static void GameComplete(int val){
		PlayerPrefs.SetInt("GameComplete", val);
	}
	public static bool IsGameComplete(){
		// Only an exact 1 counts as complete. 0, a missing key or any other value reads false.
		if(PlayerPrefs.GetInt("GameComplete", 0) != 1 )
			return false;
		return true;
	}
	
	//if panel button is ready or not
	public static void PanelReady(int val){
		PlayerPrefs.SetInt("Panel", val);
	}
	public static bool IsPanelReady(){
		// Only an exact 1 counts as ready. AnimateGiftBox sets it to 1.
		if(PlayerPrefs.GetInt("Panel", 0) != 1 )
			return false;
		return true;
	}
	
	//if rank is up or not
	public static void RankUp(int val){
		PlayerPrefs.SetInt("RankUp", val);
	}
	public static bool IsRankUp(){
		// Only an exact 1 counts as a rank-up. GameOverScript.Update clears it back to 0 after
		// refilling the bar.
		if(PlayerPrefs.GetInt("RankUp", 0) != 1 )
			return false;
		return true;
	}
	
	#endregion //result screen
	
	#region PowerUp Menu
	
	//if boost speed 2x for cheetah car
	public static void Speed2x(int val){
		// Only an exact 1 turns this on when read back.
		PlayerPrefs.SetInt("2xForCar", val);
	}
	public static bool IsSpeed2x(){
		if(PlayerPrefs.GetInt("2xForCar", 0) != 1 )
			return false;
		return true;
	}
	
	#endregion //powerup menu
	
	#region Notification stuffs
	
	//adding to notification count
	
	public static void AddToNotificationCount(int index, int value){
		// The key is "AddToNotificationCount" followed by the index, e.g. index 2 uses
		// "AddToNotificationCount2". The value is overwritten, not added to.
		PlayerPrefs.SetInt("AddToNotificationCount"+index.ToString(), value);
	}
	
	//checking IsNotified
	public static bool IsNotified(int index){
		// True only when the stored value is exactly 1, so any other count reads false.
		if(PlayerPrefs.GetInt("AddToNotificationCount"+index.ToString())==1)
			return true;
		else
			return false;
	}
	
	#endregion //notification stuff

} // GameManager class close
