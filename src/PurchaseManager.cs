/*
 * Abstract store layer: platform subclasses drive purchases and call the public On... methods,
 * which raise the matching events for game code when anyone has subscribed. Product catalogues are
 * built lazily from the description database, filtered to the current platform and, for starter
 * packs, by a flag, then cached in public fields. Helpers find a description by sku, by type or by
 * first reward item, and GetAllSkuIds lists every sku of the main catalogue. The factory returns
 * the Android implementation unconditionally.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public abstract class PurchaseManager
{
  /// <summary>
  /// Cache behind the lazy properties below; null means not yet built, so setting one to null
  /// forces a rebuild on the next access.
  /// </summary>
  public List<IAPDescription> _iapDescriptions;
  /// <summary>
  /// Starter packs are split into three lists by the flags startInBeginGame, startInGameSettlement
  /// and achievement.
  /// </summary>
  public List<IAPStarterPackDescription> _iapStartGameDescriptions;
  public List<IAPStarterPackDescription> _iapGameSettlementDescriptions;
  public List<IAPLittleHelperDescription> _iaplittleHelperDescriptions;
  public List<IAPStarterPackDescription> _iapAchievementDescriptions;

  public abstract bool SupportPurchasableProducts();
  public abstract void PurchaseProduct(IAPDescription iapDescription, int quantity);
  public abstract bool SupportReceiptValidation();
  public abstract bool SupportRestorePurchase();

  /// <summary>
  /// Subscribers are optional; each On... raiser checks for null before invoking.
  /// </summary>
  public event Action<List<PurchasableProduct>> purchasableProductsReceived;
  public event Action<String> requestPurchasableProductsFailed;
  public event Action<PurchaseReceipt> purchaseSuccessful;
  public event Action<String> purchaseFailed;
  public event Action<String> purchaseCancelled;
  public event Action<string, PurchaseReceipt> receiptValidationFailed;
  public event Action<PurchaseReceipt> receiptValidationSuccessful;
  /// <summary>
  /// Carries whether setup succeeded, as passed to OnInitialized.
  /// </summary>
  public event Action<bool> initialized;
  public event Action<PurchaseReceipt> productPurchaseAwaitingConfirmationEvent;
  public event Action<PurchaseReceipt> restorePurchaseSuccessful;
  public event Action<String> restorePurchaseFailed;

  /// <summary>
  /// Only Start and Stop change this flag; the base class does nothing else with it.
  /// </summary>
  public bool started { get; private set; }

  protected PurchaseManager()
  {
  }

  public virtual void Start()
  {
    started = true;
  }

  public virtual void Stop()
  {
    started = false;
  }

  public virtual void HandleUnfulfilledProducts()
  {
  }

  public static PurchaseManager CreatePurchaseManager()
  {
    // Unconditional, so every platform gets the Android implementation from this factory.
    return new AndroidIABPurchaseManager();
  }

  public List<IAPDescription> iapDescriptions
  {
    get
    {
      // Built once: the cache is assigned before it is filled, and later calls return it even if
      // the database has grown since.
      if (_iapDescriptions == null)
      {
        _iapDescriptions = new List<IAPDescription>();
        List<IAPDescription> iapDescriptions = DescriptionDatabase.FindDescriptions<IAPDescription>();
        if (iapDescriptions != null)
        {
          foreach (IAPDescription description in iapDescriptions)
          {
            // Descriptions not available on the current platform are left out, so the lookups
            // below can never return them.
            if (description.IsAvailableOnCurrentPlatform()) _iapDescriptions.Add(description);
          }
        }
      }
      return _iapDescriptions;
    }
  }
  public List<IAPStarterPackDescription> iapStartGameDescriptions
    {
        get
        {
            if (_iapStartGameDescriptions == null)
            {
                _iapStartGameDescriptions = new List<IAPStarterPackDescription>();
                // Each starter pack list runs its own database query and filter.
                List<IAPStarterPackDescription> iapDescriptions = DescriptionDatabase.FindDescriptions<IAPStarterPackDescription>();
                if (iapDescriptions != null)
                {
                    foreach (IAPStarterPackDescription description in iapDescriptions)
                    {
                        // A starter pack can also appear in the achievement and settlement lists
                        // when those flags are set, since each list filters independently.
                        if (description.IsAvailableOnCurrentPlatform() && description.startInBeginGame) _iapStartGameDescriptions.Add(description);
                    }
                }
            }
            return _iapStartGameDescriptions;
        }
    }
  public List<IAPStarterPackDescription> iapAchievementDescriptions
    {
        get
        {
            if (_iapAchievementDescriptions == null)
            {
                _iapAchievementDescriptions = new List<IAPStarterPackDescription>();
                List<IAPStarterPackDescription> iapDescriptions = DescriptionDatabase.FindDescriptions<IAPStarterPackDescription>();
                if (iapDescriptions != null)
                {
                    foreach (IAPStarterPackDescription description in iapDescriptions)
                    {
                        if (description.IsAvailableOnCurrentPlatform() && description.achievement) _iapAchievementDescriptions.Add(description);
                    }
                }
            }
            return _iapAchievementDescriptions;
        }
    }
    public List<IAPStarterPackDescription> iapGameSettlementDescriptions
    {
        get
        {
            if (_iapGameSettlementDescriptions == null)
            {
                _iapGameSettlementDescriptions = new List<IAPStarterPackDescription>();
                List<IAPStarterPackDescription> iapDescriptions = DescriptionDatabase.FindDescriptions<IAPStarterPackDescription>();
                if (iapDescriptions != null)
                {
                    foreach (IAPStarterPackDescription description in iapDescriptions)
                    {
                        if (description.IsAvailableOnCurrentPlatform() && description.startInGameSettlement) _iapGameSettlementDescriptions.Add(description);
                    }
                }
            }
            return _iapGameSettlementDescriptions;
        }
    }
  public List<IAPLittleHelperDescription> iaplittleHelperDescriptions
  {
    get
    {
      if (_iaplittleHelperDescriptions == null)
      {
        _iaplittleHelperDescriptions = new List<IAPLittleHelperDescription>();
        // Little helper descriptions are filtered by platform only, like the main catalogue.
        List<IAPLittleHelperDescription> iapDescriptions = DescriptionDatabase.FindDescriptions<IAPLittleHelperDescription>();
        if (iapDescriptions != null)
        {
          foreach (IAPLittleHelperDescription description in iapDescriptions)
          {
            if (description.IsAvailableOnCurrentPlatform()) _iaplittleHelperDescriptions.Add(description);
          }
        }
      }
      return _iaplittleHelperDescriptions;
    }
  }

  /// <summary>
  /// No-op in the base, and IsInitialized reports true, so a subclass without any setup counts as
  /// ready.
  /// </summary>
  public virtual void Initialize(string androidAppPublicKey)
  {
  }

  public virtual bool IsInitialized()
  {
    return true;
  }

  public virtual void RequestPurchasableProducts(string[] ids)
  {
  }

  public void OnPurchasableProductsReceived(List<PurchasableProduct> purchasableProducts)
  {
    if (purchasableProductsReceived != null) purchasableProductsReceived(purchasableProducts);
  }

  public void OnPurchasableProductsRequestFailed(string message)
  {
    if (requestPurchasableProductsFailed != null) requestPurchasableProductsFailed(message);
  }

  /// <summary>
  /// Returns whether anyone handled the purchase; false means no subscriber received the receipt.
  /// </summary>
  public bool OnPurchaseSuccessful(PurchaseReceipt purchaseReceipt)
  {
    if (purchaseSuccessful != null)
    {
      purchaseSuccessful(purchaseReceipt);
      return true;
    }
    else
    {
      return false;
    }
  }

  public void OnPurchaseFailed(string message)
  {
    if (purchaseFailed != null) purchaseFailed(message);
  }

  public void OnPurchaseCancelled(string message)
  {
    if (purchaseCancelled != null) purchaseCancelled(message);
  }

  public void OnReceiptValidationSuccessful(PurchaseReceipt receipt)
  {
    if (receiptValidationSuccessful != null) receiptValidationSuccessful(receipt);
  }

  public void OnReceiptValidationFailed(string message, PurchaseReceipt receipt)
  {
    if (receiptValidationFailed != null) receiptValidationFailed(message, receipt);
  }

  public void OnInitialized(bool success)
  {
    if (initialized != null) initialized(success);
  }

  public void OnProductPurchaseAwaitingConfirmationEvent(PurchaseReceipt receipt)
  {
    if (productPurchaseAwaitingConfirmationEvent != null) productPurchaseAwaitingConfirmationEvent(receipt);
  }

  public void OnRestorePurchaseSuccessful(PurchaseReceipt receipt)
  {
    if (restorePurchaseSuccessful != null) restorePurchaseSuccessful(receipt);
  }

  public void OnRestorePurchaseFailed(String message)
  {
    if (restorePurchaseFailed != null) restorePurchaseFailed(message);
  }

  public virtual void ValidateReceipt(PurchaseReceipt purchaseReceipt)
  {
  }

  public virtual void FinishTransaction(PurchaseReceipt purchaseReceipt)
  {
  }

  public IAPDescription FindIAPDescription(string skuId)
  {
    foreach (IAPDescription description in iapDescriptions)
    {
      // The first match in catalogue order wins; returns null for unknown or filtered-out skus.
      if (description.skuId == skuId) return description;
    }
    return null;
  }

  public T FindIAPDescriptionWithType<T>() where T : IAPDescription
  {
    foreach (IAPDescription description in iapDescriptions)
    {
      // Subclasses of T match as well; returns the first in catalogue order.
      if (description is T) return description as T;
    }
    return null;
  }

  public IAPDescription FindIAPDescriptionWithRewardItem(int itemDescriptionId)
  {
    foreach (IAPDescription description in iapDescriptions)
    {
      // Only the first reward id is compared, and descriptions with no reward ids are skipped
      // rather than indexed. Example: ids [5, 9] match 5 but not 9.
      if (description.itemDescriptionIds.Count > 0 && itemDescriptionId == description.itemDescriptionIds[0])
        return description;
    }
    return null;
  }

  public virtual void RestorePurchase()
  {
  }

  public string[] GetAllSkuIds()
  {
    // Order follows iapDescriptions, so index i of the result is the sku of description i; an
    // empty catalogue gives an empty array.
    string[] result = new string[iapDescriptions.Count];
    for (int i = 0; i < iapDescriptions.Count; ++i)
    {
      result[i] = iapDescriptions[i].skuId;
    }
    return result;
  }
}
