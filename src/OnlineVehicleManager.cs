using System;
using UnityEngine;


/// <summary>
/// Singleton for car ownership, upgrade levels, paint and skins; the saved data lives in
/// SaveGameHandler, and the costs are paid through CurrencyManager.
/// </summary>
public class OnlineVehicleManager : MonoBehaviour {

	public static OnlineVehicleManager Instance;

	public bool UnlockAllCheat = false;

	/* 
	 * get/sets for vehicle related items
	*/ 

	public string[] VehicleNames;
	public string[] PremiumDecalTypes;
	public string[] IAPVehicleNames;
	
	private string[] UpgradeTypes = new string[]{"Acceleration", "TopSpeed", "Handling", "Brakes"};
	/// <summary>
	/// Indexed by current level minus one, so levels 1 to 5 cost 25, 100, 250, 500 and 1250; for
	/// example, level 3 costs 250 to reach 4.
	/// </summary>
	private int[] UpgradePrices = new int[]{25, 100, 250, 500, 1250};

	private string[] VisualTypes = new string[]{"BasicPaint"};
	private int[] VisualPrices = new int[]{100};


	private string[] PremiumVisualTypes = new string[]{"silver", "gold"};
	private int[] PremiumVisualPrices = new int[2];
	private string[] PremiumPurchaseType = new string[]{"IAP", "IAP"};

    // this is the max upgrade that a player can currently unlock
	private int maxUpgradeLevel = 6;


	void Awake(){
		Instance = this;
	}

	/// <summary>
	/// Any of the three routes below can unlock everything, so UnlockAll may run more than once.
	/// </summary>
	void Start () {

		// debug thing in the editor - not to be used in game
        if (UnlockAllCheat == true)
        {
            UnlockAll();    
        }

        if (ControlScript.Instance.alphaWebVersion == true)
        {
            UnlockAll();
        }

        Owned os = SaveGameHandler.instance.GetPremiumItem("UnlocedkAll");

        // The premium item can be absent when it has never been recorded.
        if (!ReferenceEquals(os, null))
        {
            if (os.bought)
            {
                UnlockAll();
            }
        }
 
	}

    // the basic upgrade, performs some functions to test that they're okay and then updates the levels of the car

    public void ApplyUpgrade(string vehicleName, string upgradeType) { 
		// Stays 1 for types that are not stats (such as BasicPaint), so the level cap never blocks
		// them.
		int currentLevel = 1;
		
		if (upgradeType== "Acceleration")
		{
			currentLevel = SaveGameHandler.instance.GetCar(vehicleName).acceleration;	
		}
		else if (upgradeType == "TopSpeed"){
			currentLevel = SaveGameHandler.instance.GetCar(vehicleName).topSpeed;
		}
		else if (upgradeType =="Handling"){
			currentLevel = SaveGameHandler.instance.GetCar(vehicleName).handling;  
		}
		else if (upgradeType == "Brakes"){
			currentLevel = SaveGameHandler.instance.GetCar(vehicleName).brakes; 
		}	
			
		
		string cleanedVehicleName = vehicleName.Replace(" ", string.Empty);
		// Checks the name and type, then the cap, then the funds; nothing is charged unless all
		// three pass.
		if ( UpgradeErrorCheck(cleanedVehicleName, upgradeType) &&
			currentLevel < maxUpgradeLevel &&
			GetUpgradeCost(cleanedVehicleName, upgradeType) <= CurrencyManager.Instance.CheckBalance())
		{

			

			// Charged before the level rises, because the cost is read from the current level;
			// raising the level first would charge the next level's price.
			CurrencyManager.Instance.Withdraw(GetUpgradeCost(cleanedVehicleName, upgradeType));

            vehicleName = vehicleName.Replace(" ", string.Empty);
            
			Debug.Log("UPGRADING: " + upgradeType + " FOR " + vehicleName);
			
			if (upgradeType == "BasicPaint")
			{
                SaveGameHandler.instance.GetCar(vehicleName).basicPaint += 1;
			}
			else if (upgradeType == "Acceleration"){
                SaveGameHandler.instance.GetCar(vehicleName).acceleration += 1;
			}
			else if (upgradeType == "TopSpeed"){
                SaveGameHandler.instance.GetCar(vehicleName).topSpeed += 1;
			}
			else if (upgradeType =="Handling"){
                SaveGameHandler.instance.GetCar(vehicleName).handling += 1;
			}
			else if (upgradeType == "Brakes"){
                SaveGameHandler.instance.GetCar(vehicleName).brakes += 1;
			}

		}

        
    }

