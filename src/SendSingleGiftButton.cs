/*
 * Button for one friend: it sends a gift to app users and an invite to anyone else. SetRecipient
 * and each send result relabel it, and for app users it stays shown only while a gift can still be
 * sent. The sending flag ignores clicks until the send callback arrives.
 */
using UnityEngine;
using Social;
using Utils;

public class SendSingleGiftButton : MonoBehaviour {
	public UILabel label;
	
	private GameUser recipient = null;
	private bool sending = false;
	
	void OnDisable()
	{
		RemoveListener();
	}
	
	private void AddListener() {
		if (GameEventManager.instance != null) {
			GameEventManager.instance.GiftSentEvent += OnGiftSent;
		}
	}
	
	private void RemoveListener() {
		if (GameEventManager.instance != null) {
			GameEventManager.instance.GiftSentEvent -= OnGiftSent;
		}
	}
	void OnGiftSent(int count){
		RemoveListener();
		Refresh();
	}
	
	public void SetRecipient(GameUser recipient) {
		this.recipient = recipient;
		Refresh();
	}
	
	private void Refresh() {
		if (recipient.isAppUser) {
			label.text = LocalizationUtils.Get("SendGift");
			gameObject.SetActive(GiftManager.instance.CanSendTo(ItemMiscIDs.ANY_GIFT, recipient.uid));
		}
		else {
			label.text = LocalizationUtils.Get("Invite");
		}
	}
	
	private void OnClick() {
		if (!sending) {
			sending = true;
			if (recipient.isAppUser) {
				// Removing before adding keeps one GiftSentEvent subscription across clicks;
				// OnGiftSent and OnDisable remove it.
				RemoveListener();
				AddListener();
				GiftManager.instance.SendGift(ItemMiscIDs.ANY_GIFT, recipient.uid, OnSend);
			}
			else {
				GiftManager.instance.SendInvite(recipient.uid, OnSend);
			}
		}
	}
	
	void OnSend(bool success)
	{
		sending = false;
		Refresh();
	}
}
