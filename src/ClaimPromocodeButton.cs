/*
 * Redeems a promo code typed by the player. The click checks the touch count, the network, an
 * empty entry and a local list of claimed codes. OnClickPurchase then checks the length, shows the
 * load panel and starts ExchangeCode. ExchangeCode posts a signed JSON request and hands any reply
 * that is not an error value to ParseResponse. ParseResponse grants coins, cash, helper count, an
 * item or a support character. Error paths hide the load panel through the alert helpers.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using Utils;

public class ClaimPromocodeButton : MenuElement
{
	public UIInput promocodeInput;
	public UILabel tipsLabel;
	
	/// <summary>
	/// Holds the code between OnClickPurchase and the ExchangeCode coroutine that sends it.
	/// </summary>
	private string cdkey;
	private MysteryBoxDescription _supportCharacterMysteryBox;
	
	private enum ClientVersion
	{
		// 不判重兑换码
		NO_DUPLICATE_CODE_CHECK = 0,
		// 最新版本
		LATEST = 1,
	}
	
	private void OnClick()
	{
		// Clicks made while several fingers touch the screen are ignored.
		if ( Input.touchCount > 1 )
		{
			return;
		}
		
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			ShowConnectionErrorAlert();
			return;
		}
		string promoCode = promocodeInput.text;
		if(string.IsNullOrEmpty(promoCode))
		{
			ShowCanNotEmptyErrorAlert();
			return;
		}
		// The upper-cased copy is used only for the claimed-code lookup; OnClickPurchase reads the
		// input field again.
		promoCode = promoCode.ToUpper();
		
		if(IsCodeClaimed(promoCode))
		{
			ShowDefaultErrorConfirmationAlert();
			promocodeInput.text = string.Empty;
		}else
		{	
			OnClickPurchase();
			// Cleared only after OnClickPurchase has read the field and stored the code in cdkey.
			promocodeInput.text = string.Empty;
		}
	}
	
	private bool IsCodeClaimed(string promocode)
	{
		// Uses the same single-use codes item that StoreUsage adds redeemed codes to.
		SingleUseCodesItem singleUseCodesItem = GiftManager.instance.GetSingleUseCodesItem(170001);
		return singleUseCodesItem.IsCodeClaimed (promocode);
	}
	
    public void OnClickPurchase()
    {
		// Reported before validation, so attempts that are rejected below are reported too.
		GameEventManager.instance.NotifyCodeChange();
    	string promoCode = promocodeInput.text;
    	if(promoCode == string.Empty)
    	{
    		ShowCanNotEmptyErrorAlert();
    		return;
    	}
		// The code must be exactly 10 characters long.
		if(promoCode.Length != 10)
		{
			ShowCodeLengthErrorAlert();
			return;
		}
		
		Menus.instance.LoadPanel.Activate();
		cdkey = promoCode;
		
		StartCoroutine(ExchangeCode());
    }
    
	public IEnumerator ExchangeCode()
	{
		string gameID = "YOUR_GAME_ID";     
		string channelID = "YOUR_CHANNEL_ID";        
		string device = "EC852FCF1CE21"; 
		string os = "android";
		string gameVersion = "1.0.0";   
		
		// Seconds since 1970 UTC, sent as "ts" in the request.
		string timeStamp = GetTimeStamp();  
		
		string url="http://codes.example/cdkey4/cdkey4/cdkey4in.php";
		
		// The signature is the MD5 hex of gameID, channelID, device, the code and a fixed suffix,
		// joined in that order; the timestamp is not part of it.
		string str = gameID+channelID+device+cdkey+"YOUR_SIGN_SALT";
		string md5 = ReturnMD5(str);   
		
		// Builds {"data":{gameID, channelID, device, devicetype, gameVersion, cdkey,
		// ts},"sign":md5} by joining strings, with each value inserted as it is.
		string para="{\"data\":{\"gameID\":\""+gameID+"\",\"channelID\":\""+channelID+"\",\"device\":\""+device+"\",\"devicetype\":\""+os+"\""+','+"\"gameVersion\":\""+gameVersion+"\",\"cdkey\":\""+cdkey+"\",\"ts\":\""+timeStamp+"\"},\"sign\":\""+md5+"\"}";
		
		
		WWWForm form = new WWWForm();
		form.AddField("para", para);
		WWW www = new WWW(url, form);
		
		// The coroutine resumes only after the request has finished or failed.
		yield return www;
		
		// An empty error means the transfer worked; the reply body then decides the outcome, and
		// "0", "-1" and an empty body are failures.
		if (String.IsNullOrEmpty(www.error))
		{
			UnityEngine.Debug.Log("code exchange:"+www.text);
			if(www.text.Equals("0"))
			{
				ShowDefaultErrorConfirmationAlert();
			}
			else if(www.text.Equals("-1"))
			{
				ShowDefaultErrorConfirmationAlert();
			}
			else if(www.text.Equals(string.Empty))
			{
				ShowDefaultErrorConfirmationAlert();
			}else
			{	
				// The code is recorded as used before the reply is parsed, so any reply that gets
				// this far marks it as claimed.
				StoreUsage(cdkey);
				ParseResponse(www.text.Trim());
			}
		}
		else
		{
			ShowConnectionErrorAlert();
		}
		
		
	}
	/// <summary>
	/// Public entry point for a reply that arrives from outside the coroutine; it gets the same
	/// checks.
	/// </summary>
	public void ParseResponseSDK(string response)
	{
		ParseResponse(response);
	}
	
	private void ParseResponse(string response)
	{
		// Hides the load panel at the start, whatever the reply turns out to be.
		Menus.instance.LoadPanel.Deactivate();
		if(response.Length<1)
		{ 
			//显示通用错误页面
			ShowDefaultErrorConfirmationAlert();
		}
		else if(response == "-1")
		{
			ShowDefaultErrorConfirmationAlert();
		}
		else if(response =="0")
		{
			ShowDefaultErrorConfirmationAlert();
		}
		else
		{			
			// The reply has the form "type|number". For example, "j|500" adds 500 coins, and the
			// label reads 500 followed by the localized word for Gold.
			string itemType = response.Split('|')[0];
			string itemIDString = response.Split('|')[1];
			int itemID;
			// A number that does not parse ends in the generic error alert.
			if(int.TryParse(itemIDString, out itemID))
			{
				bool needShowPurchaseFinishedMenu = true;
				string itemName = string.Empty;
				if(itemType.Equals("j"))
				{
					MainController.instance.localPlayer.AddCoins(itemID);
					itemName = itemID.ToString()+Utils.LocalizationUtils.Get("Gold");
				}else if(itemType.Equals("z"))
				{
					MainController.instance.localPlayer.AddCash(itemID);
					itemName = itemID.ToString()+Utils.LocalizationUtils.Get("Diamond");
				}else if(itemType.Equals("l"))
				{
					MainController.instance.localPlayer.AddHelpSpriteCount(itemID);
					itemName = itemID.ToString()+Utils.LocalizationUtils.Get("Little Helper Count");
				}else if(itemType.Equals("r"))
				{
					// Item rewards show their own finished menu for the item description, so the
					// generic one is turned off. An item the player already owns gives the error
					// alert instead.
					needShowPurchaseFinishedMenu = false;
					if(MainController.instance.localPlayer.OwnsItem(itemID,1))
                    {
                        ShowDefaultErrorConfirmationAlert(); 
                    }
                    else
                    {
                        ItemDescription itemDescription = DescriptionDatabase.FindDescription<ItemDescription>(itemID);
                        AddItem(itemDescription);
                        Menus.instance.purchaseFinishedMenu.Show(itemDescription);
						GameEventManager.instance.NotifyCodeChangeSuccess(itemDescription.name);
                    }
				}else if(itemType.Equals("h")){
					// Ignores the number in the reply and draws from a filtered copy of the
					// support character mystery box.
					Loots loot = CreateLootDescription().CreateLoots(new EarnEventSource(EarnEventSourceType.Purchased));
                    LootItemReward lootItemReward = loot.GetReward<LootItemReward>();
                    SupportCharacterDescription supportCharacterDescription = lootItemReward.itemDescription as SupportCharacterDescription;
                    loot.AddToPlayer(MainController.instance.localPlayer);
                    itemName = supportCharacterDescription.name;
					SupportCharacter supportCharacter = MainController.instance.localPlayer.FindItem(supportCharacterDescription) as SupportCharacter;
					SupportCharacterMenu supportCharacterMenu = Menus.instance.supportCharacterMenu;
					supportCharacterMenu.OnSupportCharacterPurchasedCodeChange(supportCharacter);
				}
				
				if(needShowPurchaseFinishedMenu)
				{
					Menus.instance.LoadPanel.Deactivate();
					Menus.instance.purchaseFinishedMenu.Show(itemName);
					GameEventManager.instance.NotifyCodeChangeSuccess(itemName);
				}
			}else
			{
				ShowDefaultErrorConfirmationAlert();
			}
		}
	}
	
	/// <summary>
	/// Finds the mystery box with the fixed id on first use and keeps it for later calls.
	/// </summary>
	private MysteryBoxDescription supportCharacterMysteryBox
	{
		get
		{
			if (_supportCharacterMysteryBox == null)
			{
				_supportCharacterMysteryBox = DescriptionDatabase.FindDescription<MysteryBoxDescription>(90005);
			}
			return _supportCharacterMysteryBox;
		}
	}
	
	/// <summary>
	/// Copies the sub-entries of the box's first entry so the stored description is not changed. It
	/// removes invalid ones and wraps the rest in one new entry inside a new loot description.
	/// </summary>
	private LootDescription CreateLootDescription()
    {
        LootDescription originalLootDescription = supportCharacterMysteryBox.lootable.lootDescription;
        List<LootSubEntryDescription> lootSubEntryDescriptions = new List<LootSubEntryDescription>(originalLootDescription.entries[0].subEntryGroup.entries);
        // Walks backwards so RemoveAt does not shift the indices still to be visited.
        for ( int i = lootSubEntryDescriptions.Count - 1; i >= 0; i-- )
        {
            if ( !IsLootSubEntryValid(lootSubEntryDescriptions[i]) )
            {
                lootSubEntryDescriptions.RemoveAt(i);
            }
        }
        LootEntryDescription lootEntryDescription = new LootEntryDescription(new LootSubEntryGroupDescription(lootSubEntryDescriptions), 100);
        return new LootDescription(new List<LootEntryDescription>{lootEntryDescription});
    }
    
    /// <summary>
    /// Drops only support characters the player owns at max level. Unowned characters, other items
    /// and non-item entries are kept.
    /// </summary>
    private bool IsLootSubEntryValid(LootSubEntryDescription lootSubEntry)
    {
        LootSubEntryItemDescription lootSubEntryItem = lootSubEntry as LootSubEntryItemDescription;
        if ( lootSubEntryItem != null )
        {
            SupportCharacterDescription supportCharacterDescription = lootSubEntryItem.itemDescription as SupportCharacterDescription;
            if ( supportCharacterDescription != null )
            {
                SupportCharacter supportCharacter = MainController.instance.localPlayer.FindItem(supportCharacterDescription) as SupportCharacter;
                if ( supportCharacter != null && supportCharacter.isMaxLevel )
                {
                    return false;
                }
            }
        }
        return true;   
    }

	public string GetTimeStamp()
	{
		// Convert.ToInt64 rounds the fractional seconds to a whole number.
		return  Convert.ToInt64(((System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds)).ToString();
	}
	
	public string ReturnMD5(string s)
	{
		MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
		byte[] data = Encoding.UTF8.GetBytes(s);
		byte[] md5Data = MD5.ComputeHash(data);
		MD5.Clear();
		string destString = string.Empty;
		for (int i = 0; i < md5Data.Length; i++) 
		{   
			 // Each byte becomes two lowercase hex digits, so 0x0A becomes "0a" and the 16 bytes
			 // give 32 characters.
			 destString += System.Convert.ToString(md5Data[i], 16).PadLeft(2, '0');   
		}   
		destString  =   destString.PadLeft(32,   '0');   
		return destString; 
	}
    
    private void AddItem(ItemDescription itemDescription)
    {
        // Only when TryConsume returns false is a new item created and added to the inventory.
        if ( !itemDescription.TryConsume(MainController.instance.localPlayer,new EarnEventSource(EarnEventSourceType.PromoCode)) )
        {
            Item.BaseItem item = itemDescription.CreateItem();
            MainController.instance.localPlayer.AddItem(item);
        }
    }

    private void StoreUsage(string code)
    {
        SingleUseCodesItem singleUseCodesItem = GiftManager.instance.GetSingleUseCodesItem(170001);
        singleUseCodesItem.AddCode(code);
    }

    private void ShowConnectionErrorAlert()
    {
		Menus.instance.LoadPanel.Deactivate();
        Menus.instance.infoAlert.Show(Utils.LocalizationUtils.Get("ConnectionFailedPleaseTryAgainLater"), Utils.LocalizationUtils.Get("OK"));
    }
    
    /// <summary>
    /// Used for every failure reported by the server, with the "already claimed or expired"
    /// message.
    /// </summary>
    private void ShowDefaultErrorConfirmationAlert()
    {
        Menus.instance.LoadPanel.Deactivate();
        Menus.instance.infoAlert.Show(Utils.LocalizationUtils.Get("CodeAlreadyClaimedOrExpired"), Utils.LocalizationUtils.Get("OK"));
    }

    private void ShowCanNotEmptyErrorAlert()
    {
        Menus.instance.infoAlert.Show(Utils.LocalizationUtils.Get("CodeCanNotEmpty"), Utils.LocalizationUtils.Get("OK"));
    }
    
    private void ShowCodeLengthErrorAlert()
    {
        Menus.instance.infoAlert.Show(Utils.LocalizationUtils.Get("CodeMustLength_10"), Utils.LocalizationUtils.Get("OK"));
    }
} 