    // following on from the above, this method will calculate the current upgrade cost of a specific high level purchase

    public int GetUpgradeCost(string vehicleName, string upgradeType){
		
		Debug.Log("checking price of " + vehicleName + " upgrade of " + upgradeType);
		
		string cleanedVehicleName = vehicleName.Replace(" ", string.Empty);
		
		// PremiumErrorCheck always returns true, so pricing is reached for any input; types with
		// no match fall through to 0.
		if ( UpgradeErrorCheck(cleanedVehicleName, upgradeType) ||
			PremiumErrorCheck(cleanedVehicleName, upgradeType) )
		{
            
			int currentLevel = 1;
			
			if (upgradeType== "Acceleration")
			{
                currentLevel = SaveGameHandler.instance.GetCar(cleanedVehicleName).acceleration;
			}
			else if (upgradeType == "TopSpeed"){
                currentLevel = SaveGameHandler.instance.GetCar(cleanedVehicleName).topSpeed;
			}
			else if (upgradeType =="Handling"){
                currentLevel = SaveGameHandler.instance.GetCar(cleanedVehicleName).handling;
			}
			else if (upgradeType == "Brakes"){
                currentLevel = SaveGameHandler.instance.GetCar(cleanedVehicleName).brakes;
			}
			
			
			// see if it is a common upgrade and if it is less than the max level
			
			int i = 0;
			// Lowercased with spaces removed, so the lists below match regardless of case or
			// spacing.
			upgradeType = upgradeType.ToLower().Replace(" ", string.Empty);
			for (i = 0; i < UpgradeTypes.Length; i++)
			{
				// At level 6 no stat matches, and the later loops hold no stat names, so a maxed
				// stat prices at 0.
				if (upgradeType == UpgradeTypes[i].ToLower().Replace(" ", string.Empty) &&
				   currentLevel < maxUpgradeLevel)
				{
					return UpgradePrices[currentLevel-1];
				}
			}
			
			
			// standard visual type
			
			i = 0;
			for (i = 0; i < VisualTypes.Length; i++)
			{
				if (upgradeType == VisualTypes[i].ToLower().Replace(" ", string.Empty))
				{
					return VisualPrices[i];
				}
			}
			
			
			
			// premium items
			
			i = 0;
			for (i = 0; i < PremiumDecalTypes.Length; i++)
			{
				if (upgradeType == PremiumDecalTypes[i].ToLower().Replace(" ", string.Empty))
				{
					// The decal's index must line up with the pattern index in carData.
					return ControlScript.Instance.carData.GetPatternbyInt(i).price;
				}
			}
		}	
		
		return 0;	
	}


    // checks to make sure the request is handled correctly

	bool UpgradeErrorCheck(string vehicleName, string upgradeType){
		bool correctVehicle = false;
		bool correctUpgradeType = false;
		
		int i = 0;
		for (i = 0; i < VehicleNames.Length; i++)
		{
			if ( vehicleName.ToLower().Replace(" ", string.Empty) == VehicleNames[i].ToLower().Replace(" ", string.Empty) )
			{
				correctVehicle = true;
			}
		}
		
		i = 0;
		for (i = 0; i < UpgradeTypes.Length; i++)
		{		
			if ( upgradeType.ToLower().Replace(" ", string.Empty) == UpgradeTypes[i].ToLower().Replace(" ", string.Empty) )
			{
				correctUpgradeType = true;
			}		
		}
		
		i = 0;
		for (i = 0; i < VisualTypes.Length; i++)
		{		
			if ( upgradeType.ToLower().Replace(" ", string.Empty) == VisualTypes[i].ToLower().Replace(" ", string.Empty) )
			{
				correctUpgradeType = true;
			}		
		}
		
		
		if (correctVehicle && correctUpgradeType)
		{
			return true;
		}
		
		
		return false;
	}

	bool PremiumErrorCheck(string vehicleName, string upgradeType)
	{
		return true;
	}
	
	
	
	// vehicle manipulators

    // this will allow the user to buy a vehicle

	public void BuyVehicle(string vehicleName)
	{
		string cleanedVehicleName = vehicleName.Replace(" ", string.Empty);
		
		// The check is inclusive: a balance equal to the price is enough.
		if ( CurrencyManager.Instance.CheckBalance() >= GetPrice(cleanedVehicleName) )
		{

            SaveGameHandler.instance.GetCar(cleanedVehicleName).unlocked = true;

			CurrencyManager.Instance.Withdraw(GetPrice(cleanedVehicleName));
			
			
		}
	}

    // this will unlock the specified Vehicle
    public void UnlockVehicle(string vehicleName)
    {
        string cleanedVehicleName = vehicleName.Replace(" ", string.Empty);

        SaveGameHandler.instance.GetCar(cleanedVehicleName).unlocked = true;
    }

    // this returns true if the vehicle has been unlocked

    public bool isUnlocked(string vehicleName)
    {

        string cleanedVehicleName = vehicleName.Replace(" ", string.Empty);

        if (SaveGameHandler.instance.GetCar(cleanedVehicleName).unlocked == true)
        {
            return true;
        }

        return false;
    }

    // gets the price of the vehicle

    public int GetPrice(string vehicleName)
    {
        // The name is used as given; the callers in this class pass it with spaces removed.
        return ControlScript.Instance.carData.GetCarFromName(vehicleName).GetPrice;
    }

    // returns the current colour of a specific vehicle type

	public string GetColour(string vehicleName)
	{
		string cleanedVehicleName = vehicleName.Replace(" ", string.Empty);
		
		// Reading the colour also updates the achievement tracker's current colour.
		AchievementTriggerManager.Instance.CurrentColour = 	SaveGameHandler.instance.GetCar(cleanedVehicleName).CurrentColour;
		
		return SaveGameHandler.instance.GetCar(cleanedVehicleName).CurrentColour;
	}


    // updates the colour scheme of a specific vehicle

    public void SetColour(string vehicleName, string colourChoice)
	{
		string cleanedVehicleName = vehicleName.Replace(" ", string.Empty);
		
		SaveGameHandler.instance.GetCar(cleanedVehicleName).CurrentColour = colourChoice;
		
		AchievementTriggerManager.Instance.CurrentColour = colourChoice;
	}


    // checks to see whether the user has premium skins owned

    public bool hasPremiumSkin(string vehicleName, string skinColour)
    {

        if (SaveGameHandler.instance.OwnPremiumSkins(vehicleName, skinColour))

             {
                 return true;
             }
        return false;
    }

    // unlocks all hte items in the game (to be used if purchased instead of each individual item)

	public void UnlockAll()
	{		
        SaveGameHandler.instance.UnlockAll();
		
		// The shown vehicle is refreshed only when a RandomMatchmaker exists.
		if (RandomMatchmaker.Instance != null)
		{
			ControlScript.Instance.ShowCurrentVehicle(null,false);
		}
	}

    // gets the type of purcase for the specific vehicle.

	public TransactionType GetPurchaseType(string vehicleName)
	{
        return ControlScript.Instance.carData.GetCarFromName(vehicleName).GetPurchaseType;
	}
}
